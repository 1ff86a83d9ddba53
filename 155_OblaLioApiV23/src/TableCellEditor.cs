using OblaLio.Annotations;
using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Text editor for a table cell. Every change is wrapped in the table's backup and layout
    /// refresh.
    /// </summary>
    internal class TableCellEditor : TextEditor
    {
        private readonly OblaLio.Annotations.ITable table;

        public TableCellEditor(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableCell cell)
          : base(cell.Text)
        {
            this.table = table;
        }

        protected override void Apply(Task task)
        {
            TableCellEditor.Apply(this.table, task);
        }

        /// <summary>
        /// Backup comes before the task so the prior state is captured. Layout is refreshed
        /// afterwards; it is skipped if the task throws.
        /// </summary>
        public static void Apply(OblaLio.Annotations.ITable table, Task task)
        {
            ((IAnnotation)table).Backup();
            task.Invoke();
            ((IAnnotation)table).UpdateAnnotationLayout();
        }

        public static void Edit(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableCell cell, Action<IText> action)
        {
            TableCellEditor.Apply(table, (Task)(() => action((IText)cell.Text)));
        }
    }
}
