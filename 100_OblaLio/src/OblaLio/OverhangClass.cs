using System;
using System.Runtime.InteropServices;

namespace OblaLio
{
	
	class OverhangClass : IDisposable
	{
		private unsafe MeshVector* m_Up;
		private double m_cosAngle;
		private unsafe ConnectedMeshInternal* m_ptMesh;
		private bool[] m_Overhanging;

		/// <summary>
		/// angle is the largest angle from straight down (against up) that a triangle may face and
		/// still count as overhanging; its cosine is kept. up goes to a 12-byte native vector, freed on
		/// Dispose.
		/// </summary>
		public unsafe OverhangClass(double angle, OblaLio.Geometry.Direction up, ConnectedMeshInternal* ptMesh)
		{
			m_cosAngle = Math.Cos(angle);
			m_ptMesh = ptMesh;
			var memory = (MeshVector*)Module1.@new(12UL);
			try
			{
				m_Up = memory != null ? Module1.mve(memory, up) : null;
			}
			catch
			{
				Module1.delete((void*)memory, 12UL);
				throw;
			}
		}

		/// <summary>
		/// The indices of the overhanging triangles, in order.
		/// </summary>
		public unsafe int[] FindOverhangingTriangles()
		{
			m_Overhanging = new bool[Module1.ConnectedMeshFaceCount(m_ptMesh)];
			Module1.FindConnectedMeshOverhangs(m_ptMesh, m_Up, m_cosAngle, m_Overhanging);
			var overhanging = new System.Collections.Generic.List<int>();
			for (var i = 0; i < m_Overhanging.Length; ++i)
			{
				if (m_Overhanging[i])
				{
					overhanging.Add(i);
				}
			}
			return overhanging.ToArray();
		}
		 private unsafe void Release()
        {
            Module1.delete((void*)m_Up, 12UL);
        }

		private unsafe void Destroy()
		{
			Module1.delete((void*)m_Up, 12UL);
		}

		/// <summary>
		/// Both paths free only m_Up. m_ptMesh is not released here, and m_Overhanging is managed.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.delete((void*)m_Up, 12UL);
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
