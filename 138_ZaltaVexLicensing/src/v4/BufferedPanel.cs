using System;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A panel that paints double-buffered, so the skinned panels that derive from it do not flicker.</summary>
	internal class BufferedPanel : Panel
	{
		public BufferedPanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}
	}
}
