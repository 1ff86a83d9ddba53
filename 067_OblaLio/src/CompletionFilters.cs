using System;

namespace OblaLio
{
	/// <summary>
	/// Represents how a document against which a selection was started is filtering valid selection objects.
	/// </summary>
	[Flags]
	public enum CompletionFilters
	{
		/// <summary>
		/// No completion is happening.
		/// </summary>
		None = 0,

		/// <summary>
		/// Selections are limited to "solid" piece parts (like a single cylinder body with further details created with features).
		/// </summary>
		PiecePart = 1,

		/// <summary>
		/// Selections are limited to "mixed" assemblies (like a block with an attached cylinder).
		/// </summary>
		Assembly = 2,

		/// <summary>
		/// Selections are limited to DrawingSheets.
		/// </summary>
		DrawingFormat = 4,

		/// <summary>
		/// Selections are limited to all completable objects.
		/// </summary>
		All = -1,
	}
}
