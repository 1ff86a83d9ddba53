using System.Runtime.CompilerServices;
using System.Security;

namespace DxWrapper;

public partial class D3DHelper
{
	/// <summary>
	/// Allocates the index and count arrays of size entries each (freed together by FreeIndices, with the same
	/// allocator) and starts the page count again.
	/// </summary>
	private unsafe void InitializeIndices(int size)
	{
		m_indices = (int*)Module1.malloc((ulong)(size * sizeof(int)));
		m_counts = (uint*)Module1.malloc((ulong)(size * sizeof(uint)));
		m_indicesSize = size;
		m_count = 0u;
	}

	/// <summary>
	/// Writes the mesh's vertices (position and normal) into the shared buffer and its triangles into the pages of
	/// mbd. The mesh's arrays are laid out by the program's native mesh code, so this is one of its native entry
	/// points, declared as Module1's in-image natives are.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void BuildMeshInternal(ConnectedMeshInternal* mesh, CustomVertex.PositionNormal* vertices, ref MeshBuildData mbd);
}
