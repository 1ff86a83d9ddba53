namespace DxWrapper
{
	/// <summary>
	/// Raised before the device is reset or when it is lost, with the reason.
	/// </summary>
	public delegate void DeviceBeforeResetEventHandler(DeviceResetType resetType);
}
