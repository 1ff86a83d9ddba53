using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inserts a number of rows into a table before or after a row (ITableGrid.InsertRows).
    /// </summary>
    public class InsertRowsCommand : ICommand
    {
        private readonly ITable table;
        private readonly int rowIndex;
        private readonly int nRows;
        private readonly bool before;
        private bool aborted;

        public static bool Execute(ITable table, int rowIndex, int nRows, bool before)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new InsertRowsCommand(table, rowIndex, nRows, before));
        }

        public InsertRowsCommand(ITable table, int rowIndex, int nRows, bool before)
        {
            this.table = table;
            this.rowIndex = rowIndex;
            this.nRows = nRows;
            this.before = before;
        }

        public string Name
        {
            get { return "Insert Rows"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            aborted = !(table.Grid.InsertRows(rowIndex, nRows, before));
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
