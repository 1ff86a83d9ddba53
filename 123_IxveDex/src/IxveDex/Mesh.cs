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

		/// <summary>
		/// The nearest triangle the ray from origin along direction hits (Distance in lengths of direction, U and V
		/// the hit's barycentric coordinates on it); FaceIndex is -1 where the ray hits none. Each vertex starts with
		/// its position.
		/// </summary>
		public unsafe IntersectInformation GetClosestIntersection(Vector3 origin, Vector3 direction)
		{
			IntersectInformation closest = new IntersectInformation { FaceIndex = -1, Distance = float.MaxValue };
			if (IsDisposed || VertexCount == 0 || IndexBuffer == null)
			{
				return closest;
			}
			int stride = VertexBuffer.Size / VertexCount;
			byte* vertices = (byte*)VertexBuffer.LockNative();
			ushort* indices = (ushort*)IndexBuffer.Lock(0, LockFlags.ReadOnly).m_ptData;
			for (int face = 0; face < FaceCount; face++)
			{
				float* p0 = (float*)(vertices + indices[3 * face] * stride);
				float* p1 = (float*)(vertices + indices[3 * face + 1] * stride);
				float* p2 = (float*)(vertices + indices[3 * face + 2] * stride);
				double e1x = p1[0] - p0[0], e1y = p1[1] - p0[1], e1z = p1[2] - p0[2];
				double e2x = p2[0] - p0[0], e2y = p2[1] - p0[1], e2z = p2[2] - p0[2];
				double px = direction.Y * e2z - direction.Z * e2y;
				double py = direction.Z * e2x - direction.X * e2z;
				double pz = direction.X * e2y - direction.Y * e2x;
				double det = e1x * px + e1y * py + e1z * pz;
				if (Math.Abs(det) < 1e-12)
				{
					continue;
				}
				double tx = origin.X - p0[0], ty = origin.Y - p0[1], tz = origin.Z - p0[2];
				double u = (tx * px + ty * py + tz * pz) / det;
				if (u < 0.0 || u > 1.0)
				{
					continue;
				}
				double qx = ty * e1z - tz * e1y;
				double qy = tz * e1x - tx * e1z;
				double qz = tx * e1y - ty * e1x;
				double v = (direction.X * qx + direction.Y * qy + direction.Z * qz) / det;
				if (v < 0.0 || u + v > 1.0)
				{
					continue;
				}
				double t = (e2x * qx + e2y * qy + e2z * qz) / det;
				if (t >= 0.0 && t < closest.Distance)
				{
					closest = new IntersectInformation { FaceIndex = face, Distance = (float)t, U = (float)u, V = (float)v };
				}
			}
			IndexBuffer.Unlock();
			VertexBuffer.Unlock();
			return closest;
		}

		/// <summary>
		/// The positions of the mesh's vertices, read from its vertex buffer now.
		/// </summary>
		public MeshVertices GetVertices()
		{
			return new MeshVertices(this);
		}

		/// <summary>
		/// The mesh's triangle list (three 16-bit indices a face), read from its index buffer now.
		/// </summary>
		public MeshIndices GetIndices()
		{
			return new MeshIndices(this);
		}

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
