using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inserts a number of columns into a table before or after a column (ITableGrid.InsertColumns).
    /// </summary>
    public class InsertColumnsCommand : ICommand
    {
        private readonly ITable table;
        private readonly int colIndex;
        private readonly int nColumns;
        private readonly bool before;
        private bool aborted;

        public static bool Execute(ITable table, int colIndex, int nColumns, bool before)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new InsertColumnsCommand(table, colIndex, nColumns, before));
        }

        public InsertColumnsCommand(ITable table, int colIndex, int nColumns, bool before)
        {
            this.table = table;
            this.colIndex = colIndex;
            this.nColumns = nColumns;
            this.before = before;
        }

        public string Name
        {
            get { return "Insert Columns"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            aborted = !(table.Grid.InsertColumns(colIndex, nColumns, before));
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
