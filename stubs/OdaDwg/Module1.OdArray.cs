// Stand-in for the ODA DWG toolkit's OdArray buffer release, which 052's glue (DwgOdaSub Module1: dwd, edr, fbs, fbt,
// fbu, fbw) calls as dwe, eep, fby, fcb, fca and fbz with the start of an array's shared buffer (16 bytes before its
// elements). The toolkit is not here and makes no array buffer, so there is nothing to release.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static void dwe(long buffer)
        {
        }

        internal static void eep(long buffer)
        {
        }

        internal static void fby(long buffer)
        {
        }

        internal static void fbz(long buffer)
        {
        }

        internal static void fca(long buffer)
        {
        }

        internal static void fcb(long buffer)
        {
        }
    }
}
