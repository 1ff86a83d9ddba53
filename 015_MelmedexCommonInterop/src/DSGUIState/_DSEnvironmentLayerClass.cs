namespace Melmedex.Common.Interop.DSGUIState
{
    public class _DSEnvironmentLayerClass
    {
    }
}
