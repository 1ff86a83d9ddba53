namespace OblaLio.Api.V23
{
    /// <summary>
    /// A datum line occurrence in a part.
    /// </summary>
    public interface IDatumLine : OblaLio.Api.V23.Geometry.IHasCurveShape<OblaLio.Api.V23.Geometry.Line>, OblaLio.Api.V23.Geometry.IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IHasVisibility
    {
        Moniker<IDatumLine> Moniker { get; }
        DatumLine Master { get; }
        IPart Parent { get; }
    }
}
