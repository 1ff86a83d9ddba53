/*
 * Presents a datum callout as it appears under a transformed instance. Its setters write straight
 * to the master callout, so setting IsTargetHidden, TextPosition, NumberOfCallouts, Layout or
 * TextHeight here changes the master and any other occurrence that reads from it. Notes, variable
 * text fields, circles and lines come back from the master with no transform applied. Monikers are
 * built from this occurrence itself, against its own Context or a caller's evaluation context.
 */
namespace OblaLio.Annotations
{
    using System.Collections.Generic;

    using OblaLio.Collections;
    using OblaLio.Geometry;

    public class DatumCalloutOcc : AnnotationOcc, IDatumCalloutOcc
    {
        public bool IsTargetHidden
        {
            get { return Master.IsTargetHidden; }
            set { Master.IsTargetHidden = value; }
        }

        public DatumCalloutTextPosition TextPosition
        {
            get { return Master.TextPosition; }
            set { Master.TextPosition = value; }
        }

        /// <summary>
        /// Passes the request to the master; no occurrence wrapping or transform is added here.
        /// </summary>
        public IDatumCalloutNote GetNote(int index, bool isUpper)
        {
            return Master.GetNote(index, isUpper);
        }

        public IDatumCalloutNote GetNote(Pair<int, bool> index)
        {
            return Master.GetNote(index);
        }

        /// <summary>
        /// Both field dictionaries are the master's values as returned, not built per occurrence.
        /// </summary>
        public IDictionary<int, IDatumCalloutNoteData> VersionedVariableTextFields
        {
            get { return Master.VersionedVariableTextFields; }
        }

        public IDictionary<int, IDatumCalloutNoteData> UnVersionedVariableTextFields
        {
            get { return Master.UnVersionedVariableTextFields; }
        }

        public DatumCalloutOcc(ITransformInstance instance, IDatumCallout original)
            : base(instance, original)
        {
        }

        public new IDatumCallout Original
        {
            get { return (IDatumCallout)base.Original; }
        }

        public new IDatumCallout Master
        {
            get { return (IDatumCallout)base.Master; }
        }

        /// <summary>
        /// Circles and lines come back in the master's frame, unlike the per-note circle in
        /// DatumCalloutNoteOcc.
        /// </summary>
        public bool TryGetCircles(out IList<ICircle> circles)
        {
            return Master.TryGetCircles(out circles);
        }
        public bool TryGetLines(out IList<LineSegment> lines)
        {
            return Master.TryGetLines(out lines);
        }

        public int NumberOfCallouts
        {
            get { return Master.NumberOfCallouts; }
            set { Master.NumberOfCallouts = value; }
        }

        public RectangleSide Layout
        {
            get { return Master.Layout; }
            set { Master.Layout = value; }
        }

        public double TextHeight
        {
            get { return Master.TextHeight; }
            set { Master.TextHeight = value; }
        }

        /// <summary>
        /// The public and explicit interface Moniker give the same result, both resolved against
        /// Context.
        /// </summary>
        public IMoniker<IDatumCallout> Moniker
        {
            get { return this.GetMoniker<IDatumCallout>(Context); }
        }

        IMoniker<IDatumCallout> IDatumCallout.Moniker
        {
            get { return this.GetMoniker<IDatumCallout>(Context); }
        }

        /// <summary>
        /// Builds the moniker for this occurrence relative to the given source context rather than
        /// Context.
        /// </summary>
        IMoniker<IDatumCallout> IDatumCallout.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumCallout>(sourceContext);
        }

        public IMoniker<IDatumCallout> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumCallout>(sourceContext);
        }

        /// <summary>
        /// Occurrences expose no definition through the interface; callers always get null.
        /// </summary>
        IDatumCalloutDef IDatumCallout.Definition
        {
            get { return null; }
        }

        /// <summary>
        /// Throws InvalidCastException when the instance is not an ITransformInstance; the new
        /// occurrence takes this one as its original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumCalloutOcc((ITransformInstance)instance, this);
        }
    }
}
