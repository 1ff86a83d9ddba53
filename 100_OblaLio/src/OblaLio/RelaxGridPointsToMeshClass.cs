using OblaLio.Geometry;
using System;
using System.Runtime.InteropServices;

namespace OblaLio
{

	class RelaxGridPointsToMeshClass : IDisposable
	{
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
		private void Release()
        {
            Destroy();
        }

		/// <summary>
		/// smoothingKernel and faceIndices may never have been allocated, hence the null checks.
		/// faceIndices exists only after SetFaceIndices.
		/// </summary>
		private unsafe void Destroy()
		{
			Module1.DeleteArray((void*)gridPts);
			Module1.DeleteArray((void*)movedPts);
			Module1.DeleteArray((void*)errors);
			Module1.DeleteArray((void*)lastMoved);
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

		/// <summary>
		/// Allocates one int per grid point.
		/// </summary>
		public unsafe void SetFaceIndices()
		{
			ulong a;
			long num = arraySize;
			// The byte count saturates instead of wrapping. The bound is the largest count whose
			// product with 4 still fits in a ulong, and a negative size also yields
			// ulong.MaxValue. For example, arraySize 100 requests 400 bytes.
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

		/// <summary>
		/// The array belongs to this instance, so it is invalid after Dispose.
		/// </summary>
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


	
		/// <summary>
		/// Both paths run Destroy.
		/// </summary>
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
