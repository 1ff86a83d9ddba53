/*
 * Exposes two read-only static strings through a lazily created DsmInfoStatic: Locale, read from
 * the user settings' DsmLocale value, and UserId, read from the license's RSActivationCode.
 */
using OblaLio.UserInterface;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    public class DsmInfo
    {
        static DsmInfoStatic factory;

        static DsmInfoStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<DsmInfoStatic>()); }
        }

        public static string Locale
        {
            get { return Static.Locale; }
        }

        public static string UserId
        {
            get { return Static.UserId; }
        }
    }

    class DsmInfoStatic : RemoteStatic
    {
        public string Locale
        {
            get { return UserSettings.Default.DsmLocale; }
        }

        public string UserId
        {
            get { return OblaLio.License.Instance.RSActivationCode; }
        }
    }
}
