namespace Melmedex.Common.Interop.DSWBApplet
{
    public class _DSAppCommandsClass
    {
    }
}
