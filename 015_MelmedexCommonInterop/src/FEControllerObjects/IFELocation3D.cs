namespace Melmedex.Common.Interop.FEControllerObjects
{
    public interface IFELocation3D
    {
    }
}
