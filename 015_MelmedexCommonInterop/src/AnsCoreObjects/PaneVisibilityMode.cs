namespace Melmedex.Common.Interop.AnsCoreObjects
{
    public enum PaneVisibilityMode
    {
    }
}
