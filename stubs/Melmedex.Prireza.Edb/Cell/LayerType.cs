// Stand-in for the electronics layout database library's LayerType: the kinds of layers the callers name.
namespace Melmedex.Prireza.Edb.Cell
{
    public enum LayerType
    {
        SignalLayer,
        DielectricLayer,
        UserLayer,
        InvalidLayer,
    }
}
