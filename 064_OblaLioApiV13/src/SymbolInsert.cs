namespace OblaLio.Api.V13
{
    /// <summary>
    /// A placed instance of a symbol (ISymbolInsert.Master).
    /// </summary>
    public class SymbolInsert : Instance
    {
        internal SymbolInsert(OblaLio.IBlockInstance subject)
            : base(subject)
        {
        }
    }
}
