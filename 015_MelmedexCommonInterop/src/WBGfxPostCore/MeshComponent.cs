namespace Melmedex.Common.Interop.ModelConversion
{
    public enum MeshComponent
    {
    }
}
