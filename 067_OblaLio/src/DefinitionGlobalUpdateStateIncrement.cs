using System;

namespace OblaLio
{
	/// <summary>
	/// Various manipulations of <see cref="IDefinition"/> that may cause a Definition Graph
	/// to invalidate operational caches where <see cref="IDefinition.GlobalUpdateState"/> is used.
	/// </summary>
	[Flags]
	public enum DefinitionGlobalUpdateStateIncrement
	{
		/// <summary>
		/// Error flag.
		/// </summary>
		Any = 0,

		/// <summary>
		/// The <see cref="IDefinition"/> was created and added to the graph.
		/// </summary>
		Creation = 0x01,

		/// <summary>
		/// The <see cref="IDefinition"/> was removed from the graph.
		/// </summary>
		Deletion = 0x02,

		/// <summary>
		/// Union of the above flags.
		/// </summary>
		All = Creation | Deletion,
	}
}
