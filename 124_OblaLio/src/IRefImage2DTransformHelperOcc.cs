namespace OblaLio
{
    /// <summary>
    /// An occurrence of a reference image transform handle.
    /// </summary>
    public interface IRefImage2DTransformHelperOcc : IRefImage2DTransformHelper, IOccurrence<IRefImage2DTransformHelper>
    {
        new IRefImage2DTransformHelper Original { get; }
        new IRefImage2DTransformHelper Master { get; }
    }
}
