namespace Melmedex.Common.Interop.ModelConversion
{
    public enum MeshComponentType
    {
    }
}
