/*
 * Previews a custom object as a pattern member by wrapping the object's scene graph under a new
 * root graphic that carries the member transform. The wrapper is built once in the constructor, so
 * Render only draws it. Clone rebuilds it from the same object and matrix.
 */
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

		/// <summary>
		/// The object's own scene graph, moved by the member transform; an object that gives no scene
		/// graph draws nothing.
		/// </summary>
		public CustomObjectPatternMemberPreview(UIObject parent, ICustomObject customObject, Matrix transform)
			: base(parent)
		{
			this.customObject = customObject;
			this.transform = transform;
			SceneGraph objectRendering = customObject.Rendering;
			// An empty child array still gives a valid root when the object has no rendering.
			Graphic[] children = objectRendering == null ? new Graphic[0] : new[] { objectRendering.Root };
			this.rendering = new SceneGraph(new Graphic(null, null, children, transform), objectRendering == null ? SceneGraphVersion.CurrentVersion : objectRendering.Version);
		}

		public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
		{
			// The highlight flag is not passed on, so a highlighted member draws like a plain one.
			this.rendering.Render(graphics, pixelSize, SelectionType.All, false, 0);
			return true;
		}

		public override BasePatternMemberPreview Clone()
		{
			return new CustomObjectPatternMemberPreview(null, this.customObject, this.transform);
		}
	}
}
