namespace Melmedex.Common.Interop.FECommandsModel
{
    public interface IImplementationWrapper
    {
    }
}
