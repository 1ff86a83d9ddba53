namespace OblaLio
{
    /// <summary>
    /// Definition side of IBaseOrdinateDimension.
    /// </summary>
    public interface IBaseOrdinateDimensionDef : IOrdinateDimensionDef
    {
        IDerivedGeometry ItemA { get; set; }
        AlignmentDirection AlignmentDirection { get; set; }
        bool HasValidAlignmentDirection { get; }
    }
}
