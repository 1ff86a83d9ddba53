namespace Melmedex.Common.Interop.AQWAObjects
{
    public class _AQWAProjectClass
    {
    }
}
