namespace OblaLio
{
    /// <summary>
    /// Occurrence <see cref="IBlockVertex"/> that has been moved through an Assembly Parent.
    /// </summary>
    public interface IBlockVertexOcc : IBlockVertex, IOccurrence<IBlockVertex>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockVertex Original { get; }

        /// <inheritdoc />
        IBlockVertex Master { get; }
    }
}
