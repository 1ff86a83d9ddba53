namespace Melmedex.Common.Interop.WBGfxUtility
{
    public interface IGizmoControl
    {
    }
}
