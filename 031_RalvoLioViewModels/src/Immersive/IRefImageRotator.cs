namespace RalvoLio.ViewModels.Immersive
{
    /// <summary>
    /// Marks the dragger that turns a reference image by one of its handles: the reference image edit tool's
    /// RefImageRotator implements it. It declares no members; nothing reads it through this interface yet.
    /// </summary>
    public interface IRefImageRotator
    {
    }
}
