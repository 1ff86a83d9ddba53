namespace OblaLio {
	/// <summary>
	/// Stored-script environment that a background script runs in.
	/// </summary>
	public interface IBackgroundScriptEnvironment : IStoredScriptEnvironment {
	}
}
