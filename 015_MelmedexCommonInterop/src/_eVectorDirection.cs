namespace Melmedex.Common.Interop.ParaMeshDefines
{
    public enum _eVectorDirection
    {
    }
}
