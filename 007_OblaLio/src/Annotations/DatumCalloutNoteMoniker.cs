/*
 * Identifies a note of a datum callout by a parent callout moniker and a Pair<int, bool> key;
 * resolving it asks the parent IDatumCallout for GetNote with that key.
 */
namespace OblaLio.Annotations
{
    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Serialization;
    using System;

    [Serializable]
    internal class DatumCalloutNoteMoniker<TEvaluation> : ImplicitEvalMonikerBase<IDatumCallout, Pair<int, bool>, TEvaluation> where TEvaluation : class, IEvaluation
    {
        private IMoniker<IDatumCallout> datumCalloutMoniker;
        private Pair<int, bool> index;

        public DatumCalloutNoteMoniker()
        {
        }

        public DatumCalloutNoteMoniker(DatumCalloutNote note) :
            base(note)
        {
        }

        public DatumCalloutNoteMoniker(IMoniker<IDatumCallout> parentMoniker, Pair<int, bool> index) :
            base(parentMoniker, index)
        {
            this.datumCalloutMoniker = parentMoniker;
            this.index = index;
        }

        /// <summary>
        /// Delegates to the parent callout's GetNote.
        /// </summary>
        protected override IEvaluation GetObjectFromParent(IDatumCallout parent, Pair<int, bool> index)
        {
            return parent.GetNote(index);
        }

        /// <summary>
        /// Resolvable directly whenever the parent moniker resolves, with no check on the note key.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same parent and key and changes only the evaluation type.
            return new DatumCalloutNoteMoniker<TOtherEvaluation>(ParentMoniker, Index);
        }
    }
}
