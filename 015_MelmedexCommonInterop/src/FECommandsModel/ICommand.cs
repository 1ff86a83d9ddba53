namespace Melmedex.Common.Interop.FECommandsModel
{
    public interface ICommand
    {
    }
}
