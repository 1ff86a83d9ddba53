/*
 * Applies a dragging operation to a group of overlapping sketch curves by treating them as one
 * common curve. TryGetValue gathers the latest value of every group member and builds a composite
 * from them. In a copied lookup it maps each member to the composite's common curve, runs the
 * wrapped single-curve operation against that lookup, and splits each resulting segment back into
 * pieces through the composite. Create hands back the wrapped operation itself for a one-curve
 * group. Dependencies and point mapping pass straight through to the wrapped operation.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Sketch.DraggingOperations
{
    public struct OverlappingGroupOperation : ICurveDraggingOperation
    {
        readonly ICurveDraggingOperation singleCurveOperation;
        readonly IList<ISketchCurve> overlappingCurves;

        /// <summary>
        /// Only a count of exactly one skips the wrapper; any other count, including zero, gets
        /// wrapped.
        /// </summary>
        public static ICurveDraggingOperation Create(ICurveDraggingOperation singleCurveOperation, IList<ISketchCurve> overlappingCurves)
        {
            if (overlappingCurves.Count == 1)
                return singleCurveOperation;
            else
                return new OverlappingGroupOperation(singleCurveOperation, overlappingCurves);
        }

        OverlappingGroupOperation(ICurveDraggingOperation singleCurveOperation, IList<ISketchCurve> overlappingCurves)
        {
            this.singleCurveOperation = singleCurveOperation;
            this.overlappingCurves = overlappingCurves;
        }

        public ISketchCurve[] DependsOnCurves
        {
            get { return singleCurveOperation.DependsOnCurves; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            // The common curve of all overlapping curves forms the work reference for the group.
            List<ITrimmedCurve> subCurves = new List<ITrimmedCurve>();
            foreach (var current in overlappingCurves)
            {
                // If any group member has no latest value, the whole group fails, because the
                // composite needs every piece.
                if (!latestCurveValues.TryGetValue(current, out var localCurve))
                    return TryGetHelper.FailedList(out result);

                subCurves.Add(localCurve);
            }
            var compositeCurve = OverlappingCompositeCurve.Create(subCurves);
            // A null composite ends the operation with a failed result instead of acting on
            // partial geometry.
            if (compositeCurve is null)
                return TryGetHelper.FailedList(out result);

            var commonCurve = compositeCurve.CommonCurve;
            // The caller's dictionary is copied and left unchanged, and every member then maps to
            // the same common curve, so the wrapped operation sees that curve whichever member it
            // reads.
            Dictionary<ISketchCurve, ITrimmedCurve> lookup = new Dictionary<ISketchCurve, ITrimmedCurve>(latestCurveValues);
            foreach (var item in overlappingCurves)
            {
                lookup[item] = commonCurve;
            }
            // Perform the operation on one curve of the group.
            if (!singleCurveOperation.TryGetValue(lookup, out var modifiedSingleCurveResult))
                return TryGetHelper.FailedList(out result);

            result = new List<ITrimmedCurve>();
            // Each output segment is wrapped in a one-element collection and reconstructed
            // separately, and all pieces are appended in order.
            foreach (var segment in modifiedSingleCurveResult)
            {
                // Segmentize the common curve according to the positions of the original curves.
                foreach (var newcurve in compositeCurve.ReconstructFromSegments(CollectionHelper.Create(segment)))
                {
                    result.Add(newcurve);
                }
            }
            return true;
        }

        /// <summary>
        /// The whole group is reported as affected, not just the curve the wrapped operation
        /// targets.
        /// </summary>
        public IList<ISketchCurve> AffectedCurves
        {
            get { return overlappingCurves; }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return singleCurveOperation.GetPointMapping(latestCurveValues);
        }

    }
}
