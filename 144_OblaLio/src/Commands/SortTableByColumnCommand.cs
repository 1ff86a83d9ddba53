using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sorts the rows of a bill of materials table by one of its columns: the bill of materials the
    /// table shows is sorted by the column at that index and rebuilt, and the table is filled again
    /// from it. A table that shows no bill of materials, or a column index it does not have, fails
    /// the command.
    /// </summary>
    public sealed class SortTableByColumnCommand : ICommand
    {
        private readonly ITable table;
        private readonly int column;

        public static bool Execute(ITable table, int column)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new SortTableByColumnCommand(table, column));
        }

        public SortTableByColumnCommand(ITable table, int column)
        {
            this.table = table;
            this.column = column;
        }

        public string Name
        {
            get { return "Sort Table"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IBillOfMaterials bom = table.DataSource as IBillOfMaterials;
            if (bom == null || column < 0 || column >= bom.Columns.Count || !bom.SortByColumn(bom.Columns[column]))
                throw CommandException.Create(Name);
            table.UpdateFromDataSource();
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
    }
}
