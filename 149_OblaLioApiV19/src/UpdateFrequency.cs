namespace OblaLio.Api.V19
{
	/// <summary>
	/// The update frequency of the <see cref="Monitor"/> service.
	/// </summary>
	public enum UpdateFrequency
	{
		/// <summary>
		/// The monitor is updated after every change.
		/// </summary>
		Always,
		/// <summary>
		/// The monitor is updated only when requested (or as needed).
		/// </summary>
		AsNeeded
	}
}
