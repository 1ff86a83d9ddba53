namespace OblaLio.Scripting
{
	/// <summary>
	/// The block that heads a feature track: it holds the file the track starts from.
	/// </summary>
	public interface IStartBlock : IBlockBase
	{
		/// <summary>
		/// The file the track starts from; null when none is set.
		/// </summary>
		string BlockFileName { get; }

		/// <summary>
		/// Sets the file the track starts from.
		/// </summary>
		void SetFileName(string fileName, IFeatureTrackBlockContext context);

		/// <summary>
		/// Starts the track from the given file (the snapshot saved when the track begins).
		/// </summary>
		void Initialize(string fileName, IFeatureTrackBlockContext context);
	}
}
