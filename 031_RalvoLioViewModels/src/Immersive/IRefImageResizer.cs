namespace RalvoLio.ViewModels.Immersive
{
    /// <summary>
    /// Marks the dragger that scales a reference image by one of its handles: the reference image edit tool's
    /// RefImageResizer implements it. It declares no members; nothing reads it through this interface yet.
    /// </summary>
    public interface IRefImageResizer
    {
    }
}
