/*
 * Identifies a table's note through the moniker of its parent table. It is resolvable wherever the
 * parent is, keeps the parent moniker and index when retyped, and resolves to the table's Note
 * without using the index.
 */
namespace OblaLio.Annotations
{
    [System.Serializable]
    internal class TableNoteMoniker<TEvaluation> : ImplicitEvalMonikerBase<ITable, int, TEvaluation>
    where TEvaluation : class, IEvaluation
    {
        public TableNoteMoniker() { }

        public TableNoteMoniker(TableNote note) : base(note) { }

        public TableNoteMoniker(IMoniker<ITable> parentMoniker, int index) : base(parentMoniker, index) { }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new TableNoteMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
        }

        protected override IEvaluation GetObjectFromParent(ITable parent, int index) 
        {
            return parent.Note;
        }

    }
}
