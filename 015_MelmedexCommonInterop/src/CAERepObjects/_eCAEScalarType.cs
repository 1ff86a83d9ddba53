namespace Melmedex.Common.Interop.CAERepObjects
{
    public enum _eCAEScalarType
    {
    }
}
