// Stand-in for the ODA DWG toolkit's OdRxObject destructor, which 052's glue (DwgOdaSub Module1: ecg, ekg, ekh, ekn,
// eov... and the dumpers' destructors) calls as gah on every reference-counted object it ends. The toolkit is not
// here and holds nothing for an object, so there is nothing to release.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static void gah(OdRxObject* self)
        {
        }
    }
}
