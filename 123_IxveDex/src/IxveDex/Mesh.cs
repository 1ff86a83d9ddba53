using System;

namespace DxWrapper
{
	/// <summary>
	/// A mesh the device draws: a vertex buffer and an index buffer of triangles (VertexCount vertices, FaceCount
	/// triangles). The devices' meshes (D11.Mesh) derive from it, hold their native mesh and give their buffers.
	/// </summary>
	public unsafe class Mesh : IDisposable
	{
		internal Device m_device;
		internal void* m_ptNative;
		internal VertexBuffer m_vertexBuffer;
		internal IndexBuffer m_indexBuffer;
		internal int m_vertexCount;
		internal int m_faceCount;

		~Mesh()
		{
			Dispose(false);
		}

		public virtual VertexBuffer VertexBuffer => m_vertexBuffer;

		public virtual IndexBuffer IndexBuffer => m_indexBuffer;

		public virtual int VertexCount => m_vertexCount;

		public virtual int FaceCount => m_faceCount;

		/// <summary>
		/// True once the mesh has no vertex buffer left (disposed, or lost with the device).
		/// </summary>
		public virtual bool IsDisposed => m_vertexBuffer == null || m_vertexBuffer.IsDisposed;

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_vertexBuffer?.Dispose();
				m_indexBuffer?.Dispose();
			}
			m_vertexBuffer = null;
			m_indexBuffer = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
