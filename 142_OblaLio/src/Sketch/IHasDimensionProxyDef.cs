namespace OblaLio.Sketch
{
    /// <summary>
    /// A definition that carries a sketch dimension proxy; a dimension proxy's presentation is
    /// looked up among them by persistent id.
    /// </summary>
    public interface IHasDimensionProxyDef : IDefinitionWithUpdate
    {
    }
}
