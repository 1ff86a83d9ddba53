/*
 * Draws a datum line, either as a center line taken from a nominal face or through the datum
 * display the scene provides, and never reports a selection hit for it.
 */
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDatumLine))]
    internal class DatumLineDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            IEvaluation occurrenceEval = data.Occurrence;
            var view = data.Scene;
            var style = data.SelectionStyle;
            var datumLine = eval as IDatumLine;
            if (datumLine == null)
                return;
            // The center-line path applies only when the occurrence is a datum axis on a nominal
            // face and the scene resolves a center-line evaluation and matrix for that face; the
            // datum display is then skipped.
            var kidDatumAxis = occurrenceEval as IDatumAxis;
            if (kidDatumAxis != null && kidDatumAxis.Evaluation is INominalFace)
            {
                var nominalFace = kidDatumAxis.Evaluation as INominalFace;
                Matrix matrix;
                IEvaluation centerLineEval;
                bool isGlobalYAxis;

                if (nominalFace != null &&
                    view.TryGetCenterLineEvalForGeometric(nominalFace, out centerLineEval, out matrix,
                        out isGlobalYAxis))
                {
                    // The inverse of the returned matrix is applied between push and pop, so the
                    // center line is drawn in that frame and the scene transform is restored
                    // afterwards.
                    view.PushTransform();
                    view.AddTransform(matrix.Inverse);
                    view.DrawCenterLine(centerLineEval, style, Color.Black);
                    view.PopTransform();
                    return;
                }
            }

            // A null display from the scene means nothing is drawn.
            var thisAsDatumDisplay = view.DemandDatumDisplay(datumLine);
            if (thisAsDatumDisplay == null)
                return;
            thisAsDatumDisplay.Draw(view, null, style);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay) => null;

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
