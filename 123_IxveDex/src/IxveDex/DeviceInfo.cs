namespace DxWrapper
{
	/// <summary>
	/// What the device says of its adapter.
	/// </summary>
	public class DeviceInfo
	{
		public string Description;
	}
}
