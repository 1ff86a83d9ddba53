namespace OblaLio
{
    /// <summary>
    /// Represents a blocking occurrence.
    /// </summary>
    public interface IBlockingOcc : IBlocking, IOccurrence<IBlocking>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlocking Original { get; }

        /// <inheritdoc />
        new IBlocking Master { get; }
    }
}
