/*
 * Labels a vertex as one end of a beam, under a body index kept by the base class; NewBodyCopy
 * gives the same end and beam under another body index.
 */
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;

namespace SyreNor.Processing;

public class BeamEndLabel : RelabelBeamBody
{
    public int End;
    public IBeam Beam;

    public BeamEndLabel(int bodyIndex, int end, IBeam beam) : base(bodyIndex)
    {
        End = end;
        Beam = beam;
    }

    public override string ToString()
    {
        return JoinString(End, Beam);
    }

    public override RelabelBeamBody NewBodyCopy(int newBody)
    {
        return new BeamEndLabel(newBody, End, Beam);
    }

    public override bool Equals(object? other)
    {
        if (other is not BeamEndLabel beamEndLabel)
        {
            return false;
        }

        // BodyIndex is ignored, so the same beam end on two bodies compares equal.
        return ReferenceEquals(Beam, beamEndLabel.Beam) && End == beamEndLabel.End;
    }

    public override int GetHashCode()
    {
        return Beam.GetHashCode() ^ End.GetHashCode();
    }
}
