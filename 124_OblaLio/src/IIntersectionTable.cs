/*
 * Answers intersection queries between geometric objects, either for one pair or across a
 * collection, and finds a neighbour of one object.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IIntersectionTable
	{
		IEnumerable<IGeometricIntersection> GetIntersections(IGeometric first, IGeometric second);

		IEnumerable<IGeometricIntersection> GetIntersections(ICollection<IGeometric> objects);

		/// <summary>
		/// Returns a single neighbour of first, the first one found, and not all of its neighbours.
		/// </summary>
		IGeometric GetFirstFoundNeighbor(IGeometric first);
	}
}
