/*
 * Fillet description: blend radius, whether it runs along U or V, corner, fillet and
 * user-defined-none flags, a UV box, and a settable full-round flag.
 */
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IFilletInfo
    {
        IBlendRadius BlendRadius { get; }
        bool IsAlongU { get; }
        bool IsAlongV { get; }
        bool IsUserDefinedNone { get; }
        bool IsCorner { get; }
        bool IsFillet { get; }
        BoxUV BoxUV { get; }
        bool IsFullRound { get; set; }
    }
}
