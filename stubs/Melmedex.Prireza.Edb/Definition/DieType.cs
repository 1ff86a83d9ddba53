// Stand-in for the electronics layout database library's DieType: how an IC die is attached (Wirebond is another spelling of WireBond).
namespace Melmedex.Prireza.Edb.Definition
{
    public enum DieType
    {
        NoDie,
        FlipChip,
        WireBond,
        Wirebond = WireBond,
    }
}
