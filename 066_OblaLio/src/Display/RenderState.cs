using System.Drawing;

namespace OblaLio.Display
{
	/// <summary>
	/// What a scene graph node passes down to its children while rendering: visibility, the line, text and fill
	/// colours, the line width and whether the depth buffer and culling are on. A style attribute changes a copy
	/// (Copy), so a node's changes do not reach its siblings.
	/// </summary>
	public class RenderState
	{
		public bool IsVisible { get; set; }
		public Color LineColor { get; set; }
		public Color TextColor { get; set; }
		public Color FillColor { get; set; }
		public float LineWidth { get; set; }
		public bool EnableDepthBuffer { get; set; }
		public bool EnableCulling { get; set; }

		public RenderState Copy()
		{
			return (RenderState)MemberwiseClone();
		}
	}
}
