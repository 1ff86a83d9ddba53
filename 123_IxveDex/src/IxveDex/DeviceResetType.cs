namespace DxWrapper
{
	/// <summary>
	/// Why the device is lost or reset, as handed to the reset and lost events.
	/// </summary>
	public enum DeviceResetType
	{
		Lost,
		Minimized,
		Resize,
		Recover,
		AntiAliasing,
		DeviceAntiAliasedChanged = AntiAliasing
	}
}
