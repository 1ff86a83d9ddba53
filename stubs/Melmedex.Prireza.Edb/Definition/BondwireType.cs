// Stand-in for the electronics layout database library's BondwireType: the kinds of bondwire definitions.
namespace Melmedex.Prireza.Edb.Definition
{
    public enum BondwireType
    {
        Apd,
        JedecType4,
        JedecType5,
    }
}
