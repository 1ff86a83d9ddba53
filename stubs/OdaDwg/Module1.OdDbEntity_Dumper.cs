// Stand-in for the ODA DWG toolkit's pieces that 052's glue reaches from OdDbEntity_Dumper, the entity dumper of its
// protocol extension samples: btc, its class descriptor (OdDbEntity_Dumper::desc, elx/ely), and fds, OdRxObject::queryX
// (elz). The toolkit is not here and registers no class: the descriptor is null and no protocol is answered.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static OdRxClass* btc;

        internal static OdRxObject* fds(OdDbEntity_Dumper* self, OdRxClass* protocolClass)
        {
            return null;
        }
    }
}
