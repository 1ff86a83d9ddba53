namespace Melmedex.Common.Interop.AQWAObjects
{
    public enum KAQWACurrentType
    {
    }
}
