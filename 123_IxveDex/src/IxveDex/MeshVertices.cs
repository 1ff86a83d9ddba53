using System;

namespace DxWrapper
{
	/// <summary>
	/// The positions of a mesh's vertices (Mesh.GetVertices), read from its vertex buffer when taken: each vertex's
	/// first three floats, at the buffer's stride. A mesh without vertices gives none.
	/// </summary>
	public sealed class MeshVertices : IDisposable
	{
		public struct Vertex
		{
			public Vector3 Position;
		}

		private Vertex[] vertices;

		internal unsafe MeshVertices(Mesh mesh)
		{
			int count = mesh.IsDisposed ? 0 : mesh.VertexCount;
			vertices = new Vertex[count];
			if (count > 0)
			{
				int stride = mesh.VertexBuffer.Size / count;
				byte* data = (byte*)mesh.VertexBuffer.LockNative();
				for (int i = 0; i < count; i++)
				{
					float* p = (float*)(data + i * stride);
					vertices[i].Position = new Vector3(p[0], p[1], p[2]);
				}
				mesh.VertexBuffer.Unlock();
			}
		}

		public int Count => vertices.Length;

		public Vertex this[int index] => vertices[index];

		public void Dispose()
		{
			vertices = new Vertex[0];
		}
	}
}
