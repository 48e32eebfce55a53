namespace PelnoVo.HDEncoder
{
	public class PelnoVoEncoder
	{
	}
}
