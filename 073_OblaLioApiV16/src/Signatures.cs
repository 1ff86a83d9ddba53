namespace OblaLio.Api.V16
{
	/// <summary>
	/// Client code run by the API (a write block's task, a status message's handler), as V19's Task.
	/// </summary>
	public delegate void Task();
}
