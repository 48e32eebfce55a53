namespace PelnoVo.MediaResume
{
	public class sMediaResume
	{
	}
}
