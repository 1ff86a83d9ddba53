using System.Threading.Tasks;

namespace Melmedex.Subscription.Wpf.Module.Interfaces
{
    /// <summary>
    /// A panel's view model that MainViewModel refreshes from the subscription service.
    /// </summary>
    public interface IUpdateViewModel
    {
        Task Update();
    }
}
