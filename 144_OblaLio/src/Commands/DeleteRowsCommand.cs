using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes a number of rows of a table from a row on (ITableGrid.DeleteRows).
    /// </summary>
    public class DeleteRowsCommand : ICommand
    {
        private readonly ITable table;
        private readonly int rowIndex;
        private readonly int nRows;
        private bool aborted;

        public static bool Execute(ITable table, int rowIndex, int nRows)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new DeleteRowsCommand(table, rowIndex, nRows));
        }

        public DeleteRowsCommand(ITable table, int rowIndex, int nRows)
        {
            this.table = table;
            this.rowIndex = rowIndex;
            this.nRows = nRows;
        }

        public string Name
        {
            get { return "Delete Rows"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            aborted = !(table.Grid.DeleteRows(rowIndex, nRows));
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
