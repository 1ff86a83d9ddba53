namespace OblaLio.Api.V13
{
    /// <summary>
    /// One column of a table (ITable.Columns), held with the table it belongs to.
    /// </summary>
    public class TableColumn : RemoteObject
    {
        private readonly OblaLio.Annotations.ITable table;
        private readonly OblaLio.Annotations.TableColumn column;

        internal TableColumn(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableColumn column)
        {
            this.table = table;
            this.column = column;
        }
    }
}
