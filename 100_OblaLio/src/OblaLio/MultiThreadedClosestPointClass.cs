/*
 * Projects length native points onto the thickness class's mesh, spreading the work over threads.
 * The projected points and normals are exposed through raw pointers that stay valid until Dispose
 * frees all three arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace OblaLio
{
	
	partial class MultiThreadedClosestPointClass : IDisposable
	{
		private ThicknessClass thicknessClassPtr;
		private unsafe MeshPosition* pts;
		private unsafe MeshPosition* projectedPts;
		private unsafe MeshVector* normals;
		private int length;
		private void Release()
        {
            Destroy();
        }

		private unsafe void Destroy()
		{
			Module1.DeleteArray((void*)pts);
			Module1.DeleteArray((void*)projectedPts);
			Module1.DeleteArray((void*)normals);
		}


		public void Compute()
		{
			// Each index i writes only slot i of projectedPts and normals, so the parallel calls
			// share no output slot and need no lock.
			Parallel.For(0, length, Compute);
		}
		/// <summary>
		/// Projects point i onto the thickness class's mesh: its closest point goes to projectedPts[i]
		/// and the mesh normal there to normals[i].
		/// </summary>
		private unsafe void Compute(int i)
		{
			Module1.ConnectedMeshClosestPointAndNormal(thicknessClassPtr.GetConnectedMeshInternal(), pts + i, projectedPts + i, normals + i);
		}

		public unsafe MeshPosition* GetProjectedPts()
		{
			return projectedPts;
		}
		public unsafe MeshVector* GetNormals()
		{
			return normals;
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
