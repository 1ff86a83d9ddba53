using System;

namespace OblaLio
{
	/// <summary>
	/// DocumentStates represents lightweight document states (<see cref="Document"/>).
	/// </summary>
	[Flags]
	public enum DocumentStates
	{
		/// <summary>
		/// No state specified.
		/// </summary>
		/// <remarks>Points to no documents.</remarks>
		None = 0,

		/// <summary>
		/// Documents with regular geometry.
		/// </summary>
		Regular = 0x0001,

		/// <summary>
		/// Documents that have references to external documents that don't exist.
		/// </summary>
		Incomplete = 0x0002,

		/// <summary>
		/// Documents that have no geometry at all.
		/// </summary>
		Stub = 0x0004,

		/// <summary>
		/// All documents.
		/// </summary>
		All = -1,
	}
}
