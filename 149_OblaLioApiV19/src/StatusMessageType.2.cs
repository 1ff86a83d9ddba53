namespace OblaLio.Api.V19
{
	/// <summary>
	/// Severity of a status message.
	/// </summary>
	public enum StatusMessageType { Error, Warning, Information }
}
