// Stand-in for the electronics layout database library's ComponentType: the kinds of components the callers name.
namespace Melmedex.Prireza.Edb.Definition
{
    public enum ComponentType
    {
        Other,
        Resistor,
        Inductor,
        Capacitor,
        IC,
        IO,
    }
}
