namespace OblaLio
{
	/// <summary>
	/// Status of ExplicitMoniker Resolution
	/// </summary>
	public enum ExplicitMonikerResolveStatus
	{
		/// <summary>
		/// No Error
		/// </summary>
		NoError = 0,

		/// <summary>
		/// Can't find document (use message for more details).
		/// </summary>
		NotFoundError = 1,

		/// <summary>
		/// Moniker doesn't point to an explicitly loadable doc.
		/// </summary>
		NonExplicitMonikerError = 2,

		/// <summary>
		/// Moniker points to a doc that is not loaded.
		/// </summary>
		NotLoadedError = 3,

		/// <summary>The moniker resolves: its target is alive.</summary>
		Live = NoError,

		/// <summary>The moniker's target is not found.</summary>
		Dead = NotFoundError,

		/// <summary>The moniker resolves (049 DrawingViewSectionArrowsFrame).</summary>
		Resolvable = NoError,

		/// <summary>The moniker can no longer be resolved: its target is not found.</summary>
		Unresolvable = NotFoundError,

		// The block modeler's status of a moniker that does not resolve in the given context (091 HexaBlocking), its own.
		NotInContext = 4,
	}

}
