using System;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Base interface for all option classes
	/// </summary>
	public interface IOption : IDisposable
	{
		/// <summary>
		/// Controls if a tool option is enabled for user interaction.
		/// </summary>
		bool Enabled { get; set; }


		/// <summary>
		/// Controls if a tool option is visible for user interaction.
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// hover text for dynamic tool option
		/// </summary>
		/// <value>The hint.</value>
		string Hint { get; set; }

		/// <summary>
		/// UI command name for association of API option object with UI_Command element backed UI control
		/// </summary>
		/// <value>The name of the command.</value>
		string CommandName { get; }
	}
}
