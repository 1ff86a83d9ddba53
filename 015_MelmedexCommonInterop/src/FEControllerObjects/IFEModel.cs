namespace Melmedex.Common.Interop.FEControllerObjects
{
    public interface IFEModel
    {
    }
}
