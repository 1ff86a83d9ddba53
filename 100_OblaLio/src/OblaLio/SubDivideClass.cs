/*
 * Holds the state for subdividing a connected mesh: the current and new native meshes, the old
 * vertex and edge buffers, a native weight table, and sets of edge indices and fixed vertices.
 * DeleteCurrentMesh tears down and frees the current mesh on its own. Disposal frees only the
 * weight table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OblaLio
{

	class SubDivideClass : IDisposable
	{
		private unsafe ConnectedMeshInternal* m_ptMesh;
		private unsafe ConnectedMeshInternal* newMesh;
		private unsafe NativeLayouts.EpHandle* oldVertices;
		private unsafe NativeLayouts.TriangleEdgeBuffer* oldEdges;
		private bool interpolating;
		private unsafe float* weightTable;
		private bool smoothEdges;
		private double angleTolerance;
		private HashSet<int> edgeIndices;
		private HashSet<int> fixedVertices;

		private unsafe void Release()
		{
			Module1.DeleteArray((void*)weightTable);
		}

		private unsafe void Destroy()
		{
			Module1.DeleteArray((void*)weightTable);
		}

		private void SmoothEdges([MarshalAs(UnmanagedType.U1)] bool inSmoothEdges)
		{
			smoothEdges = inSmoothEdges;
		}

		/// <summary>
		/// Destroys the current native mesh and frees its 144-byte block. With no mesh it only
		/// leaves the pointer null, so a second call does nothing.
		/// </summary>
		private unsafe void DeleteCurrentMesh()
		{
			ConnectedMeshInternal* mesh = m_ptMesh;
			if (mesh != null)
			{
				Module1.DestroyConnectedMesh(mesh);
				Module1.delete((void*)mesh, 144UL);
			}
			m_ptMesh = null;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.DeleteArray((void*)weightTable);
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

		private static double edgeWeight = 0.5;
		private static double wingWeight = 0.125;
		private static double tailWeight = -0.0625;
		private static int maxValence = 13;
	}
}
