namespace OblaLio
{
	/// <summary>
	/// This is the method for a custom command.
	/// </summary>
	public interface ICustomCommand
    {
		/// <summary>
		/// IgnoreFeatureTracking returns whether to abandon this command from the feature tracking[Record | Replay] finctionality or not.
		/// Used currently for Discovery only.
		/// </summary>
		bool IgnoreFeatureTracking { get; }

	}
}
