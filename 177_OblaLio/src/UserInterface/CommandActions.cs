using System;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Internal controls for the command phases to be called.
	/// </summary>
	[Flags]
	enum CommandActions
	{
		/// <summary>
		/// Set nothing.
		/// </summary>
		None = 0,
		/// <summary>
		/// Set call Prepare.
		/// </summary>
		Prepare = 1 << 0,
		/// <summary>
		/// Set call Apply.
		/// </summary>
		Apply = 1 << 1,
		/// <summary>
		/// Set call Complete.
		/// </summary>
		Complete = 1 << 2,
		/// <summary>
		/// Set call Prepare, Apply and Complete.
		/// </summary>
		All = ~0
	}
}
