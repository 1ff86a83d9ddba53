namespace ScriptEditor
{
	/// <summary>
	/// The API version the line control names when it loads the API colouring (the colouring itself reads the context's
	/// version).
	/// </summary>
	public static class APIVersion
	{
		/// <summary>
		/// The newest API version, V23.
		/// </summary>
		public static int Current
		{
			get { return OblaLio.Scripting.ApiVersion.V23.Id; }
		}
	}
}
