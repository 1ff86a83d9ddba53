/*
 * Draws one nominal face as a translucent navy baseline highlight; a deleted face is skipped and
 * Render returns false, otherwise true.
 */
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class FaceBaselineRenderItem : AbstractRenderItem
    {
        private readonly INominalFace nomFace;

        public FaceBaselineRenderItem(INominalFace nomFace)
        {
            this.nomFace = nomFace;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // don't draw a dead face.
            if (nomFace.IsDeleted)
                return false;

            // render face in highlight style
            Color selectionColor = Color.FromArgb(100, Color.Navy);

            // One custom style serves both the face and its section, so both draw in the same
            // color.
            SelectionStyle style = new SelectionStyle(SelectionType.Custom, selectionColor);
            render.DrawFace(nomFace, style, false, true);
            render.DrawFaceSection(nomFace, style);

            return true;
        }
    }
}
