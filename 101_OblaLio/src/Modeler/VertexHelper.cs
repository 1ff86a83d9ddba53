using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

// ReSharper disable StringLiteralTypo

namespace OblaLio.Modeler
{
	public static class VertexHelper
	{
		#region //*** Vertices ***/

		/// Return true if the vertex is a tolerant vertex on which no tolerant edge is located.
		public static bool IsIsolatedTolerantVertex(IVertex vertex)
		{
			while (true)
			{
				if (vertex == null || vertex.IsDeleted)
				{
					return false;
				}

				if (!vertex.HasPrecision)
				{
					return false;
				}

				foreach (IEdge e in vertex.Edges)
				{
					if (e.HasPrecision)
					{
						return false;
					}
				}
				return true;
			}
		}

		/// Return true if the two vertices are coincident.
		public static bool IsCoincident(IVertex v1, IVertex v2)
		{
			while (true)
			{
				// Null or deleted vertices never count as coincident, not even with themselves.
				if (v1 == null || v2 == null || v1.IsDeleted || v2.IsDeleted)
				{
					return false;
				}

				if (ReferenceEquals(v1, v2))
				{
					return true;
				}

				// The tolerance is the mean of the two vertex precisions, with the modeler length
				// accuracy as the lower bound. For example, precisions of 1e-5 and 3e-5 give a
				// tolerance of 2e-5, as long as that is above the length accuracy.
				double tol = System.Math.Max(Accuracy.LengthAccuracy,
					0.5 * v1.ComputePrecision() + 0.5 * v2.ComputePrecision());
				return (v1.Position - v2.Position).Magnitude <= tol;
			}
		}
		#endregion

	}
}
