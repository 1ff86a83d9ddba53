namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// Only the three values below are defined, and the engine receives the underlying integer.
	/// </summary>
	public enum _DefaultMZSweepOption
	{
		//! Do not enable default modified zones even if Meshing File Summary settings enabled the setting.
		DefaultMZSweepOff = 0,

		//! Enable default modified zones.
		DefaultMZSweepOn = 1,

		// Mesh with  Inflation btw SurfaceMesh and Volume phases and take the region between
		// as default Mesh Modified Zone.
		DefaultMZSweepWithInflation = 2
	}
}
