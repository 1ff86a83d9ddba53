namespace OblaLio
{
    /// <summary>
    /// The stored definition of a fillet weld.
    /// </summary>
    public interface IFilletWeldDef : IWeldObjectDef
    {
    }
}
