/*
 * Records a tangent arc as script in one of two forms. When the initializer's SketchEval is a
 * sketch curve or a curve point, a startSelPoint selection is written and the call is
 * SketchArc.CreateTangentArc(startSelPoint, end), optionally with options. Otherwise the start
 * vertex and tangent direction are projected onto the active section plane and written as start
 * and tangentDir. In both forms the end vertex is projected and written as end.
 */
using System.Text;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    public class CreateTangentArcScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<CreateTangentArcCommandInitializer>
    {
        public override string GenerateScript(CreateTangentArcCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            var sectionPlane = InteractionWindow.ActiveWindow.SectionPlane;

            // Start point projection
            Point3D selectedStartPoint = initializer.StartVertex;
            double parameterAtStart = 0;
            // A null SketchEval makes both as-casts yield null, which sends recording to the free
            // start-point form.
            ISketchCurve curveOnStart = initializer.SketchEval as ISketchCurve;
            ICurvePoint curvePointAtStart = null;
            if (curveOnStart != null)
            {
                // The start vertex is projected onto the curve under the sketch curve's trimmed
                // curve, so the selection point carries that curve parameter.
                parameterAtStart = curveOnStart.TrimmedCurve.Curve.ProjectPoint(selectedStartPoint).Param;
                sb.AppendLine($"startSelPoint = {ScriptingHelper.GenerateSelectionPoint(curveOnStart, new double?[] { parameterAtStart })}");
            }
            else
            {
                // Any point on the plane
                curvePointAtStart = initializer.SketchEval as ICurvePoint;
                if (curvePointAtStart != null)
                {
                    sb.AppendLine($"startSelPoint = {ScriptingHelper.GenerateSelectionPoint(curvePointAtStart)}");
                }
            }

            // If there is no candidate point as start point, the curve will start from the specified point.
            bool startPointFromSecondVertex = false;
            if (curveOnStart == null && curvePointAtStart == null)
            {
                // Convert 3d to 2d point
                ParamUV startUV = sectionPlane.ProjectPoint(selectedStartPoint).Param;
                sb.AppendLine($"start = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(startUV.U, startUV.V))}");

                // The tangent direction's X, Y and Z are packed into a Point3D and projected like
                // a position, and the UV of that projection becomes tangentDir.
                var tangentDirAlongSectionPlane = sectionPlane.ProjectPoint(new Point3D(
                    initializer.TangentDir.X, initializer.TangentDir.Y, initializer.TangentDir.Z));
                sb.AppendLine($"tangentDir = {ScriptingHelper.GenerateCodeForParameter(Geometry.DirectionUV.Create(tangentDirAlongSectionPlane.Param.U, tangentDirAlongSectionPlane.Param.V))}");

                startPointFromSecondVertex = true;
            }

            var endPoint = initializer.EndVertex;
            ParamUV endPointUv = sectionPlane.ProjectPoint(endPoint).Param;
            sb.AppendLine($"end = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(endPointUv.U, endPointUv.V))}");

            if (!startPointFromSecondVertex)
            {
                // Options are considered only when the start is a selection, and never in polyline
                // mode. They are written when recording is verbose or ArcSense is false. For
                // example, a non-verbose recording with ArcSense true emits no options line and
                // ends with CreateTangentArc(startSelPoint, end).
                bool hasOptions = false;
                if (!initializer.PolylineMode)
                {
                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                        !initializer.ArcSense)
                    {
                        sb.AppendLine("options = SketchArcOptions()");
                        sb.AppendLine($"options.ArcSense = {ScriptingHelper.GenerateCodeForParameter(initializer.ArcSense ? ArcSense.Positive : ArcSense.Negative)}");
                        hasOptions = true;
                    }
                }
                sb.AppendLine($"result = SketchArc.CreateTangentArc(startSelPoint, end{(hasOptions ? ", options" : string.Empty)})");
            }
            else
            {
                // The free form passes no options, so ArcSense is not recorded in this case.
                sb.AppendLine("result = SketchArc.CreateTangentArc(start, end, tangentDir)");
            }

            return sb.ToString();
        }
    }
}
