// Stand-in for the electronics layout database library's LayerTypeSet: which layers of a collection are asked for.
namespace Melmedex.Prireza.Edb.Cell
{
    public enum LayerTypeSet
    {
        SignalLayerSet,
        DielectricLayerSet,
        StackupLayerSet,
        NonStackupLayerSet,
        BoardLayerSet,
        AllLayerSet,
    }
}
