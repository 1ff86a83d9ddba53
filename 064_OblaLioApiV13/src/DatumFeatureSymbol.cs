namespace OblaLio.Api.V13
{
    /// <summary>
    /// A datum feature symbol of an annotation parent (IDatumFeatureSymbol.Master).
    /// </summary>
    public class DatumFeatureSymbol : DocObject
    {
        internal DatumFeatureSymbol(OblaLio.Annotations.IDatumFeatureSymbol subject)
            : base(subject)
        {
        }
    }
}
