/*
 * An orientation view relationship that exposes its transformation as a read-only Matrix.
 */
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
	public interface IMatrixViewRelationship : IOrientationViewRelationship, IViewRelationship, IOrientationRelationship
	{
		Matrix Transformation { get; }
	}
}
