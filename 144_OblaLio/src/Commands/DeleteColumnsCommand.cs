using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes a number of columns of a table from a column on (ITableGrid.DeleteColumns).
    /// </summary>
    public class DeleteColumnsCommand : ICommand
    {
        private readonly ITable table;
        private readonly int colIndex;
        private readonly int nColumns;
        private bool aborted;

        public static bool Execute(ITable table, int colIndex, int nColumns)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new DeleteColumnsCommand(table, colIndex, nColumns));
        }

        public DeleteColumnsCommand(ITable table, int colIndex, int nColumns)
        {
            this.table = table;
            this.colIndex = colIndex;
            this.nColumns = nColumns;
        }

        public string Name
        {
            get { return "Delete Columns"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            aborted = !(table.Grid.DeleteColumns(colIndex, nColumns));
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
