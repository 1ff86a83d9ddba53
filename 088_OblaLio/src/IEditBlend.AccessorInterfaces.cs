/*
 * Accessor interfaces, each exposing one read-only property returning an InternalRound, a
 * BeamProfileManager or a BlockManager.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IInternalRound
    {
        InternalRound InternalRound { get; }
    }

    public interface IHasBeamProfileManager
    {
        BeamProfileManager BeamProfileManager { get; }
    }

    public interface IHasBlockManager
    {
        BlockManager BlockManager { get; }
    }
}
