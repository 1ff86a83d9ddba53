using System;

namespace DxWrapper
{
	/// <summary>
	/// A mesh's triangle list (Mesh.GetIndices): three 16-bit vertex indices a face, read from its index buffer when
	/// taken. A mesh without faces gives none.
	/// </summary>
	public sealed class MeshIndices : IDisposable
	{
		private int[] indices;

		internal unsafe MeshIndices(Mesh mesh)
		{
			int count = mesh.IsDisposed || mesh.IndexBuffer == null ? 0 : mesh.FaceCount * 3;
			indices = new int[count];
			if (count > 0)
			{
				ushort* data = (ushort*)mesh.IndexBuffer.Lock(0, LockFlags.ReadOnly).m_ptData;
				for (int i = 0; i < count; i++)
					indices[i] = data[i];
				mesh.IndexBuffer.Unlock();
			}
		}

		public int Count => indices.Length;

		public int this[int index] => indices[index];

		public void Dispose()
		{
			indices = new int[0];
		}
	}
}
