namespace OblaLio.ViewModels.Properties
{
	/// <summary>
	/// Values are fixed explicitly, so any persisted or compared number stays tied to its mode when
	/// members are added.
	/// </summary>
	public enum PropertySource
	{
		/// <summary>
		/// Properties displayed are based on the current DocumentSelection.
		/// </summary>
		Selection = 0,
		/// <summary>
		/// Properties displayed are based on the current ToolController's ActiveTool.
		/// </summary>
		Tool = 1,
		/// <summary>
		/// Properties displayed are a combination of both Selection and Tool properties.
		/// </summary>
		Common = 2
	}
}
