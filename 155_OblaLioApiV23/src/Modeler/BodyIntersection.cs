using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
	/// <summary>
	/// A Boolean intersection between two bodies consists of one or more intersection segments
	/// along with some information about their contribtors, which are the underlying curved
    /// pieces of each that meet along the intersection curve.
    /// <see cref="Design.DesignBody"/>
	/// </summary>
	public class BodyIntersection : RemoteObject
	{
		/// <summary>
		/// Gets the intersection segment.
		/// </summary>
		public ITrimmedCurve Segment
		{
			get
			{
				// A reads and B is the target. Every getter wraps the stored result again on each
				// call, so repeated reads return new wrapper objects.
				return Result(Access.Read, UseThread.Any, () => TrimmedCurve.Wrap(result.Intersection));
			}
		}
		/// <summary>
		/// Gets the body A contributor.
		/// </summary>
		public Topology ContributorA
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () => Topology.Wrap(result.TargetContributor));
			}
		}

		/// <summary>
		/// Gets the body B contributor.
		/// </summary>
		public Topology ContributorB
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () => Topology.Wrap(result.ToolContributor));
			}
		}


		/// <summary>
		/// The result is kept as given, and the properties read from it lazily on each access.
		/// </summary>
		internal BodyIntersection(OblaLio.Modeler.IBodyIntersectionResult result)
		{
			this.result = result;
		}

		private readonly OblaLio.Modeler.IBodyIntersectionResult result;
	}
}
