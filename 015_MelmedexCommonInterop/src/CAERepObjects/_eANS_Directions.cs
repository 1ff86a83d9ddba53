namespace Melmedex.Common.Interop.CAERepObjects
{
    public enum _eANS_Directions
    {
    }
}
