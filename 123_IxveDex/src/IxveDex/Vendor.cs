namespace DxWrapper
{
	/// <summary>
	/// The graphics adapter's maker, by its PCI vendor id; Unknown when the adapter gives none.
	/// </summary>
	public enum Vendor
	{
		Unknown = 0,
		NVIDIA = 0x10DE
	}
}
