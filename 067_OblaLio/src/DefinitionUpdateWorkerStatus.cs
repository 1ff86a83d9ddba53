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
		DeclineUpdate,

		/// <summary>
		/// Update this def's workers in every pass, as <see cref="ReadyToUpdate"/>: they run before
		/// workers that defer for the first pass.
		/// </summary>
		Starting = ReadyToUpdate,

		/// <summary>
		/// Update this def's workers in every pass, as <see cref="ReadyToUpdate"/>, even when that
		/// updates them more than once in one document update.
		/// </summary>
		AllowDuplicates = ReadyToUpdate,

		/// <summary>
		/// The state the worker follows has changed: update in the first pass, as <see cref="DeferUpdateForFirstPass"/>.
		/// </summary>
		NeedsUpdate = DeferUpdateForFirstPass,

		/// <summary>
		/// The design may need this worker's update: as <see cref="DeferUpdateForFirstPass"/>.
		/// </summary>
		DesignUpdateMayBeNeeded = DeferUpdateForFirstPass,

		/// <summary>
		/// Nothing the worker follows has changed: no update in this pass, as <see cref="DeferUpdateForOnePass"/>.
		/// </summary>
		UpToDate = DeferUpdateForOnePass,

		/// <summary>
		/// The design needs no update from this worker: as <see cref="DeferUpdateForOnePass"/>.
		/// </summary>
		SkipDesignUpdate = DeferUpdateForOnePass
	}
}
