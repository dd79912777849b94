public class DrawInfo
{
	public int id;
	public string name;
	public string btnIcon;		// the banner's address
	public int dropType;		// 3, 4: from a box (4: a box of stages, reset when empty)
	public int getType;			// 0 heroes, 1 items, 2 both
	public long beginTime;
	public long endTime;
	public int consumeId;		// 3001 gold, 3002 gems, or an item
	public int consumeNum;
	public int manyCount;		// the draws of the many button
	public int manyConsumeNum;
	public BoxInfo[] boxInfo = new BoxInfo[0];	// the box's contents
};
