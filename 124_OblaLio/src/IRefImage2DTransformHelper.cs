namespace OblaLio
{
    /// <summary>
    /// A handle of a reference image in a 2D window that moves, scales or rotates the image.
    /// </summary>
    public interface IRefImage2DTransformHelper : IEvaluation
    {
        IMoniker<IRefImage2DTransformHelper> GetTargetMoniker(IEvalContext sourceContext);

        new IRefImage Parent { get; }
        RefImage2DTransformType Type { get; }
    }
}
