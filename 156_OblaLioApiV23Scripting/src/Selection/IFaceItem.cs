using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection item that is a face.
	/// </summary>
	public interface IFaceItem : ISelectionItem
	{
		/// <summary>
		/// Represents the face master of this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IFaceItem Master { get; }

		/// <summary>
		/// Represents a matrix that transforms this face to its master.  The inverse
		/// of this matrix transforms from the master to this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Matrix TransformToMaster { get; }

		/// <summary>
		/// Represents the box UV (in the surface's parameter space) corresponding to all points on the face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		BoxUV BoxUV { get; }

		/// <summary>
		/// Represents the body to which this face belongs.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IBodyItem Parent { get; }

		/// <summary>
		/// Represents a surface derived from this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IDesignFace Face { get; }

		/// <summary>
		/// Represents a trimmed surface derived from this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		ITrimmedSurface Shape { get; }

		/// <summary>
		/// Represents the area of this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double Area { get; }

		/// <summary>
		/// Represents the perimeter of this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		double Perimeter { get; }

		/// <summary>
		/// Represents the loops collection of this face.  A loop is a topological ring on the face, a sequence of edges
		/// that connect in a sequence and form a ring when put together head-to-tail.  The exterior loop defines the outer
		/// boundary of the face; any additional loops define holes.  Loops can be composed of edges that overlap themselves
		/// such as on axisymmetric faces--forming a topological ring is not enough to be a shape loop.
		/// </summary>
		ILoopSelection Loops { get; }

		/// <summary>
		/// Represents a selection of the edges of this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IEdgeSelection Edges { get; }

		/// <summary>
		/// Gets the surface evaluation at the closest point in the face in the direction of the selection item.
		/// If the surface is unbounded, a ray will be projected from the origin of the ray in its direction of travel.
		/// If the surface intersects this ray in multiple locations, the intersection closest to the origin of the ray
		/// is used.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="point">The point to project</param>
		/// <returns>The evaluation of the closest point</returns>
		SurfaceEvaluation ProjectPointToFace(Point point);

		/// <summary>
		/// Gets the surface evaluation at the closest point on the unbounded surface to the given point.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="point">The point to project</param>
		/// <returns>The evaluation of the closest point</returns>
		SurfaceEvaluation ProjectPointToSurface(Point point);

		/// <summary>
		/// Represents the bounding box for this face.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Box BoundingBox { get; }

		/// <summary>
		/// Gets the bounding box for this face transformed by the given matrix.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="trans">Matrix for transforming the face before computing its bounding box.</param>
		/// <returns>The bounding box after transforming the face by trans.</returns>
		Box GetBoundingBox(Matrix trans);

		/// <summary>
		/// Evaluates the face at the given u,v coordinate.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="u">The first parameter.</param>
		/// <param name="v">The second parameter.</param>
		/// <returns>The evaluation of the surface at the given parameters.</returns>
		SurfaceEvaluation Evaluate(double u, double v);

		/// <summary>
		/// Evaluates the face at the given u,v proportion.  Performs the scaling internal and returns the evaluated
		/// values.
		/// Throws an exception if the underlying face is inaccessible due to hidden/invisible selection items.
		/// </summary>
		/// <param name="proportionU">Proportion of U</param>
		/// <param name="proportionV">Proportion of V</param>
		/// <returns>Returns the evaluation of the surface.</returns>
		SurfaceEvaluation EvalProportion(double proportionU, double proportionV);
	}
}
