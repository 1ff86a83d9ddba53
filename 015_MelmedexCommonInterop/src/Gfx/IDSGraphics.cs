namespace Melmedex.Common.Interop.Gfx
{
    public interface IDSGraphics
    {
    }
}
