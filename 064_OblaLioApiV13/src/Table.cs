namespace OblaLio.Api.V13
{
    /// <summary>
    /// A table annotation (ITable.Master).
    /// </summary>
    public class Table : DocObject
    {
        internal Table(OblaLio.Annotations.ITable subject)
            : base(subject)
        {
        }
    }
}
