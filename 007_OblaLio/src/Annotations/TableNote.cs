/*
 * Presents the active cell of a table as the table's single implicit note. The text and the frame
 * are read from the cell at ActiveColumn and ActiveRow each time they are accessed, so the note
 * follows the active cell. With no active cell, the text is null and the frame is the world frame.
 * The text is also null when the grid holds no cell at that position. The note has no tab-order
 * neighbours, ignores frame assignments, and is found again through a TableNoteMoniker.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    class TableNote : ImplicitChildNote<ITableNote, ITable>, ITableNote, IHasImplicitEvalIndex<int>
    {
        public TableNote(ITable parent) : base(parent) { }


        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new TableNoteMoniker<TEvaluation>(this);
        }

        protected ITableNote ITableNote
        {
            get { return this; }
        }

        public new ITable Parent
        {
            get { return base.Parent; }
        }

        public bool Modified { get; set; }

        /// <summary>
        /// Always 0; the moniker returns the table's Note without using the index.
        /// </summary>
        public int ImplicitEvalIndex { get { return 0; } }

        public override IText NoteText
        {
            get
            {
                ITable table = this.Parent;
                // A negative column or row means there is no active cell.
                if (table.ActiveColumn < 0 || table.ActiveRow < 0) return null;

                ITableGrid grid = table.Grid;
                TableCell cell;
                if (!grid.TryGetTableCell(table.ActiveColumn, table.ActiveRow, out cell)) return null;

                return cell.Text;
            }
            set
            {
                ITable table = this.Parent;
                if (table.ActiveColumn < 0 || table.ActiveRow < 0) return;

                ITableGrid grid = table.Grid;
                TableCell cell;
                if (!grid.TryGetTableCell(table.ActiveColumn, table.ActiveRow, out cell)) return;
                // The given text is merged into the active cell's text.
                ((Text)cell.Text).MergeText(value, true);
            }
        }

        public override INote PreviousNoteInTabOrder
        {
            get { return null; }
        }

        public override INote NextNoteInTabOrder
        {
            get { return null; }
        }

        public override void SetFrame(IFrame frame, double? selectionEps)
        {
            //do nothing
        }

        public override IFrame Frame
        {
            get
            {
                ITable table = this.Parent;
                if (table.ActiveColumn < 0 || table.ActiveRow < 0) return OblaLio.Geometry.Frame.World;

                ITableGrid grid = table.Grid;
                Point3D origin = grid.CellOrigin(table.ActiveColumn, table.ActiveRow);
                // Wraps the translation from the grid origin to the active cell's origin between
                // the table's TransformFromModel and TransformToModel. The frame is built relative
                // to the table's own frame, which places the note at the cell.
                Matrix trans = (this.Parent as IAnnotation).TransformFromModel * Matrix.CreateTranslation(new Vector(grid.Origin, origin)) * (this.Parent as IAnnotation).TransformToModel;
                return new Frame((this.Parent as IAnnotation).Frame, trans);
            }
            set
            {
                // SetFrame does nothing, so assigning Frame has no effect.
                this.SetFrame(value, null);
            }
        }

        public override bool CanBeRotated => ((IAnnotation)Parent).CanBeRotated;

        public void Update()
        {
            // Lays out the active cell's text again, and does nothing when there is no active
            // cell.
            if (NoteText == null) return;
            NoteText.UpdateLayout();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws InvalidCastException.
            return new TableNoteOcc((ITransformInstance)instance, this);
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return this.ImplicitEvalIndex; }
        }
    }
}
