/*
 * Keeps a set of points in native arrays and pulls each one to its closest point on a mesh. The
 * constructor copies the points as floats, clears the per-point moved flags and errors, and builds
 * an averaging kernel. ComputeClosestPointsMT then projects every point in parallel, storing the
 * mesh point in movedPts and the distance in errors. Errors and FaceIndices hand out raw pointers
 * into arrays that Dispose frees, and faceIndices exists only after SetFaceIndices.
 */
using OblaLio.Geometry;
using System;
using System.Runtime.InteropServices;

namespace OblaLio
{

	class RelaxGridPointsToMeshClass : IDisposable
	{
		/// <summary>
		/// gridPts and movedPts hold three floats per point, so index i addresses the same point in
		/// both arrays and in lastMoved and errors.
		/// </summary>
		unsafe private MeshPosition* gridPts;
		unsafe private MeshPosition* movedPts;
		unsafe private bool* lastMoved;
		unsafe private double* errors;
		private int nu;
		private int nv;
		private int arraySize;
		private unsafe ConnectedMeshInternal* m_ptMesh;
		private ThicknessClass thicknessClassPtr;
		private double tol;
		unsafe private float* smoothingKernel;
		private double smoothingPercentage;
		private bool periodicU;
		private bool periodicV;
		private bool singularUHigh;
		private bool singularULow;
		private bool singularVHigh;
		private bool singularVLow;
		private Geometry.Direction[] normals;
		private bool canVisualize;
		unsafe private bool* fixedBoundaries;
		bool doSignedDistance;
		unsafe int* faceIndices;

		/// <summary>
		/// Keeps the points (through trans when it is given) in native arrays of arraySize entries, one
		/// per point; nu and nv give the grid's shape (-1 when the points are no grid). A kernel of
		/// smoothingKernelSize equal weights is made only when that size is positive.
		/// </summary>
		public unsafe RelaxGridPointsToMeshClass(
			Point3D[] pts,
			Matrix trans,
			int nu,
			int nv,
			ConnectedMeshInternal* ptMesh,
			ThicknessClass thicknessClass,
			double tol,
			double smoothingPercentage,
			[MarshalAs(UnmanagedType.U1)] bool periodicU,
			[MarshalAs(UnmanagedType.U1)] bool periodicV,
			[MarshalAs(UnmanagedType.U1)] bool singularUHigh,
			[MarshalAs(UnmanagedType.U1)] bool singularULow,
			[MarshalAs(UnmanagedType.U1)] bool singularVHigh,
			[MarshalAs(UnmanagedType.U1)] bool singularVLow,
			int smoothingKernelSize,
			[MarshalAs(UnmanagedType.U1)] bool canVisualize)
		{
			this.nu = nu;
			this.nv = nv;
			arraySize = pts.Length;
			m_ptMesh = ptMesh;
			thicknessClassPtr = thicknessClass;
			this.tol = tol;
			this.smoothingPercentage = smoothingPercentage;
			this.periodicU = periodicU;
			this.periodicV = periodicV;
			this.singularUHigh = singularUHigh;
			this.singularULow = singularULow;
			this.singularVHigh = singularVHigh;
			this.singularVLow = singularVLow;
			this.canVisualize = canVisualize;
			// 12 bytes per MeshPosition for three floats, one byte per bool and eight per double:
			// 100 points take 1200, 1200, 100 and 800 bytes.
			gridPts = (MeshPosition*)Module1.NewArray((ulong)arraySize * 12UL);
			movedPts = (MeshPosition*)Module1.NewArray((ulong)arraySize * 12UL);
			lastMoved = (bool*)Module1.NewArray((ulong)arraySize);
			errors = (double*)Module1.NewArray((ulong)arraySize * 8UL);
			for (var i = 0; i < arraySize; ++i)
			{
				// With no matrix the points are used as given.
				var pt = trans == null ? pts[i] : trans * pts[i];
				var position = (float*)(gridPts + i);
				position[0] = (float)pt.X;
				position[1] = (float)pt.Y;
				position[2] = (float)pt.Z;
				lastMoved[i] = false;
				errors[i] = 0.0;
			}
			if (smoothingKernelSize > 0)
			{
				smoothingKernel = (float*)Module1.NewArray((ulong)smoothingKernelSize * 4UL);
				for (var i = 0; i < smoothingKernelSize; ++i)
				{
					// The weights are equal and sum to one: a size of 4 gives 0.25 each.
					smoothingKernel[i] = 1.0f / smoothingKernelSize;
				}
			}
		}

		/// <summary>
		/// The closest mesh point to every grid point, computed on all threads; closestPts is made (or
		/// remade) at arraySize entries, and errors gets each point's distance to the mesh.
		/// </summary>
		public void ComputeClosestPointsMT(ref Point3D[] closestPts)
		{
			// An existing array of the right length is reused, so its contents are overwritten in
			// place.
			if (closestPts == null || closestPts.Length != arraySize)
			{
				closestPts = new Point3D[arraySize];
			}
			// A ref parameter cannot be captured by a lambda, so the array goes through a local.
			var result = closestPts;
			System.Threading.Tasks.Parallel.For(0, arraySize, i => result[i] = ComputeClosestPoint(i));
		}

		private unsafe Point3D ComputeClosestPoint(int i)
		{
			// No normal is wanted here, so null is passed in its place.
			Module1.ConnectedMeshClosestPointAndNormal(m_ptMesh, gridPts + i, movedPts + i, null);
			var from = (float*)(gridPts + i);
			var to = (float*)(movedPts + i);
			var closest = new Point3D(to[0], to[1], to[2]);
			// Each call writes only its own slot of movedPts and errors, so the parallel loop
			// needs no lock.
			errors[i] = (closest - new Point3D(from[0], from[1], from[2])).Magnitude;
			return closest;
		}
		private void Release()
        {
            Destroy();
        }

		private unsafe void Destroy()
		{
			Module1.DeleteArray((void*)gridPts);
			Module1.DeleteArray((void*)movedPts);
			Module1.DeleteArray((void*)errors);
			Module1.DeleteArray((void*)lastMoved);
			// The kernel exists only when smoothingKernelSize was positive, and faceIndices only
			// after SetFaceIndices, hence the null checks.
			if (smoothingKernel != null)
			{
				Module1.DeleteArray((void*)smoothingKernel);
			}

			if (faceIndices != null)
			{
				Module1.DeleteArray((void*)faceIndices);
			}
		}


		public void SetSignedDistance([MarshalAs(UnmanagedType.U1)] bool value)
		{
			doSignedDistance = value;
		}

		public unsafe void SetFaceIndices()
		{
			ulong a;
			// The byte count for arraySize ints: 1000 points give 4000 bytes. A negative count, or
			// one above ulong.MaxValue / 4, asks for ulong.MaxValue instead of a product that
			// would wrap around to a small size.
			long num = arraySize;
			unchecked
			{
				a = (ulong)num;
				if (num >= 0L && a <= 4611686018427387903UL)
				{
					a = a * 4;
				}
				else
				{
					a = ulong.MaxValue;
				}
			}
			faceIndices = (int*)Module1.NewArray(a);
		}

		unsafe public double* Errors()
		{
			return errors;
		}

		unsafe public int* FaceIndices()
		{
			return faceIndices;
		}

		private void DebugDrawGridWithFixedBoundary()
		{
		}

		private void DebugDrawGrid([MarshalAs(UnmanagedType.U1)] bool showMovement)
		{
		}


	
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
				Destroy();
			}
            else
            {
				Destroy();
            }
		}

        public void Dispose()
        {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
