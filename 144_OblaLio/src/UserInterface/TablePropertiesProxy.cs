using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The properties of the selected cells of one or more tables as the properties panel shows
    /// them: the width of the selected columns and the height of the selected rows. The cell range
    /// is the table tool's selection, or the active cell when nothing is selected. A value that
    /// differs between the columns or rows is shown empty.
    /// </summary>
    public class TablePropertiesProxy : DynamicPropertyList
    {
        /// <summary>
        /// Gives the selected cell range (first and last column and row); false when there is none.
        /// </summary>
        public delegate bool CellRangeGetter(out int firstColumn, out int firstRow, out int lastColumn, out int lastRow);

        readonly ITable[] tables;
        readonly bool fromTool;
        readonly CellRangeGetter getSelection;

        static string Category { get { return "Table"; } }

        public TablePropertiesProxy(ITable[] tables, bool fromTool, CellRangeGetter getSelection)
        {
            this.tables = tables.Where(t => t != null).ToArray();
            this.fromTool = fromTool;
            this.getSelection = getSelection;

            Add("Column width", "ColumnWidth", "Change Table Column Width",
                t => SelectedColumns(t).Select(c => (object)c.Width),
                (t, v) => { foreach (TableColumn column in SelectedColumns(t)) column.Width = Convert.ToDouble(v); });
            Add("Row height", "RowHeight", "Change Table Row Height",
                t => SelectedRows(t).Select(r => (object)r.Height),
                (t, v) => { foreach (TableRow row in SelectedRows(t)) row.AssignedHeight = Convert.ToDouble(v); });
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "TableTool" : "Table"; }
        }

        /// <summary>
        /// The selected range, clamped to the table; the active cell when there is no selection.
        /// </summary>
        void GetRange(ITable table, out int firstColumn, out int firstRow, out int lastColumn, out int lastRow)
        {
            if (getSelection == null || !getSelection(out firstColumn, out firstRow, out lastColumn, out lastRow))
            {
                firstColumn = lastColumn = table.ActiveColumn;
                firstRow = lastRow = table.ActiveRow;
            }
            firstColumn = Math.Max(0, Math.Min(firstColumn, lastColumn));
            lastColumn = Math.Min(table.Grid.Columns.Count - 1, Math.Max(firstColumn, lastColumn));
            firstRow = Math.Max(0, Math.Min(firstRow, lastRow));
            lastRow = Math.Min(table.Grid.Rows.Count - 1, Math.Max(firstRow, lastRow));
        }

        IEnumerable<TableColumn> SelectedColumns(ITable table)
        {
            int firstColumn, firstRow, lastColumn, lastRow;
            GetRange(table, out firstColumn, out firstRow, out lastColumn, out lastRow);
            for (int i = firstColumn; i <= lastColumn; i++)
                yield return table.Grid.Columns[i];
        }

        IEnumerable<TableRow> SelectedRows(ITable table)
        {
            int firstColumn, firstRow, lastColumn, lastRow;
            GetRange(table, out firstColumn, out firstRow, out lastColumn, out lastRow);
            for (int i = firstRow; i <= lastRow; i++)
                yield return table.Grid.Rows[i];
        }

        void Add(string name, string journalName, string undoTag, Func<ITable, IEnumerable<object>> get, Action<ITable, object> set)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = typeof(double).AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = () =>
                {
                    var values = tables.SelectMany(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (ITable table in tables)
                    {
                        set(table, value);
                        table.Grid.UpdateLayout();
                    }
                }
            });
        }
    }
}
