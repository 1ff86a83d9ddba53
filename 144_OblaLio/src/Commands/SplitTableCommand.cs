using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits a table in two at a row: the table keeps the rows above the row, and a copy of it
    /// beside it (to its right, one row height apart) takes the row and those below.
    /// </summary>
    public class SplitTableCommand : ICommand
    {
        private readonly ITable table;
        private readonly int startRow;

        public SplitTableCommand(ITable table, int startRow)
        {
            Argument.IsNotNull("table", table);
            this.table = table;
            this.startRow = startRow;
        }

        /// <summary>The table made of the lower rows, once the command has run (null when the row does not split the table).</summary>
        public ITable NewTable { get; private set; }

        public string Name
        {
            get { return "Split Table"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (table.IsDeleted)
                return;
            ITableGrid grid = table.Grid;
            int rowCount = grid.Rows.Count;
            if (startRow <= 0 || startRow >= rowCount)
                return;

            double gap = grid.CellHeight(0, startRow);
            Vector offset = table.Frame.DirX.UnitVector * (grid.Width + gap);

            ITable newTable = Table.CreateCopy(table, table.Parent, (IEvaluatedAnnotationFrame)table.EvaluatedFrame.Clone());
            newTable.SetFrame(new Frame(table.Frame, Matrix.CreateTranslation(offset)));
            newTable.Grid.DeleteRows(0, startRow);
            grid.DeleteRows(startRow, rowCount - startRow);
            NewTable = newTable;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public static void Execute(ITable table, int startRow)
        {
            if (table == null)
                return;
            Session.Current.ExecuteCommand(new SplitTableCommand(table, startRow));
        }
    }
}
