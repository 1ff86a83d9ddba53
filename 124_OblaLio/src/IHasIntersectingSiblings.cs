/*
 * A geometric evaluation that exposes an IIntersectionTable for looking up its intersections.
 */
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasIntersectingSiblings : IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>
	{
		IIntersectionTable IntersectionTable { get; }
	}
}
