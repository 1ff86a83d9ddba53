/*
 * Labels a vertex where two beams meet away from their ends, holding an index and both beams,
 * which ToString joins in that order.
 */
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;

namespace SyreNor.Processing;

public class BeamIntersectionLabel : TopologyLabel
{
    public int IntersectionIndex;
    public IBeam Beam1;
    public IBeam Beam2;

    public BeamIntersectionLabel(int intersectionIndex, IBeam beam1, IBeam beam2)
    {
        IntersectionIndex = intersectionIndex;
        Beam1 = beam1;
        Beam2 = beam2;
    }

    public override string ToString()
    {
        return JoinString(IntersectionIndex, Beam1, Beam2);
    }
}
