public class StoneInfo
{
}
