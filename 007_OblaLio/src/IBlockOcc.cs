namespace OblaLio
{
    using OblaLio.Sketch;

    /// <summary>
    /// An occurrence of a block in a component: the block's members, answered by its original
    /// through the occurrence's transform.
    /// </summary>
    public interface IBlockOcc : IBlock, IOccurrence<IBlock>, ITransformOcc, IEvalSpaceOcc, ISketchCurveContainerOcc
    {
    }
}
