// Stand-in for the ODA DWG toolkit's smart pointer assignment from an object (OdSmartPtr's internalQueryX), which
// 052's glue (DwgOdaSub Module1.dwb) calls as dxf after clearing the holder. The toolkit is not here and answers no
// query for a class, so the holder stays empty.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static void dxf(ar* self, long pObject)
        {
        }
    }
}
