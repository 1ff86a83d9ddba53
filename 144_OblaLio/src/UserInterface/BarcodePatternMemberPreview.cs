/*
 * Draws a gray, unselected copy of a barcode label as one member of a pattern preview, placed by a
 * fixed matrix. Render looks up the scene behind the graphics, pushes the member transform, draws
 * the label and pops the transform again. Clone builds a parentless copy that shares the same
 * label and matrix.
 */
using System.Drawing;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Display;
using OblaLio.Geometry;

namespace OblaLio.UserInterface {
    internal class BarcodePatternMemberPreview : BasePatternMemberPreview {
        private readonly IBarcodeLabel barcode;
        private readonly Matrix transform;

        public BarcodePatternMemberPreview(UIObject parent, IBarcodeLabel barcode, Matrix transform) : base(parent) {
            this.barcode = barcode;
            this.transform = transform;
        }
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight) {

            GraphicsScene scene = GetScene(graphics);
            if(this.transform.IsIdentity == true ) {
                return true;
            }
            // The push and pop pair keeps the member matrix from staying on the graphics for
            // whatever is drawn after this member.
            graphics.PushTransform();
            graphics.AddTransform(this.transform);
            scene.DrawBarcodeLabel(this.barcode, SelectionStyle.None, Color.Gray);

            graphics.PopTransform();
            return true;
        }

        /// <summary>
        /// Accepts either a scene or a transformed wrapper whose original scene is one; any other
        /// graphics gives null.
        /// </summary>
        private static GraphicsScene GetScene(OblaLio.IGraphics graphics) {
            GraphicsScene ret = graphics as GraphicsScene;
            if(ret != null)
                return ret;

            var tg = graphics as TransformedGraphics;
            if(tg == null)
                return null;

            ret = tg.OriginalScene as GraphicsScene;
            return ret;
        }

        public override BasePatternMemberPreview Clone() {
            return new BarcodePatternMemberPreview(null, barcode, transform);
        }
    }
}
