namespace OblaLio.Api.V13
{
    /// <summary>
    /// One cell of a table (ITable.GetCell), held with the table it belongs to.
    /// </summary>
    public class TableCell : RemoteObject
    {
        private readonly OblaLio.Annotations.ITable table;
        private readonly OblaLio.Annotations.TableCell cell;

        internal TableCell(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableCell cell)
        {
            this.table = table;
            this.cell = cell;
        }
    }
}
