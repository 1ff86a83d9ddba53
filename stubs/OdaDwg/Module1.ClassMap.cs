// Stand-in for the ODA DWG toolkit's oddbDwgClassMapDesc, which 052's glue (DwgOdaSub Module1: dxg, dxk... fej) calls
// for the class descriptor at a slot of the toolkit's class map. The toolkit is not here and registers no class, so
// every slot answers null.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static OdRxClass* oddbDwgClassMapDesc(int index)
        {
            return null;
        }
    }
}
