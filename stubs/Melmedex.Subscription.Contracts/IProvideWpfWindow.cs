// Stand-in for Melmedex.Subscription.Contracts.IProvideWpfWindow (subscription licensing client, no registry serves
// it): the window the WPF module (076) gives the client to show, with only the members the module implements.
namespace Melmedex.Subscription.Contracts
{
    public interface IProvideWpfWindow
    {
        void ShowWindow(string passThrough);
        nint GetWindowHandle();
        void Close();
    }
}
