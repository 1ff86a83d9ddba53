/*
 * Holds lowercase name constants for connect, active and the server-near-me setting.
 */
namespace OblaLio.Updates
{
    static class ConnectElementName
    {
        public const string Connect = "connect";
        public const string Active = "active";
        public const string ServerNearMe = "servernearme";
    }
}
