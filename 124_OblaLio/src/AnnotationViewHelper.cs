using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A utility class providing methods that are helpful for working
    /// with annotation views.
    /// </summary>
    public static class AnnotationViewHelper
    {
        /// <summary>
        /// Gets the transform matrix associated with the view.
        /// </summary>
        /// <returns>The transform matrix, or Identity if the view is null.</returns>
        public static Matrix GetTransform(this IAnnotationView view)
        {
            if (view is null)
            {
                return Matrix.Identity;
            }
            // This cast requires every view to also implement ITransformInstance; any other view
            // type throws InvalidCastException.
            return ((ITransformInstance)view).Transform;
        }

        /// <summary>
        /// A default implementation of <see cref="IAnnotationView.TryClipTrimmedCurves"/> that wraps
        /// each input curve in its own collection.
        /// </summary>
        /// <param name="trimCurves">The curves, or null.</param>
        /// <returns>The clipped curves, or null if the input is null.</returns>
        /// <remarks>
        /// This means that there is no clipping, and each input curve is its own result.
        /// This default implementation is provided to make it easier to subclass or compose views that do not need to clip.
        /// </remarks>
        public static IList<ICollection<ITrimmedCurve>> ClipTrimmedCurvesDefault(IList<ITrimmedCurve> trimCurves)
        {
            if (trimCurves is null)
            {
                return null;
            }
            if (trimCurves.Count < 1)
            {
                // Empty input gets a shared empty list rather than a new array.
                return EmptyList<ICollection<ITrimmedCurve>>.Default;
            }
            ICollection<ITrimmedCurve>[] result = new ICollection<ITrimmedCurve>[trimCurves.Count];
            for (int i = 0; i < result.Length; ++i)
            {
                // Each result collection is a one-element array, so its count is always 1 and
                // ClipTrimmedCurves uses the curve as is.
                result[i] = new ITrimmedCurve[] { trimCurves[i] };
            }
            return result;
        }

        /// <summary>
        /// Clips a single trimmed curve.
        /// </summary>
        /// <param name="view0">The view from the topmost caller.</param>
        /// <param name="trimCurve0">The curve from the topmost caller.</param>
        /// <returns>The clipped curve, or <paramref name="trimCurve0"/> if no clipping was done.</returns>
        public static ITrimmedCurve ClipTrimmedCurve(IAnnotationView view0, ITrimmedCurve trimCurve0)
        {
            // With a null view or no clipping, this yields trimCurve0 itself, since the
            // one-element array is returned and its first member taken.
            return ClipTrimmedCurves(view0, new ITrimmedCurve[] { trimCurve0 }).GetFirstMember();
        }

        /// <summary>
        /// Clips a collection of trimmed curves.
        /// </summary>
        /// <param name="view">The view object.</param>
        /// <param name="trimCurves">The curves to clip.</param>
        /// <returns>The clipped curves, or <paramref name="trimCurves"/> if no clipping was done.</returns>
        public static IList<ITrimmedCurve> ClipTrimmedCurves(IAnnotationView view, IList<ITrimmedCurve> trimCurves)
        {
            // Null or empty input is passed straight back, so callers may get null or the same
            // list they passed in.
            if (view is null || trimCurves is null || trimCurves.Count < 1)
            {
                return trimCurves;
            }
            IList<ICollection<ITrimmedCurve>> clippedCurves;
            // A view that declines to clip leaves the caller with the original list instance, not
            // a copy.
            if (!view.TryClipTrimmedCurves(trimCurves, out clippedCurves))
            {
                return trimCurves;
            }

            // The result always has one curve per input curve, in input order, so callers can pair
            // results with inputs by index.
            ITrimmedCurve[] finalResult = new ITrimmedCurve[trimCurves.Count];
            for (int iTrim = 0; iTrim < finalResult.Length; ++iTrim)
            {
                // This indexing assumes the view returned one collection per input curve, in the
                // same order.
                ICollection<ITrimmedCurve> clippedCurvesForSingleOutputCurve = clippedCurves[iTrim];
                if (clippedCurvesForSingleOutputCurve is null || clippedCurvesForSingleOutputCurve.Count < 1)
                {
                    // for whatever reason, there are no clipped curves - fall back to unclipped
                    finalResult[iTrim] = trimCurves[iTrim];
                }
                else if (clippedCurvesForSingleOutputCurve.Count == 1)
                {
                    finalResult[iTrim] = clippedCurvesForSingleOutputCurve.GetFirstMember();
                }
                else
                {
                    // curves were segmented, so union the lengths of curves that are remapped to the same parameterization -
                    // this is not prefect but it is a reasonable approximation
                    Interval remappedMergeInterval = Interval.Empty;
                    ICurve commonBase = null;
                    foreach (ITrimmedCurve clippedCurve in clippedCurvesForSingleOutputCurve)
                    {
                        if (commonBase is null)
                        {
                            commonBase = ((IHasCurve)clippedCurve).Curve;
                            remappedMergeInterval = clippedCurve.Interval;
                        }
                        else
                        {
                            // Later pieces may sit on a different underlying curve or
                            // parameterization, so each is remapped onto the first piece's curve
                            // before its bounds are merged; e.g. pieces [0,2] and [5,8] merge to
                            // [0,8], which also covers the gap between them.
                            Interval remapped = TrimmedCurve.RemapInterval(clippedCurve, commonBase);
                            remappedMergeInterval = new Interval(Math.Min(remappedMergeInterval.Low, remapped.Low), Math.Max(remappedMergeInterval.High, remapped.High));
                        }
                    }
                    // An empty merge interval here means no clipped piece contributed a range, so
                    // the input curve is returned unchanged rather than building a curve over
                    // nothing.
                    if (remappedMergeInterval.IsEmpty)
                    {
                        finalResult[iTrim] = trimCurves[iTrim];
                    }
                    else
                    {
                        finalResult[iTrim] = TrimmedCurve.Create(commonBase, remappedMergeInterval);
                    }
                }
            }
            return finalResult;
        }
    }
}
