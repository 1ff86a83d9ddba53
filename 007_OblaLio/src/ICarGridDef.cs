namespace OblaLio
{
    /// <summary>
    /// The definition of a <see cref="ICarGrid"/>.
    /// </summary>
    public interface ICarGridDef : IDefinition, IHasLayerDef, IHasMasterColorDef, IHasVisibilityDef
    {
        new ICarGrid GetEvaluation(IEvalContext context);

        new IPartDef Parent { get; }

        Geometry.IFrame Frame { get; set; }
    }
}
