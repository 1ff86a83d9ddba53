/*
 * Exposes one result of intersecting two bodies: the intersection curve and the topology that each
 * body contributed to it. Each getter reads the stored internal result through Result, with read
 * access on any thread, and wraps the one field it needs.
 */
namespace OblaLio.Api.V19.Modeler
{
    using Matrix = Geometry.Matrix;
    using Line = Geometry.Line;
    using ITrimmedCurve = Geometry.ITrimmedCurve;
    using TrimmedCurve = Geometry.TrimmedCurve;
    using Curve = Geometry.Curve;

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
            get { return Result(Access.Read, UseThread.Any, () => Topology.Wrap(result.TargetContributor)); }
        }

        /// <summary>
        /// B comes from the tool contributor and A from the target contributor.
        /// </summary>
        public Topology ContributorB
        {
            get { return Result(Access.Read, UseThread.Any, () => Topology.Wrap(result.ToolContributor)); }
        }
    }
}
