using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the width of a table column (column 0 or more) or the height of a row (row 0 or
    /// more), kept within the sizes the grid allows; with applyToAll every column (row) takes it.
    /// A row grows downward (its top stays); a column dragged by its left edge grows leftward
    /// (the table's right edge stays), else rightward.
    /// </summary>
    public class CellSizeCommand : ICommand
    {
        private readonly ITable table;
        private readonly int column;
        private readonly int row;
        private readonly double size;
        private readonly bool applyToAll;
        private readonly bool fromLeft;
        private bool aborted;

        public static bool Execute(ITable table, int column, int row, double size, bool applyToAll, bool fromLeft = false)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new CellSizeCommand(table, column, row, size, applyToAll, fromLeft));
        }

        public CellSizeCommand(ITable table, int column, int row, double size, bool applyToAll, bool fromLeft)
        {
            this.table = table;
            this.column = column;
            this.row = row;
            this.size = size;
            this.applyToAll = applyToAll;
            this.fromLeft = fromLeft;
        }

        public string Name
        {
            get { return column >= 0 ? "Change Column Width" : "Change Row Height"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ITableGrid grid = table.Grid;
            bool isColumn = column >= 0 && column < grid.Columns.Count;
            bool isRow = !isColumn && row >= 0 && row < grid.Rows.Count;
            aborted = (!isColumn && !isRow) || !Accuracy.LengthIsPositive(size);
            if (aborted)
                return;

            double oldWidth = grid.Width;
            double oldHeight = grid.Height;
            Point3D origin = grid.Origin;
            if (isColumn)
            {
                IEnumerable<int> columns = applyToAll ? Enumerable.Range(0, grid.Columns.Count) : new[] { column };
                foreach (int i in columns)
                    grid.Columns[i].Width = System.Math.Max(System.Math.Min(size, grid.MaxColumnWidth(i)), grid.MinColumnWidth(i));
            }
            else
            {
                IEnumerable<int> rows = applyToAll ? Enumerable.Range(0, grid.Rows.Count) : new[] { row };
                foreach (int i in rows)
                {
                    double rowHeight = System.Math.Max(size, grid.MinRowHeight(i));
                    grid.Rows[i].AssignedHeight = rowHeight;
                    grid.Rows[i].Height = rowHeight;
                }
            }
            grid.UpdateLayout();

            double dx = isColumn && fromLeft ? oldWidth - grid.Width : 0;
            double dy = isRow ? oldHeight - grid.Height : 0;
            if (dx != 0 || dy != 0)
                grid.Origin = new Point3D(origin.X + dx, origin.Y + dy, origin.Z);
            table.UpdateAnnotationLayout();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return aborted; }
        }
    }
}
