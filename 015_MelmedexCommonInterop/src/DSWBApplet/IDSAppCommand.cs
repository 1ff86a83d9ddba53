namespace Melmedex.Common.Interop.DSWBApplet
{
    public interface IDSAppCommand
    {
    }
}
