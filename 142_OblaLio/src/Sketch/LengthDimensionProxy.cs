/*
 * Creates and evaluates length dimensions on sketch curves. Create finds the datum that owns the
 * first selection and builds a length definition on that datum's master. It evaluates the
 * definition in the master's context and, when the parent was a transformed occurrence, maps the
 * result back into that occurrence. DCMGeomSelections turns a single line selection into its start
 * and end points for the solver; any other selection gives an empty list.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;

namespace OblaLio.Sketch
{
    public class LengthDimensionProxy : SketchDimensionProxy
    {
        protected internal LengthDimensionProxy(IEvalContext context, SketchDimensionProxyDef def)
          : base(context, def)
        {
        }

        public static ISketchDimensionProxy Create(DimensionCreationData dimensionCreationData, IEvaluation dimension, IEvaluation dimensionPresentation)
        {
            IList<SketchSelection> dimensionSelections = dimensionCreationData.DimensionSelections;
            // The parent datum comes from the first selection only. When it is null, Create
            // returns null, so callers must handle a missing proxy.
            IDatum parentDatum = DCMSketchCurveProxyHelper.GetParentDatum(dimensionSelections.GetFirstMember());
            if (parentDatum == null)
                return null;
            var transformOcc = parentDatum as ITransformOcc;
            IDatum datum = Occurrence.GetMaster<IDatum>(parentDatum);
            double dimensionValue = dimensionCreationData.DimensionValue;
            // The constraint type is always constraintLength, and no chirality is passed here,
            // unlike the general SketchDimensionProxy.Create.
            var sketchDimensionDef = new LengthDimensionProxyDef(datum.Definition, dimensionSelections, dimension, dimensionPresentation, ConstraintType.constraintLength, dimensionValue);
            var item = sketchDimensionDef.GetEvaluation(datum.Context) as ISketchDimensionProxy;
            if (transformOcc != null)
                item = transformOcc.GetEquivalentOccurrence(item);
            return item;
        }

        public override IList<IDCMGeometry> DCMGeomSelections
        {
            get
            {
                if (DimensionSelections.Count == 1)
                {
                    IList<SketchSelection> list = new List<SketchSelection>();
                    ISketchCurve curveEval = DimensionSelections.GetFirstMember().CurveEval as ISketchCurve;
                    if (curveEval != null && curveEval.IsGeometry<OblaLio.Geometry.ILine>())
                    {
                        list.Add(new SketchSelection((IDatum)Parent, curveEval.GetCurvePoint(curveEval.StartPoint), (OblaLio.Geometry.Point3D?)null));
                        list.Add(new SketchSelection((IDatum)Parent, curveEval.GetCurvePoint(curveEval.EndPoint), (OblaLio.Geometry.Point3D?)null));
                        return DCMSketchCurveProxyHelper.GetDCMGeometryFromSelections(list, new List<DCMPointType>
                        {
              DCMPointType.Start,
              DCMPointType.End
                        });
                    }
                }
                return new List<IDCMGeometry>();
            }
        }
    }
}
