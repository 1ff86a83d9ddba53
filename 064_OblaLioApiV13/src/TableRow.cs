namespace OblaLio.Api.V13
{
    /// <summary>
    /// One row of a table (ITable.Rows), held with the table it belongs to.
    /// </summary>
    public class TableRow : RemoteObject
    {
        private readonly OblaLio.Annotations.ITable table;
        private readonly OblaLio.Annotations.TableRow row;

        internal TableRow(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableRow row)
        {
            this.table = table;
            this.row = row;
        }
    }
}
