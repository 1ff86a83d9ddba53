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
