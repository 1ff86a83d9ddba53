/*
 * Draws a gray, unselected copy of a note as one pattern member under the member matrix. Render
 * pushes the transform, draws the note through NoteDrawMethods against the scene found behind the
 * graphics, then pops the transform. Clone makes a parentless copy sharing the note and matrix.
 */
using System.Drawing;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Display;
using OblaLio.Geometry;
using IGraphics = OblaLio.IGraphics;

namespace OblaLio.UserInterface
{
	internal class NotePatternMemberPreview : BasePatternMemberPreview
	{
		private readonly INote note;
		private readonly Matrix transform;

		public NotePatternMemberPreview(UIObject parent, INote note, Matrix transform)
			: base(parent)
		{
			this.note = note;
			this.transform = transform;
		}

		public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
		{
			GraphicsScene scene = GetScene(graphics);
			graphics.PushTransform();
			graphics.AddTransform(this.transform);

			NoteDrawMethods.DrawNote(this.note, scene, null, SelectionStyle.None, Color.Gray);

			graphics.PopTransform();
			return true;
		}
		/// <summary>
		/// Returns the graphics when it is a scene, else the original scene of a transformed
		/// wrapper, else null, which DrawNote then receives as is.
		/// </summary>
		private static GraphicsScene GetScene(OblaLio.IGraphics graphics)
		{
			GraphicsScene ret = graphics as GraphicsScene;
			if (ret != null)
				return ret;

			TransformedGraphics tg = graphics as TransformedGraphics;
			if (tg == null)
				return null;

			ret = tg.OriginalScene as GraphicsScene;
			return ret;
		}

		public override BasePatternMemberPreview Clone()
		{
			return new NotePatternMemberPreview(null, this.note, this.transform);
		}
	}
}
