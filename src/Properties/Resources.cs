using System.Drawing;

namespace PelnoVo.DVCiHD.Properties
{
	/// <summary>
	/// The forms' images. The art is not part of this tree: each is a blank placeholder of its
	/// size.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap settings16 { get { return new Bitmap(16, 16); } }
		internal static Bitmap heart_blank_32 { get { return new Bitmap(32, 32); } }
		internal static Bitmap heart_green_32 { get { return new Bitmap(32, 32); } }
		internal static Bitmap heart_broken_32 { get { return new Bitmap(32, 32); } }
		internal static Bitmap heart_red_32 { get { return new Bitmap(32, 32); } }
	}
}
