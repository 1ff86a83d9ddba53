namespace Melmedex.Common.Interop.AQWAObjects
{
    public enum KAQWAAttachPtDef
    {
    }
}
