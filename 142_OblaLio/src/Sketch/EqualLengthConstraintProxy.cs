/*
 * Builds equal-length sketch constraint proxies from curve selections and turns the two selected
 * lines into solver point geometry. Create finds the datum that owns the first selection and
 * evaluates a new definition in that datum's context. When the datum is a transform occurrence,
 * Create returns the matching occurrence in place of the master-level evaluation.
 * DCMGeomSelections splits each selected line into its start and end points and converts those
 * points with the helper.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class EqualLengthConstraintProxy : SketchConstraintProxy, IEqualLengthConstraintProxy
    {
        protected internal EqualLengthConstraintProxy(IEvalContext context, SketchConstraintProxyDef def) : base(context, def)
        {

        }

        public static IEqualLengthConstraintProxy Create(IList<SketchSelection> selections)
        {
            // Only the first selection is used to find the owning datum. If its curve container
            // has no datum parent, no definition is created and the caller gets null.
            IDatum parent = selections.GetFirstMember().CurveContainer.GetParent<IDatum>();
            if (parent == null)
            {
                return null;
            }
            ITransformOcc transformOcc = parent as ITransformOcc;
            IEqualLengthConstraintProxy result = new EqualLengthConstraintProxyDef(Occurrence.GetMaster(parent).Definition, parent, selections).GetEvaluation(parent.Context) as IEqualLengthConstraintProxy;
            // The parent is a transformed occurrence, so the evaluation made against the master
            // definition is swapped for its counterpart inside that occurrence.
            if (transformOcc != null)
            {
                result = ((IOccurrence)transformOcc).GetEquivalentOccurrence(result);
            }
            return result;
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new OblaLio.SuperSketcher.Constraints.EqualLengthConstraintProxyOcc((ITransformInstance)instance, this);
        }

        public IEqualLengthConstraintProxyDef Definition
        {
            get
            {
                return (IEqualLengthConstraintProxyDef)base.Definition;
            }
        }

        public override IList<IDCMGeometry> DCMGeomSelections
        {
            get
            {
                // The constraint needs exactly two selections. Any other count gives an empty list
                // rather than partial geometry.
                if (DimensionSelections.Count == 2)
                {
                    IList<SketchSelection> ls = new List<SketchSelection>();
                    foreach (SketchSelection sel in DimensionSelections)
                    {
                      if (sel.CurveEval is ISketchCurve sketchCurve && sketchCurve.IsGeometry<ILine>())
                        {
                            ls.Add(new SketchSelection((IDatum)(object)Parent, sketchCurve.GetCurvePoint(sketchCurve.StartPoint), null));
                            ls.Add(new SketchSelection((IDatum)(object)Parent, sketchCurve.GetCurvePoint(sketchCurve.EndPoint), null));
                        }

                    }
                    // Two lines give four point selections in the order start, end, start, end,
                    // which matches the point-type list position by position.
                    return DCMSketchCurveProxyHelper.GetDCMGeometryFromSelections(ls, new List<DCMPointType>() { DCMPointType.Start, DCMPointType.End, DCMPointType.Start, DCMPointType.End });
                }
                return new List<IDCMGeometry>();

            }
        }
    }
}
