// Stand-in for Flow.Licensing.Interfaces.ILicenser (the Flow licensing client's interface, no registry serves it): the
// registration the start launches when no Flow licence is installed.
namespace Flow.Licensing.Interfaces
{
    public interface ILicenser
    {
        void LaunchRegistration();
    }
}
