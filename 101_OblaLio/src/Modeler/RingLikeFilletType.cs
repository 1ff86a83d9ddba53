/*
 * Kinds of ring-like fillet; each known kind is a distinct power of two, from 1 to 512, and
 * Unknown is zero.
 */
namespace OblaLio.Modeler
{
    public enum RingLikeFilletType : int
    {
        Unknown = 0,

        Normal = 1,
        Volcano = 2,
        VolcanoBowl = 4,
        Bowl = 8,
        BottomUpBowl = 16,
        NailCap = 32,
        BoltCap = 64,
        NailEmbrace = 128,
        BoltEmbrace = 256,
        CoveredBowl = 512
    }
}
