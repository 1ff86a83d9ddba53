namespace RalvoLio.ViewModels.Immersive
{
    /// <summary>
    /// Marks the dragger that moves a reference image by one of its handles: the reference image edit tool's
    /// RefImageDragger implements it. It declares no members; nothing reads it through this interface yet.
    /// </summary>
    public interface IRefImageDragger
    {
    }
}
