// Stand-in for the ODA DWG toolkit's odrxFree, which 052's glue (DwgOdaSub Module1.eki, ekx) calls to give back a
// block of the toolkit's allocator. The toolkit is not here and allocates no block (odrxAlloc is never called), so
// there is nothing to free.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static void odrxFree(void* p)
        {
        }
    }
}
