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
}
