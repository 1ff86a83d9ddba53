/*
 * Holds the two lowercase name constants "cloud" and "active".
 */
namespace OblaLio.Updates
{
    static class CloudElementName
    {
        public const string Cloud = "cloud";
        public const string Active = "active";
    }
}
