/*
 * Describes a pattern path as a composite curve joined from selected segments, a portion of it
 * given as start and end proportions, a rotate flag and optional faces. All are kept as monikers
 * so they can be resolved again in a later evaluation context. TryCreate sorts a selection into
 * faces and segments, and TryGetTrimmedCurves later rebuilds the curve and trims it.
 * DerivedCompositeCurve holds the segment monikers and does the joining, and
 * DerivedCurvedPatternGenerator hands a stored path to CurvedPatternGenerator.TryCreate.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point3D = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio
{
    [Serializable]
    public class TransformsAlongCurve
    {
        /// <summary>
        /// Only faces and segments are accepted, and any other evaluation fails the whole
        /// selection. The segments must join into one composite curve, returned through
        /// compositeCurve, and the path starts untrimmed at proportions 0 to 1.
        /// </summary>
        public static TransformsAlongCurve TryCreate(ICollection<IEvaluation> selection, bool rotate, out CompositeCurve compositeCurve)
        {
            compositeCurve = null;
            var faceMonikers = new List<IMoniker<INominalFace>>();
            var curveEvals = new List<IEvaluation>();
            foreach (IEvaluation evaluation in selection)
            {
                if (evaluation is INominalFace)
                {
                    faceMonikers.Add(((INominalFace)evaluation).Moniker);
                }
                else if (evaluation is ISegment)
                {
                    curveEvals.Add(evaluation);
                }
                else
                {
                    return null;
                }
            }
            DerivedCompositeCurve compositeCurveMoniker = DerivedCompositeCurve.TryCreate(curveEvals, out compositeCurve);
            if (compositeCurveMoniker == null) return null;

            return new TransformsAlongCurve(0, 1, rotate, compositeCurveMoniker, faceMonikers.ToArray());
        }

        /// <summary>
        /// Proportions of the curve length, 0 at its start and 1 at its end; an end below the start
        /// makes the path run backwards.
        /// </summary>
        private double start;
        private double end;
        DerivedCompositeCurve derivedCompositeCurve;
        private bool rotate;
        readonly IMoniker<INominalFace>[] faceMonikers;

        public TransformsAlongCurve()
        {}

        public TransformsAlongCurve(double start, double end, bool rotate, DerivedCompositeCurve derivedCompositeCurve, IMoniker<INominalFace>[] faceMonikers)
        {
            this.start = start;
            this.end = end;
            this.derivedCompositeCurve = derivedCompositeCurve;
            this.rotate = rotate;
            this.faceMonikers = faceMonikers;
        }

        /// <summary>
        /// The curve, faces and rotate flag are kept; only the proportions change.
        /// </summary>
        public TransformsAlongCurve Retrim(double newStart, double newEnd)
        {
            return new TransformsAlongCurve(newStart, newEnd, Rotate, derivedCompositeCurve, faceMonikers);
        }

        /// <summary>
        /// Faces that no longer resolve are left out, so the result may be shorter than
        /// FaceMonikers.
        /// </summary>
        public ICollection<INominalFace> GetFaces(IEvalContext context)
        {
            var results = new List<INominalFace>();
            foreach (var m in faceMonikers)
            {
                INominalFace f = m.Resolve(context);
                if (f != null) results.Add(f);
            }
            return results;
        }

        /// <summary>
        /// fullCurve spans the whole composite curve from 0 to its length. False when the segments
        /// can't be resolved or joined, or when the trim is empty.
        /// </summary>
        public bool TryGetTrimmedCurves(IEvalContext context, out ITrimmedCurve fullCurve, out ITrimmedCurve trimmedCurve, out bool reversed)
        {
            fullCurve = trimmedCurve = null;
            reversed = false;
            CompositeCurve curve = DerivedCompositeCurve.GetCompositeCurve(context);
            if (curve == null) return false;
            fullCurve = new TrimmedCurve(curve, new Interval(0, curve.Length()));
            trimmedCurve = Trim(fullCurve, out reversed);
            return trimmedCurve != null;
        }

        public ITrimmedCurve Trim(ITrimmedCurve fullCurve, out bool reversed)
        {
            reversed = false;
            var e0 = fullCurve.EvalProportion(start);
            var e1 = fullCurve.EvalProportion(end);
            // Proportions 0 and 1 return the full curve itself; a start and end at the same
            // parameter or point give null.
            if (Accuracy.EqualDoubles(start, 0) && Accuracy.EqualDoubles(end, 1))
            {
                return fullCurve;
            }
            else if (Accuracy.EqualDoubles(e0.Param, e1.Param) || e0.Point == e1.Point)
            {
                return null;
            }
            // An end before the start, e.g. 0.75 to 0.25, reverses the curve and re-projects both
            // points so the interval runs forward; reversed reports this to the caller.
            if (e1.Param < e0.Param)
            {
                reversed = true;
                fullCurve = TrimmedCurve.ReverseTrimmedCurve(fullCurve);
                e0 = fullCurve.ProjectPoint(e0.Point);
                e1 = fullCurve.ProjectPoint(e1.Point);
                if (e1.Param < e0.Param || e0.Point == e1.Point) return null;
            }
            // The result keeps the underlying curve and narrows only its interval.
            return new TrimmedCurve(fullCurve.Curve, new Interval(e0.Param, e1.Param));
        }

        public double Start
        {
            get { return start; }
        }

        public double End
        {
            get { return end; }
        }

        public bool Rotate
        {
            get { return rotate; }
        }

        public DerivedCompositeCurve DerivedCompositeCurve
        {
            get { return derivedCompositeCurve; }
        }

        public IMoniker<INominalFace>[] FaceMonikers
        {
            get { return faceMonikers; }
        }

        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
            // Face monikers that no longer resolve are skipped, as in GetFaces.
            foreach (IMoniker<INominalFace> moniker in FaceMonikers)
            {
                INominalFace face = moniker.Resolve(context);
                if (face != null) state.AddState(face.UpdateState);
            }
            DerivedCompositeCurve.RecordUpdateState(context, state);
        }
    }

    [Serializable]
    public class DerivedCompositeCurve
    {
        /// <summary>
        /// Every evaluation must be a segment with a trimmed curve, and all must join within length
        /// tolerance into exactly one composite curve. Otherwise the result is null and
        /// compositeCurve stays null. Monikers keep the input order.
        /// </summary>
        public static DerivedCompositeCurve TryCreate(ICollection<IEvaluation> evaluations, out CompositeCurve compositeCurve)
        {
            var monikers = new IMoniker<ISegment>[evaluations.Count];
            int count = 0;
            IList<ITrimmedCurve> curves = new List<ITrimmedCurve>(evaluations.Count);
            compositeCurve = null;
            foreach (IEvaluation evaluation in evaluations)
            {
                var segment = evaluation as ISegment;
                if (segment == null) return null;
                ITrimmedCurve curve;
                if (!segment.TryGetTrimmedCurve(out curve)) return null;
                curves.Add(curve);
                monikers[count++] = segment.Moniker;
            }

            var cCurves = CompositeCurveHelper.Create(curves, Accuracy.LengthAccuracy);
            if (cCurves == null || cCurves.Count != 1) return null;
            compositeCurve = cCurves.GetFirstMember();
            return new DerivedCompositeCurve(monikers);
        }

        private readonly IMoniker<ISegment>[] segmentMonikers;

        public DerivedCompositeCurve()
        {
            segmentMonikers = new IMoniker<ISegment>[0];
        }

        public DerivedCompositeCurve(IMoniker<ISegment>[] segmentMonikers)
        {
            this.segmentMonikers = segmentMonikers;
        }

        /// <summary>
        /// Unlike the face lookup, one unresolved segment makes the whole result null.
        /// </summary>
        public IList<ISegment> GetSegments(IEvalContext context)
        {
            var results = new List<ISegment>();
            foreach (IMoniker<ISegment> moniker in segmentMonikers)
            {
                ISegment segment = moniker.Resolve(context);
                if (segment == null) return null;
                results.Add(segment);
            }
            return results;
        }

        /// <summary>
        /// Repeats the joining done by TryCreate against the current context, so changes to the
        /// segments show up in the rebuilt curve.
        /// </summary>
        public CompositeCurve GetCompositeCurve(IEvalContext context)
        {
            IList<ISegment> segments = GetSegments(context);
            if (segments == null) return null;
            var curves = new List<ITrimmedCurve>(segmentMonikers.Length);
            foreach (ISegment segment in segments)
            {
                ITrimmedCurve curve;
                if (!segment.TryGetTrimmedCurve(out curve)) return null;
                curves.Add(curve);
            }
            var cCurves = CompositeCurveHelper.Create(curves, Accuracy.LengthAccuracy);
            if (cCurves == null || cCurves.Count != 1) return null;
            else return cCurves.GetFirstMember();
        }

        /// <summary>
        /// Unresolved segments are skipped here, whereas GetSegments fails on them.
        /// </summary>
        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
            foreach (IMoniker<ISegment> moniker in segmentMonikers)
            {
                ISegment segment = moniker.Resolve(context);
                if (segment != null) state.AddState(segment.UpdateState);
            }
        }
    }

    [Serializable]
    public class DerivedCurvedPatternGenerator : IDerivedPatternGenerator
    {
        private TransformsAlongCurve transformsAlongCurve;

        public DerivedCurvedPatternGenerator()
        {
        }

        public DerivedCurvedPatternGenerator(TransformsAlongCurve transformsAlongCurve)
        {
            this.transformsAlongCurve = transformsAlongCurve;
        }

        #region IDerivedPatternGenerator Members

        /// <summary>
        /// patternHint is ignored; the stored path, transform and count go to
        /// CurvedPatternGenerator.TryCreate, and a missing path gives null.
        /// </summary>
        public IPatternGenerator GetGenerator(IEvalContext context, IPatternBase patternHint, Matrix transform, int count)
        {
            if (transformsAlongCurve == null) return null;
            return CurvedPatternGenerator.TryCreate(context, transformsAlongCurve, transform, count);
        }

        /// <summary>
        /// Without a stored path nothing is recorded.
        /// </summary>
        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
            if (transformsAlongCurve != null) transformsAlongCurve.RecordUpdateState(context, state);
        }

        #endregion
    }
}
