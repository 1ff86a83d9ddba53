namespace OblaLio.Scripting
{
	/// <summary>
	/// A Script API will provide a method with or without this signature to inject into the Replay features.
	/// </summary>
	public delegate void ReplayBlockRun();

	/// <summary>
	/// A Script API will provide a method with or without this signature to inject into the Replay features.
	/// </summary>
	/// <param name="kywArgs">An object representing keyword arguments.</param>
	public delegate void ReplayBlockRunArgs(object kywArgs);
}
