/*
 * Restart controls: program chooses 0, manual 1, off 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartControlsType : int
	{	// Members:
		kRestartControlsProgramChooses = 0,
		kRestartControlsManual = 1,
		kRestartControlsOff = 2
	}
}
