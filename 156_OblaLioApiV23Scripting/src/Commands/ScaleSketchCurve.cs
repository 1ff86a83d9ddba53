/*
 * Scales sketch curves about the centre of the first selected curve by turning the scale into a
 * translation for a drag command on the active sketch plane. Execute collects curves and curve
 * points as MoveSketchCurve does and reuses its GetNativeContext and GetAllCurves. It passes the
 * found context on, so it is stored in MoveSketchCurve's shared field before the curves are
 * gathered. Only a first curve that is a circle, polygon or ellipse gives a pivot. Any other
 * curve, or a selection with no whole curves, returns a failed result without running a command.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using OblaLio;
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Helpers;
    using OblaLio.Api.V23.Unsupported;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ISelection = OblaLio.Api.V23.Scripting.Selection.ISelection;
    using SelectionMethods = OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

    public class ScaleSketchCurve
    {
        /// <summary>
        /// Holds the context found by the latest Execute; it is passed on to GetAllCurves.
        /// </summary>
        private static IInteractionContext nativeContext;

        private ScaleSketchCurve() { }

        [SelectionValidationAttribute2("ScaleSketchCurve", "selection", SelectionType.MovableDocumentAnything, 0, ValidationComparer.Less, "ScriptSelection", null, "ScriptSelectionError")]
        [ValueParameter("scaleFactor", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptScaleFactor", null)]
        [LocalizedParameter(nameof(copy), "ScriptCopy", null)]
        public static SketchCurveResult Execute(ISelection selection, double scaleFactor, bool copy)
        {
            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            var curves = SelectionMethods.GetEvaluations(selection).OfType<ISketchCurve>().ToList();
            var points = SelectionMethods.GetEvaluations(selection).OfType<ICurvePoint>().ToList();

            var draggedCurves = new List<ISketchCurve>(curves);
            draggedCurves.AddRange(points.Select(p => p.Parent));

            nativeContext = MoveSketchCurve.GetNativeContext(curves, points, InteractionWindow.ActiveWindow);

            var sketchCurves = MoveSketchCurve.GetAllCurves(draggedCurves, false, nativeContext);

            var scalePivot = new Point3D();

            // A selection holding only curve points returns here, after the curves are gathered
            // but before a command is built, because the pivot and the line below both need a
            // first curve.
            if (!curves.Any())
            {
                return new SketchCurveResult(false, null);
            }

            var activeEval = (IEvaluation)curves.FirstOrDefault() ?? points.FirstOrDefault();
            var command = new DragCurvesCommand(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                                                    new SketchDragContext(sketchCurves, sketchPlane.Plane), curves, points,
                                                    activeEval, new Line(curves.FirstOrDefault().EndPoint, Direction.DirZ), true, Matrix.Identity, true, false, false);

            if (curves != null && curves.Any())
            {
                // The pivot comes from the first curve's geometry, tested as a circle, then a
                // polygon, then an ellipse; the first match supplies its origin.
                var curve = curves.FirstOrDefault().TrimmedCurve.Geometry as ICircle;
                if (curve != null)
                {
                    scalePivot = curve.Origin;
                }
                else
                {
                    var polygon = curves.FirstOrDefault().TrimmedCurve.Geometry as IPolygon;
                    if (polygon != null)
                        scalePivot = polygon.Origin;
                    else
                    {
                        var geometry = curves.FirstOrDefault().TrimmedCurve.Geometry as IEllipse;
                        if (geometry != null)
                            scalePivot = geometry.Origin;
                        else
                            return new SketchCurveResult(false, null);
                    }
                }
            }
            else
            {
                return new SketchCurveResult(false, null);
            }


            // Moving the end point E from pivot P to P + s(E − P) needs the offset (s − 1)(E − P).
            // With P at (0, 0, 0), E at (2, 0, 0) and scaleFactor 3, the vector is (2, 0, 0) times
            // 2, or (4, 0, 0), which puts E at (6, 0, 0), three times as far from P. A factor of 1
            // gives a zero vector, and 0 moves E onto P.
            var translateVector = new Vector(scalePivot, curves.FirstOrDefault().EndPoint);
            translateVector *= scaleFactor - 1;
            command.Update(copy, Matrix.CreateTranslation(translateVector), Collections.EmptyList<SketchCurveSnapRequestData>.Default, null);
            return new SketchCurveResult(Session.Current.ExecuteCommand(command), command.CreatedOrModifiedCurves);
        }
    }
}
