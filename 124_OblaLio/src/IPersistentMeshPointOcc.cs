namespace OblaLio
{
	/// <summary>
	/// Occurrence of a persistent mesh point with Original/Master access.
	/// </summary>
	public interface IPersistentMeshPointOcc : IPersistentMeshPoint, IOccurrence<IPersistentMeshPoint>
	{
		new IPersistentMeshPoint Original { get; }

		new IPersistentMeshPoint Master { get; }
	}
}
