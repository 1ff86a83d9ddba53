namespace DxWrapper
{
	/// <summary>
	/// Raised after the device is reset; <paramref name="resetShader"/> is true when the shaders
	/// must be loaded again.
	/// </summary>
	public delegate void DeviceAfterResetEventHandler(bool resetShader);
}
