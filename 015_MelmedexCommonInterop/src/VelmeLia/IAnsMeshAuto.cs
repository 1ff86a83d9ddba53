namespace Melmedex.Common.Interop.VelmeLia
{
    public interface IAnsMeshAuto
    {
    }
}
