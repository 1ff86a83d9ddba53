using OblaLio;
using OblaLio.Display;
using OblaLio.Geometry;
using IGraphics = OblaLio.IGraphics;

namespace OblaLio.UserInterface
{
	internal partial class CustomObjectPatternMemberPreview : BasePatternMemberPreview
	{
		private readonly ICustomObject customObject;
		private readonly Matrix transform;
		private readonly SceneGraph rendering;

		public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
		{
			// Draws the prepared scene graph with no selection highlight, so both highlight and
			// the member transform are ignored here.
			this.rendering.Render(graphics, pixelSize, SelectionType.All, false, 0);
			return true;
		}

		public override BasePatternMemberPreview Clone()
		{
			// The copy is rebuilt from the object and transform without a parent.
			return new CustomObjectPatternMemberPreview(null, this.customObject, this.transform);
		}
	}
}
