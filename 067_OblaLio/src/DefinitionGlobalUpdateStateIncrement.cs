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

		/// <summary>
		/// Any modification, as <see cref="Any"/> (the modified state).
		/// </summary>
		Normal = Any,

		/// <summary>
		/// A change of presentation (layers and the like), read from the modified state as <see cref="Any"/>.
		/// </summary>
		Presentation = Any,

		/// <summary>
		/// The creation state, as <see cref="Creation"/>.
		/// </summary>
		CreateCounter = Creation,

		/// <summary>
		/// The deletion state of instances, as <see cref="Deletion"/>.
		/// </summary>
		InstanceDeleted = Deletion,

		/// <summary>
		/// A change that may break references, such as a deletion: the deletion state, as <see cref="Deletion"/>.
		/// </summary>
		Complex = Deletion,
	}
}
