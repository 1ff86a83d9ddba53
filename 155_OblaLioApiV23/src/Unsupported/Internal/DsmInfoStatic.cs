/*
 * Supplies the values behind DsmInfo: Locale comes from UserSettings.Default.DsmLocale, and UserId
 * comes from the license instance's RSActivationCode.
 */
using OblaLio.Api.V23;


namespace OblaLio.Api.V23.Unsupported.Internal
{
    internal class DsmInfoStatic : RemoteStatic
    {
        public string Locale
        {
            get { return UserSettings.Default.DsmLocale ; }
        }


        public string UserId
        {
            get { return OblaLio.License.Instance.RSActivationCode; }
        }
    }
}
