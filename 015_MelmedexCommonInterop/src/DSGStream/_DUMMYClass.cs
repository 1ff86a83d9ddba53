namespace Melmedex.Common.Interop.DSGStream
{
    public class _DUMMYClass
    {
    }
}
