
namespace Melviren.StructuredStorage
{
	/// <summary>
	///   <para>Specifies the chunk size in RENTEVIK storage.</para>
	/// </summary>
	public enum ANSSTGCHUNK : int
	{
		/// <summary>
		/// These values are passed across COM to select a chunk size, so they must stay at 0, 1 and
		/// 2.
		/// </summary>
		CHUNK_SMALL = 0,
		CHUNK_MEDIUM = 1,
		CHUNK_LARGE = 2,
	}
}
