/*
 * Exposes a body intersection result as the intersection curve and the two topologies that
 * produced it, all wrapped into API objects inside a read-access Result call on every property
 * read.
 */
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Modeler
{
    public class BodyIntersection : RemoteObject
    {
        private readonly OblaLio.Modeler.IBodyIntersectionResult result;

        internal BodyIntersection(OblaLio.Modeler.IBodyIntersectionResult result)
        {
            this.result = result;
        }

        public ITrimmedCurve Segment
        {
            get { return Result(Access.Read, UseThread.Any, () => TrimmedCurve.Wrap(result.Intersection)); }
        }

        public Topology ContributorA
        {
            // ContributorA comes from the target's contributor and ContributorB from the tool's.
            get { return Result(Access.Read, UseThread.Any, () => Topology.Wrap(result.TargetContributor)); }
        }

        public Topology ContributorB
        {
            get { return Result(Access.Read, UseThread.Any, () => Topology.Wrap(result.ToolContributor)); }
        }
    }
}
