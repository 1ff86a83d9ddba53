/*
 * Records a tangent arc as script text. The start is written as a selection point, either on a
 * picked segment at the start vertex's curve parameter or on a picked segment point. When neither
 * was picked, it writes an explicit start point and tangent direction instead: 3D in Volume2d
 * section mode, projected to section-plane U,V otherwise. The end vertex follows the same mode
 * rule, and the projected flag picks between the selection-based call, optionally with arc-sense
 * options, and the start-plus-tangent call.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.UserInterface;
using DirectionUV = OblaLio.Api.V23.Geometry.DirectionUV;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class CreateTangentArcScriptGenerator : ScriptGenerator<OblaLio.Commands.CreateTangentArcCommandInitializer>
    {
        public override string GenerateScript(OblaLio.Commands.CreateTangentArcCommandInitializer initializer)
        {
            var script = new StringBuilder();
            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            Point3D startVertex = initializer.StartVertex;
            // SketchEval is tried as a segment first and then as a segment point; the two are
            // alternative ways of giving the start.
            var segment = initializer.SketchEval as ISegment;
            ISegmentPoint eval = null;
            var startParam = 0.0;
            OblaLio.Geometry.ITrimmedCurve startTrimmedCurve;
            if (segment != null && segment.TryGetTrimmedCurve(out startTrimmedCurve))
            {
                startParam = startTrimmedCurve.Curve.ProjectPoint(startVertex).Param;
                script.AppendLine(string.Format("startSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint(segment, new double?[] { startParam })));
            }
            else
            {
                eval = initializer.SketchEval as ISegmentPoint;
                if (eval != null)
                    script.AppendLine(string.Format("startSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint(eval)));
            }

            // Set whenever explicit start and tangentDir variables are written, and it decides the
            // final call's argument list.
            bool projected = false;
            if (segment == null && eval == null)
            {
                if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Volume2d)
                {
                    script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(startVertex)));
                    var projectedPoint = sketchPlane.ProjectPoint(new Point3D(initializer.TangentDir.X, initializer.TangentDir.Y, initializer.TangentDir.Z));
                    script.AppendLine(string.Format("tangentDir = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.TangentDir)));
                    projected = true;
                }
                else
                {
                    var param2DOfVertex1 = sketchPlane.ProjectPoint(startVertex).Param;
                    script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex1.U, param2DOfVertex1.V))));
                    // The tangent direction goes through the same point projection as the
                    // vertices, and its U,V parameters become the 2D direction.
                    var projectedPoint = sketchPlane.ProjectPoint(new Point3D(initializer.TangentDir.X, initializer.TangentDir.Y, initializer.TangentDir.Z));
                    script.AppendLine(string.Format("tangentDir = {0}", ScriptingHelper.GenerateCodeForParameter(DirectionUV.Create(projectedPoint.Param.U, projectedPoint.Param.V))));
                    projected = true;
                }
            }

            var endPoint = initializer.EndVertex;
            // Checked separately from the start, so the end's format follows the section mode
            // whichever start form was used.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Volume2d)
            {
                script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(endPoint)));
            }
            else
            {
                var param2DOfVertex2 = sketchPlane.ProjectPoint(endPoint).Param;
                script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex2.U, param2DOfVertex2.V))));
            }

            if (!projected)
            {
                bool verbose = false;
                // Polyline mode never writes options, so the call then takes only the start
                // selection and the end.
                if (!initializer.PolylineMode)
                {
                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.ArcSense)
                    {
                        script.AppendLine("options = SketchArcOptions()");
                        // ArcSense true maps to SmallArcLarge and false to LargeArcSmall; with
                        // verbose recording off, only false produces an options line.
                        script.AppendLine(string.Format("options.ArcSense = {0}",
                        ScriptingHelper.GenerateCodeForParameter(initializer.ArcSense ? Commands.CommandOptions.ArcSense.SmallArcLarge :
                                    Commands.CommandOptions.ArcSense.LargeArcSmall)));
                        verbose = true;
                    }
                }

                script.AppendLine(string.Format("result = SketchArc.CreateTangentArc(startSelPoint, end{0})", verbose ? ", options" : string.Empty));
            }
            else
            {
                script.AppendLine(string.Format("result = SketchArc.CreateTangentArc(start, end, tangentDir)"));
            }

            return script.ToString();
        }
    }
}
