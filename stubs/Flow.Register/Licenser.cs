// Stand-in for Flow.Register.Licenser (the Flow licensing client's registration, no registry serves it). No
// registration service stands behind it: launching the registration does nothing, and no licence is installed by it.
using Flow.Licensing.Interfaces;

namespace Flow.Register
{
    public class Licenser : ILicenser
    {
        public void LaunchRegistration()
        {
        }
    }
}
