using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Where a tool beam meets a target beam: the target beam, its path and the point on it, the
    /// point as a selection point on the target beam, and how the tool beam meets it (crossing
    /// into it, out of it, or its end meeting the target).
    /// </summary>
    public class BeamIntersection
    {
        public BeamIntersection(IBeam targetBeam, IBeam toolBeam, ITrimmedCurve path, Point3D position, SelectionPoint targetPoint, ParamInOutType inOutType)
        {
            TargetBeam = targetBeam;
            ToolBeam = toolBeam;
            Path = path;
            Position = position;
            TargetPoint = targetPoint;
            InOutType = inOutType;
        }

        /// <summary>The beam that is split.</summary>
        public IBeam TargetBeam { get; private set; }

        /// <summary>The beam that meets the target beam.</summary>
        public IBeam ToolBeam { get; private set; }

        /// <summary>The path of the target beam.</summary>
        public ITrimmedCurve Path { get; private set; }

        /// <summary>Where the beams meet, on the target beam's path.</summary>
        public Point3D Position { get; private set; }

        /// <summary>The target beam picked at <see cref="Position"/>.</summary>
        public SelectionPoint TargetPoint { get; private set; }

        /// <summary>How the tool beam meets the target beam.</summary>
        public ParamInOutType InOutType { get; private set; }
    }
}
