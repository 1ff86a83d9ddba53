namespace OblaLio.UserInterface
{
	/// <summary>
	/// Interface for a external script input control with a given running of external scripts .
	/// </summary>
	public interface IExternalScriptInputOption : IOption
	{
		/// <summary>
		/// The options used when running the external script.
		/// </summary>
		IInputHelperExternalOptions ExternalOptions { get; }
	}
}
