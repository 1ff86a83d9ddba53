// Stand-in for the ODA DWG toolkit's OdGeEntity3d destructor, which 052's glue (DwgOdaSub Module1: emg, ens, ent)
// calls as gaf when it ends a plane, line segment or arc. The toolkit is not here and holds nothing for an entity.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static void gaf(OdGeEntity3d* self)
        {
        }
    }
}
