namespace PelnoVo
{
	public class dvrENC_instance
	{
	}
}
