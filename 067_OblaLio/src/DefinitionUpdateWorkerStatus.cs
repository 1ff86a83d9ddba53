namespace OblaLio
{
	/// <summary>
	/// Definition update instructions.
	/// </summary>
	public enum DefinitionUpdateWorkerStatus
	{
		/// <summary>
		/// Update this def's workers.
		/// </summary>
		ReadyToUpdate,

		/// <summary>
		/// Try updating this def's workers in the next pass.
		/// </summary>
		DeferUpdateForOnePass,

		/// <summary>
		/// Try updating this def's workers in the first pass.
		/// </summary>
		DeferUpdateForFirstPass,

		/// <summary>
		/// Do not update this def's workers again until it changes.
		/// </summary>
		/// <remarks>
		/// <para>This status is retained until the def changes. Make sure the workers
		/// really don't have any prerequswuite conditions.</para>
		/// </remarks>
		DeclineUpdate
	}
}
