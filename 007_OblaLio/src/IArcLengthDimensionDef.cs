namespace OblaLio
{
    /// <summary>
    /// Definition side of IArcLengthDimension.
    /// </summary>
    public interface IArcLengthDimensionDef : IDimensionDef
    {
        new IArcLengthDimension GetEvaluation(IEvalContext context);
        IDerivedGeometry ItemA { get; set; }
        bool BitA { get; set; }
    }
}
