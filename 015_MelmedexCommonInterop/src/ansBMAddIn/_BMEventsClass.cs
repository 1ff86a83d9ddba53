namespace Melmedex.Common.Interop.ansBMAddIn
{
    public class _BMEventsClass
    {
    }
}
