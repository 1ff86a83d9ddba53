/*
 * Wraps mesh arrays for rendering. The constructor stores vertices, polygons, edges and optional
 * qvalues, marks the mesh valid only when the first three are non-null and non-empty, and stamps
 * it from a counter shared by all instances.
 */
namespace OblaLio
{
	using Geometry;

	public class MelmedexMeshProxy : IMelmedexRenderMesh, IHasMesh
	{
		private static int updateStateCount;

		private int     updateState;
		private Point3D[] vertices;
		private int[]   polygons;
		private int[]   edges;
		private float[] qvalues;

		private bool    validMesh;

		public MelmedexMeshProxy(Point3D[] vertices, int[] polygons, int[] edges, float[] qvalues = null)
		{
			this.vertices = vertices;
			this.polygons = polygons;
			this.edges    = edges;
			this.qvalues  = qvalues;

			this.validMesh = vertices != null && vertices.Length != 0 &&
				             polygons != null && polygons.Length != 0 &&
				             edges    != null && edges   .Length != 0;

			// The static counter starts at 0 and is incremented before it is copied, so successive
			// proxies get 1, 2, 3 and so on. IsEmpty, which tests for 0, therefore reads false for
			// these proxies.
			this.updateState = updateStateCount = updateStateCount + 1;
		}

		/// <summary>
		/// Returns the stored arrays even when the mesh is invalid, so callers must check the
		/// returned flag before using the outputs.
		/// </summary>
		public bool TryGetMesh(out Point3D[] vertices, out int[] polygons, out int[] edges, out float [] qvalues)
		{
			vertices = this.vertices;
			polygons = this.polygons;
			edges    = this.edges;
			qvalues  = this.qvalues;

			return validMesh;
		}

		public bool IsEmpty
		{
			get { return updateState == 0; }
		}

		public int UpdateState
		{
			get { return updateState; }
		}
	}
}
