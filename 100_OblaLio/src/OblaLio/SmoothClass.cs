using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OblaLio
{

	partial class SmoothClass : IDisposable
	{
		private unsafe ConnectedMeshInternal* m_ptMesh;
		private unsafe ConnectedMeshInternal* newMesh;
		private unsafe NativeLayouts.EpHandle* oldVertices;
		private double radius;
		private unsafe NativeLayouts.EtElement* verticesToSmooth;
		private double lambda;
		private bool moveAlongVertexNormal;
		private double vertexNormalConfidenceAngle;
		private unsafe float* vertexMovement;
		private double angleTolerance;
		private HashSet<int> m_NonManifoldVerticesToSplit;

		private unsafe void Release()
		{
			Module1.DeleteArray((void*)vertexMovement);
		}

		private unsafe void Destroy()
		{
			Module1.DeleteArray((void*)vertexMovement);
		}

		/// <summary>
		/// Per-vertex entry point that applies Laplace smoothing to vertex i.
		/// </summary>
		private void SmoothVertex(int i)
		{
			LaplaceSmoothing(i);
		}

		/// <summary>
		/// Moves vertex i of newMesh towards the average of its neighbours in the old vertices, by
		/// lambda of the way, within radius (along the vertex normal when moveAlongVertexNormal and the
		/// normal is trusted within vertexNormalConfidenceAngle); the move is recorded in vertexMovement.
		/// </summary>
		private unsafe void LaplaceSmoothing(int i)
		{
			Module1.LaplaceSmoothVertex(m_ptMesh, newMesh, oldVertices, i, lambda, radius, moveAlongVertexNormal, vertexNormalConfidenceAngle, vertexMovement);
		}

		/// <summary>
		/// Both paths free only vertexMovement. The mesh pointers and the vertex and element
		/// buffers are not released here.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.DeleteArray((void*)vertexMovement);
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
