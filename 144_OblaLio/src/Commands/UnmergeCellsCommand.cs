using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits the merged cells of a table in the given columns and rows back into single cells (ITableGrid.UnmergeCells).
    /// </summary>
    public class UnmergeCellsCommand : ICommand
    {
        private readonly ITable table;
        private readonly int colIndex;
        private readonly int rowIndex;
        private readonly int nColumns;
        private readonly int nRows;
        private bool aborted;

        public static bool Execute(ITable table, int colIndex, int rowIndex, int nColumns, int nRows)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new UnmergeCellsCommand(table, colIndex, rowIndex, nColumns, nRows));
        }

        public UnmergeCellsCommand(ITable table, int colIndex, int rowIndex, int nColumns, int nRows)
        {
            this.table = table;
            this.colIndex = colIndex;
            this.rowIndex = rowIndex;
            this.nColumns = nColumns;
            this.nRows = nRows;
        }

        public string Name
        {
            get { return "Unmerge Cells"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            aborted = !(table.Grid.CanBeUnmerged(colIndex, rowIndex, nColumns, nRows) && table.Grid.UnmergeCells(colIndex, rowIndex, nColumns, nRows));
            if (!aborted)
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
