/*
 * Records a datum-point command in one of three script forms. A point that the active tool has
 * pre-selected on a curve or edge is written as a selection plus a call at its position. Two edge
 * or curve points are written as a two-item selection. Every other case writes the reference
 * selection with U and V parameters, taken either from pin reference info or from projecting the
 * refined pick point onto its edge, sketch curve or face.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    public class CreatePointScriptGenerator : ScriptGenerator<CreateDatumPointCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(CreateDatumPointCommandInitializer initializer)
        {
            // The active tool's pre-selection takes priority over the initializer. When it holds a
            // single curve or edge point, the script re-selects that point and creates the datum
            // at its position, without looking at RefSelectionPoints.
            IInteractionTool hostTool = InteractionWindow.ActiveWindow.ActiveTool;
            if (hostTool is IHasCommandInitializerData)
            {
                dynamic dataObj = ((IHasCommandInitializerData)hostTool).GetData();
                ISelectionPoint selPoint = dataObj.PreSelectionPoints as ISelectionPoint;
                if (selPoint != null)
                {
                    if (selPoint.Target is ICurvePoint || selPoint.Target is IEdgePoint)
                    {
                        StringBuilder script2 = new StringBuilder();
                        script2.AppendFormat("selection = {0}\n",
                            ScriptingHelper.GenerateSelection(new Collection<ISelectionPoint>() {selPoint},
                                visibleFaceIfRelatedFaceIsHidden: true));
                        script2.AppendFormat("result = DatumPointCreator.Create(selection.Items[0].Position, {0})\n",
                            initializer.Select);
                        return script2.ToString();
                    }
                }
            }

            var selPoints = new List<ISelectionPoint>();
            // Without reference points the method returns null and nothing is recorded.
            if (initializer.RefSelectionPoints != null)
            {
                foreach (SelectionPoint refSelectionPoint in initializer.RefSelectionPoints)
                {
                    selPoints.Add(refSelectionPoint);
                }
            }
            else
            {
                return null;
            }

            // Both parameters default to zero. An edge pick therefore leaves V at 0, and a target
            // that matches none of the cases below writes 0, 0.
            double paramU = 0;
            double paramV = 0;

            var refInfo = initializer.PinReferenceInfo;
            // Pin reference info is used only for a single reference point. A face pin supplies
            // both UV coordinates, and a segment pin supplies its proportion as U.
            if (refInfo != null && selPoints.Count == 1)
            {
                if (refInfo is FacePinReferenceInfo faceInfo)
                {
                    paramU = faceInfo.UV.U;
                    paramV = faceInfo.UV.V;
                }

                if (refInfo is SegmentPinReferenceInfo edgeInfo)
                {
                    paramU = edgeInfo.Proportion;
                }
            }
            else
            {
                // Otherwise the parameters come from projecting each refined point onto its
                // target. With several points, the last matching one overwrites paramU and paramV,
                // and points without a refined point contribute nothing.
                var items = new List<IEvaluation>();
                foreach (SelectionPoint selPoint in initializer.RefSelectionPoints)
                {
                    if (selPoint.Target is INominalEdge nominalEdge)
                    {
                        if (selPoint.RefinedPoint.HasValue)
                        {
                            paramU = nominalEdge.ModelerEdge.ProjectPoint((Point3D)selPoint.RefinedPoint).Param;
                        }
                    }

                    if (selPoint.Target is ISketchCurve sketchCurve)
                    {
                        if (selPoint.RefinedPoint.HasValue)
                        {
                            paramU = sketchCurve.TrimmedCurve.ProjectPoint((Point3D) selPoint.RefinedPoint).Param;
                        }
                    }

                    if (selPoint.Target is INominalFace nominalFace)
                    {
                        if (selPoint.RefinedPoint.HasValue)
                        {
                            var evaluation = nominalFace.ModelerFace.ProjectPoint((Point3D) selPoint.RefinedPoint);
                            paramU = evaluation.Param.U;
                            paramV = evaluation.Param.V;
                        }
                    }

                    if (selPoint.Target is IEdgePoint edgePoint)
                    {
                        if (selPoint.RefinedPoint.HasValue)
                            items.Add(edgePoint);
                    }

                    if (selPoint.Target is ICurvePoint curvePoint)
                    {
                        if (selPoint.RefinedPoint.HasValue)
                            items.Add(curvePoint);
                    }
                }

                // When both references are edge or curve points with refined positions, they are
                // written as a plain selection of those points, without parameters.
                if (items.Count == 2 && selPoints.Count == 2)
                {
                    return string.Format("result = DatumPointCreator.Create({0}, {1})",
                        ScriptingHelper.GenerateSelection(items), initializer.Select);
                }
            }

            // Example: one face point that projects to UV (0.25, 0.75) yields a call with its
            // selection, then 0.25 and 0.75, then the Select flag.
            return string.Format("result = DatumPointCreator.Create({0}, {1}, {2}, {3})",
                ScriptingHelper.GenerateSelection(selPoints),
                ScriptingHelper.GenerateCodeForParameter(paramU),
                ScriptingHelper.GenerateCodeForParameter(paramV),
                initializer.Select);
        }
    }
}
