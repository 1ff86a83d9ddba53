namespace Melmedex.Common.Interop.ValteFen
{
    public class _EDPluginClass
    {
    }
}
