namespace OblaLio
{
    /// <summary>
    /// Definition side of IAngularDimension.
    /// </summary>
    public interface IAngularDimensionDef : IDimensionDef
    {
        new IAngularDimension GetEvaluation(IEvalContext context);
        IDerivedGeometry ItemA { get; set; }
        IDerivedGeometry ItemB { get; set; }
        bool BitA { get; set; }
        bool BitB { get; set; }
    }
}
