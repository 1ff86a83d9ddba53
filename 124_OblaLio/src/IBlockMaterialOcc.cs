using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a BlockMaterial instance.
    /// </summary>
    public interface IBlockMaterialOcc : IBlockMaterial, IOccurrence<IBlockMaterial>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockMaterial Original { get; }

        /// <inheritdoc />
        IBlockMaterial Master { get; }
    }
}
