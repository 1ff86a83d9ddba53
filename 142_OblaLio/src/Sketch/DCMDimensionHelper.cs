using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    /// <summary>
    /// The helper for the dimension.
    /// </summary>
    public static class DCMDimensionHelper
    {
        /// <summary>
        /// Get the dimension name by its dimension type.
        /// </summary>
        /// <param name="dimensionType">Type of the dimension.</param>
        /// <returns>The dimension name.</returns>
        public static string GetDimensionName(ConstraintType dimensionType)
        {
            switch (dimensionType)
            {
                case ConstraintType.constraintLength:
                    return Properties.Resources.DimensionLength;
                case ConstraintType.constraintHorizontal:
                    return Properties.Resources.DimensionHorizontal;
                case ConstraintType.constraintVertical:
                    return Properties.Resources.DimensionVertical;
                case ConstraintType.constraintRadius:
                    return Properties.Resources.DimensionRadius;
                case ConstraintType.constraintMinorRadius:
                    return Properties.Resources.DimensionMinorRadius;
                case ConstraintType.constraintMajorRadius:
                    return Properties.Resources.DimensionMajorRadius;
                case ConstraintType.constraintDistance:
                    return Properties.Resources.DimensionDistance;
                case ConstraintType.constraintAngle:
                    return Properties.Resources.DimensionAngle;
                case ConstraintType.constraintArcLength:
                    return Properties.Resources.DimensionArcLength;
                // Curve length shares the plain length label, so the two kinds cannot be told
                // apart by name alone.
                case ConstraintType.constraintCurveLength:
                    return Properties.Resources.DimensionLength;
                // Any other constraint type, including ones with no own resource string, falls
                // back to the distance label.
                default:
                    return Properties.Resources.DimensionDistance;
            }
        }

        /// <summary>
        /// Gets all dimensions' types which is associated with selections.
        /// </summary>
        /// <param name="datum">The datum of the selections.</param>
        /// <param name="sketchEval">The evaluation of the selections.</param>
        /// <returns>The dimension information.</returns>
        public static IList<ConstraintType> GetAssociatedDimensionTypes(IDatum datum, IEvaluation sketchEval)
        {
            return GetDimensionTypes(GetDimensionProxies(datum, sketchEval));
        }

        /// <summary>
        /// Determines whether the specified datum has dimensions.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified datum has dimensions; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasDimensions(IDatum datum, IEvaluation sketchEval)
        {
            // With no DCM provider for the evaluation, report no dimensions even if proxies exist
            // on the curve.
            if (DCMSketchCurveProxyHelper.GetDCMProvider(sketchEval) == null)
            {
                return false;
            }

            if (GetDimensionProxies(datum, sketchEval).Count > 0)
            {
                return true;
            }

            // A dimension may hang on the curve's end points rather than on the curve itself. It
            // counts only when the same proxy is attached to both the start and the end point, as
            // with a length measured between them.
            var sketchCurve = sketchEval as ISketchCurve;
            if (sketchCurve != null)
            {
                var startDimensionProxies = GetDimensionProxies(datum, sketchCurve.GetCurvePoint(sketchCurve.StartPoint));
                var endDimensionProxies = GetDimensionProxies(datum, sketchCurve.GetCurvePoint(sketchCurve.EndPoint));

                // Intersect relies on proxy equality and drops duplicates, so one shared dimension
                // is enough to return true.
                var duplicatedProxies = startDimensionProxies.Intersect(endDimensionProxies).ToList();
                if (!CollectionHelper.IsEmpty(duplicatedProxies))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the dimensions.
        /// </summary>
        /// <param name="datum">The datum.</param>
        /// <param name="sketchEval">The evaluation of sketch curve.</param>
        /// <param name="pointTypeToGet">The point type to get.</param>
        /// <returns>The dimensions.</returns>
        public static IList<IDCMDimension> GetDimensions(IDatum datum, IEvaluation sketchEval, DCMPointType pointTypeToGet = DCMPointType.None)
        {
            var provider = DCMSketchCurveProxyHelper.GetDCMProvider(sketchEval);
            var dcmGeom = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(datum, sketchEval, pointTypeToGet);
            // A missing provider or DCM geometry yields a new empty list, never null, so callers
            // can iterate without checking.
            if (provider == null || dcmGeom == null)
            {
                var emptyDimensions = new List<IDCMDimension>();
                return emptyDimensions;
            }

            return provider.GetDimensions(dcmGeom);
        }

        private static bool IsSelectionsContainEval(IList<IMoniker<IEvaluation>> selections, IEvaluation sketchEval)
        {
            if (CollectionHelper.IsEmpty(selections) || sketchEval == null)
            {
                return false;
            }

            return selections.Any(p => sketchEval.Moniker.Equals(p) || sketchEval.Moniker.Equals(p));
        }

        /// <summary>
        /// Gets the dimension proxies.
        /// </summary>
        /// <param name="datum">The datum.</param>
        /// <param name="sketchEval">The evaluation of sketch curve.</param>
        /// <returns>The proxies of the dimension.</returns>
        public static IList<ISketchDimensionProxy> GetDimensionProxies(IDatum datum, IEvaluation sketchEval)
        {
            var results = new List<ISketchDimensionProxy>();
            // A point or sub-evaluation has no curve proxy of its own, so its parent is tried
            // next. sketchEval must be non-null here, or the Parent access throws.
            var curveProxy = sketchEval as IHasCurveProxy ?? sketchEval.Parent as IHasCurveProxy;
            if (curveProxy == null || curveProxy.CurveProxy(datum) == null)
            {
                return results;
            }

            // Only constraint proxies that are also dimension proxies are kept. A null constraint
            // list is treated as empty.
            var constraintProxies = ((ISketchCurveProxy)curveProxy.CurveProxy(datum)).ConstraintProxies ?? new List<ISketchConstraintProxy>();
            foreach (var constraintProxy in constraintProxies)
            {
                var dimensionProxy = constraintProxy as ISketchDimensionProxy;
                if (dimensionProxy != null)
                {
                    results.Add(dimensionProxy);
                }
            }

            return results;
        }

        /// <summary>
        /// Gets the dimensions' types by the proxies.
        /// </summary>
        /// <param name="dimensions">The dimensions.</param>
        /// <returns>The dimensions' types.</returns>
        public static IList<ConstraintType> GetDimensionTypes(IList<ISketchDimensionProxy> dimensions)
        {
            return dimensions.Select(dimension => dimension.ConstraintType).ToList();
        }

        /// <summary>
        /// Finds the current sketch dimension by its description.
        /// </summary>
        /// <param name="dimensionCreationData">The dimension data.</param>
        /// <returns>True if associated dimension exists.</returns>
        public static bool FindSketchDimension(DimensionCreationData dimensionCreationData)
        {
            if(dimensionCreationData == null || CollectionHelper.IsEmpty(dimensionCreationData.DimensionSelections))
            {
                return false;
            }

            var dimensionList = dimensionCreationData.DimensionSelections;
            // Candidates come only from the first selection's curve. Any matching dimension must
            // be attached to it, so the other curves need not be searched.
            var proxies = GetDimensionProxies(dimensionCreationData.Datum, CollectionHelper.GetFirstMember(dimensionList).Evaluation);
            foreach (var proxy in proxies)
            {
                var isMatch = true;
                var proxySelections = proxy.DimensionSelections;
                // Each requested selection must appear among the proxy's selections. Extra proxy
                // selections are allowed, so this is a subset test, not an equality test.
                foreach (var selection in dimensionList)
                {
                    var hasExisted = false;
                    foreach (var proxySelection in proxySelections)
                    {
                        if (proxySelection.Equals(selection))
                        {
                            hasExisted = true;
                            break;
                        }
                    }

                    if (!hasExisted)
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (!isMatch)
                {
                    continue;
                }

                if (dimensionCreationData.DimensionType != proxy.ConstraintType)
                {
                    continue;
                }

                // Chirality is compared loosely, so a dimension that differs only by a paired flag
                // still counts as existing.
                if (PossibleChiralityMatch(dimensionCreationData.ChiralityCase, proxy.ChiralityCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether these two chirality flags indicate possible match.
        /// </summary>
        /// <returns><c>true</c> if the chirality flags could match; otherwise, <c>false</c>.</returns>
        static private bool PossibleChiralityMatch(ChiralityFlag first, ChiralityFlag second)
        {
            // this won't catch everything, but it works for tangent dims
            return first == second
                || (first == ChiralityFlag.Tangent && second == ChiralityFlag.ForwardCenter)
                || (first == ChiralityFlag.ForwardCenter && second == ChiralityFlag.Tangent)
                || (first == ChiralityFlag.SameSide && second == ChiralityFlag.OppositeSide)
                || (first == ChiralityFlag.OppositeSide && second == ChiralityFlag.SameSide);
        }

        /// <summary>
        /// Finds the current DCM dimension by its proxy.
        /// </summary>
        /// <param name="dimensionProxy">The dimension proxy.</param>
        /// <returns>True if DCM dimension exists.</returns>
        public static bool FindDCMDimension(ISketchDimensionProxy dimensionProxy)
        {
            return GetDCMDimension(dimensionProxy) != null;
        }

        /// <summary>
        /// Gets DCM dimension.
        /// </summary>
        /// <param name="dimensionProxy">The dimension proxy.</param>
        /// <returns>The DCM dimension.</returns>
        public static IDCMDimension GetDCMDimension(ISketchDimensionProxy dimensionProxy)
        {
            if(dimensionProxy == null || CollectionHelper.IsEmpty(dimensionProxy.DimensionSelections))
            {
                return null;
            }

            // The DCM link is stored on the master occurrence, so an instanced proxy is first
            // resolved to its master.
            var masterProxy = Occurrence.GetMaster(dimensionProxy);
            var dcmDimensionProxy = masterProxy.DCMHelper as IDCMDimensionProxy;
            if (dcmDimensionProxy == null)
            {
                return null;
            }

            // The provider is looked up from the proxy itself, not from the master, and may be
            // null, in which case null is returned.
            var provider = DCMSketchCurveProxyHelper.GetDCMProvider(dimensionProxy);
            return provider?.GetDimension(dcmDimensionProxy.DCMGeomSelections, dcmDimensionProxy.DCMConstraintType, dcmDimensionProxy.ChiralityCase);
        }
    }
}
