namespace OblaLio.Api.V13
{
    /// <summary>
    /// A symbol definition of a document (ISymbol.Master).
    /// </summary>
    public class Symbol : DocObject
    {
        internal Symbol(OblaLio.IBlock subject)
            : base(subject)
        {
        }
    }
}
