// Stand-in for the electronics layout database library's LayerCollectionMode: how the stackup layers of a collection
// lie: one above the other, overlapping, or in several zones.
namespace Melmedex.Prireza.Edb.Cell
{
    public enum LayerCollectionMode
    {
        Laminate,
        Overlapping,
        MultiZone,
    }
}
