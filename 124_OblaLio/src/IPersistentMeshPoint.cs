namespace OblaLio
{
	/// <summary>
	/// A mesh point kept in the document as a child of its mesh, so named selections and special results
	/// can refer to it.
	/// </summary>
	public interface IPersistentMeshPoint : IMeshPoint
	{
	}
}
