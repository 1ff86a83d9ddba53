/*
 * Pairs a vertex with a target point, a fixed flag and a tolerance, and finds the pair for a given
 * vertex in a sequence of them. The constructors chain so that the point defaults to the vertex's
 * own position, the flag to false and the tolerance to the vertex's precision.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public class VertexGeometry : IVertexGeometry
	{
		/// <summary>
		/// Linear scan that skips null entries and returns the first match, so with duplicates the
		/// earliest entry wins. The match uses ==, which for interface-typed operands is reference
		/// equality. A null sequence or no match gives default, which is null for reference types.
		/// </summary>
		public static TVertexGeometry FindVertexGeometry<TVertexGeometry>(IEnumerable<TVertexGeometry> geometries, IVertex vertex)
			where TVertexGeometry : IVertexGeometry
		{
			if (geometries == null)
				return default(TVertexGeometry);

			foreach (var geometry in geometries)
			{
				if (geometry != null && geometry.Vertex == vertex)
					return geometry;
			}
			return default(TVertexGeometry);
		}

		IVertex vertex;
		Point3D point;
		bool vertexFixed;
		double tolerance;

		/// <summary>
		/// The vertex at its own position.
		/// </summary>
		public VertexGeometry(IVertex vertex)
			: this(vertex, vertex.Position)
		{
		}

		public VertexGeometry(IVertex vertex, Point3D point)
			: this(vertex, point, false)
		{
		}

		/// <summary>
		/// The vertex is dereferenced for its precision, so it must not be null here, unlike the
		/// four-argument overload, which only stores it.
		/// </summary>
		public VertexGeometry(IVertex vertex, Point3D point, bool vertexFixed)
		{
			this.vertex = vertex;
			this.point = point;
			this.vertexFixed = vertexFixed;
			this.tolerance = vertex.Precision;
		}

		public VertexGeometry(IVertex vertex, Point3D point, bool vertexFixed, double tolerance)
		{
			this.vertex = vertex;
			this.point = point;
			this.vertexFixed = vertexFixed;
			this.tolerance = tolerance;
		}

		#region IVertexGeometry Members

		public IVertex Vertex
		{
			get { return vertex; }
		}

		public Point3D Point
		{
			get { return point; }
		}

		public bool VertexFixed
		{
			get { return vertexFixed; }
			// Only the fixed flag can change after construction, while vertex, point and tolerance
			// stay as given.
			set { vertexFixed = value; }
		}

		public double Tolerance
		{
			get { return tolerance; }
		}

		#endregion
	}
}
