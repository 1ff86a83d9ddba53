using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges the cells of a table from a column and row over a number of columns and rows into one cell (ITableGrid.MergeCells); the command fails where the cells cannot be merged.
    /// </summary>
    public class MergeCellsCommand : ICommand
    {
        private readonly ITable table;
        private readonly int colIndex;
        private readonly int rowIndex;
        private readonly int colSpan;
        private readonly int rowSpan;
        private bool aborted;

        public static bool Execute(ITable table, int colIndex, int rowIndex, int colSpan, int rowSpan)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new MergeCellsCommand(table, colIndex, rowIndex, colSpan, rowSpan));
        }

        public MergeCellsCommand(ITable table, int colIndex, int rowIndex, int colSpan, int rowSpan)
        {
            this.table = table;
            this.colIndex = colIndex;
            this.rowIndex = rowIndex;
            this.colSpan = colSpan;
            this.rowSpan = rowSpan;
        }

        public string Name
        {
            get { return "Merge Cells"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            aborted = !(table.Grid.CanBeMerged(colIndex, rowIndex, colSpan, rowSpan) && table.Grid.MergeCells(colIndex, rowIndex, colSpan, rowSpan));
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
