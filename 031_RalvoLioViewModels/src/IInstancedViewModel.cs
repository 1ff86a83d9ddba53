/*
 * Exposes an integer instance id; the type argument must itself be a view model.
 */
namespace RalvoLio.ViewModels
{
    public interface IInstancedViewModel<T> : IBaseViewModel where T : IBaseViewModel
    {
        int InstanceId { get; }
    }
}
