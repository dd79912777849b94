public class HeroPosInfo
{
	public int hp;
	public float x;
	public float y;
	public float z;
	public int herouid;
}
