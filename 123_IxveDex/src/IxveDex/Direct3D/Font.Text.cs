using System.Drawing;

namespace DxWrapper.Direct3D
{
	public partial class Font
	{
		/// <summary>
		/// The rectangle the text takes in the native (D3DX) font, measured with the format's flags. The D3DX font
		/// is part of the Direct3D 9 stand-in's device, which draws nothing (DECISIONS, "Native code"): the text takes
		/// no room, an empty rectangle.
		/// </summary>
		public Rectangle MeasureString(string text, int format)
		{
			return Rectangle.Empty;
		}

		/// <summary>
		/// Draws the text into rect (the whole target when null) with the format's flags and color, through the
		/// sprite when one is given. The Direct3D 9 stand-in's device draws nothing, so nothing is drawn.
		/// </summary>
		public void DrawString(Sprite sprite, string text, Rectangle? rect, int format, Color color)
		{
		}
	}
}
