namespace Melmedex.Common.Interop.FEControllerObjects
{
    public interface IFEStiffnessBehavior
    {
    }
}
