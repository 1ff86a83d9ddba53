/*
 * Adapts section curves to sketches on a datum: DatumSectionCurve maps its base curve through the
 * transform of the parent sketch's path below the datum, builds monikers that chain the parent's
 * target moniker with its face and index, and reports deleted when either the parent or the base
 * is deleted. DatumSectionCurveOcc is the occurrence form, built per transform instance, that
 * narrows Master, Original and Parent to datum types. Both classes create further occurrences as
 * DatumSectionCurveOcc, casting the given instance to ITransformInstance.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// A specialized SectionCurve which belongs to a DatumSectionSketch.
    /// </summary>
    public class DatumSectionCurve : SectionCurve, IDatumSectionCurve
    {
        internal DatumSectionCurve(DatumSectionSketch parent, FaceAndIndex index)
            : base(parent, index)
        {
        }

        new public IDatumSectionSketch Parent
        {
            get { return (IDatumSectionSketch)base.Parent; }
            set { } // as SectionCurve: the parent is fixed at construction
        }

        public override ITrimmedCurve TrimmedCurve
        {
            get
            {
                ITrimmedCurve rawCurve = base.TrimmedCurve;
                // The transform comes from the parent sketch's path below the datum, so each read
                // builds a new trimmed curve from the base curve mapped through that path.
                Matrix transform = TransformInstance.GetInstancePathTransform(Parent.PathBelowDatum);
                return OblaLio.Geometry.TrimmedCurve.Create(rawCurve, transform);
            }
            set { throw Error.ReadOnly; }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The parent's target moniker is resolved against the same source context, and the
            // face-and-index pair then picks out this curve within that sketch.
            return new DatumSectionCurveMoniker<TEvaluation>(((IHasMoniker<IDatumSectionSketch>)Parent).GetTargetMoniker(sourceContext), FaceAndIndex);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumSectionCurveOcc((ITransformInstance)instance, this);
        }

        //
        // Delete state.
        //

        public bool IsDeleted
        {
            // A curve counts as deleted once its parent sketch is deleted, even when the base
            // state alone says it still exists.
            get { return ((IDeleteStateProvider)Parent).IsDeleted || base.IsDeleted; }
        }

        //
        // Update state.
        //

        public IUpdateState UpdateState
        {
            get { return Context.GetUpdateState(this); }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            // Even though face is not exposed, neither on this interface nor directly on the Master, we must record its update state.
            state.AddState(((IEvaluation)face).UpdateState);

            // The parent's state is recorded as well, because its path below the datum drives the
            // transformed TrimmedCurve.
            state.AddState(((IEvaluation)Parent).UpdateState);
        }

        //
        // Moniker.
        //

        public IMoniker<IDatumSectionCurve> Moniker
        {
            // Uses the curve's own Context as the source, whereas GetTargetMoniker takes the
            // caller's context.
            get { return GetMoniker<IDatumSectionCurve>(Context); }
        }

        public IMoniker<IDatumSectionCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumSectionCurve>(sourceContext);
        }

        public override bool Equals(object obj)
        {
            // An argument of any other type becomes null before reaching the typed Equals
            // overload.
            return this.Equals(obj as DatumSectionCurve);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class DatumSectionCurveOcc : SectionCurveOcc, IDatumSectionCurveOcc
    {
        public DatumSectionCurveOcc(ITransformInstance instance, IDatumSectionCurve original) : base(instance, original)
        {
        }

        new public IDatumSectionCurve Master
        {
            get { return (IDatumSectionCurve)base.Master; }
        }

        new public IDatumSectionCurve Original
        {
            get { return (IDatumSectionCurve)base.Original; }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumSectionCurveOcc((ITransformInstance)instance, this);
        }

        //
        // Moniker.
        //

        public IMoniker<IDatumSectionCurve> Moniker
        {
            get { return GetMoniker<IDatumSectionCurve>(Context); }
        }

        public IMoniker<IDatumSectionCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumSectionCurve>(sourceContext);
        }

        // This piggybacks on DatumSectionCurveOcc's SectionCurveOcc-ness.
        new public IDatumSectionSketch Parent
        {
            get { return (IDatumSectionSketch)base.Parent; }
            // Unlike the master curve, whose parent setter ignores the value, an occurrence
            // forwards it to the base.
            set { base.Parent = value; }
        }

        new public int CompareFaceAndIndexToOther(IDatumSectionCurve other)
        {
            // Comparison is delegated to the master curve, so an occurrence compares by its
            // master's face and index.
            return Master.CompareFaceAndIndexToOther(other);
        }
    }
}
