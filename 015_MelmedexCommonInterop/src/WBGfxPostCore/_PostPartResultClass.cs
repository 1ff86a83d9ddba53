namespace Melmedex.Common.Interop.WBGfxPostCore
{
    public class _PostPartResultClass
    {
    }
}
