/*
 * Restart mode: program chooses 0, manual 1, off 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartType : int
	{	// Members:
		kRestartProgramChooses = 0,
		kRestartManual = 1,
		kRestartOff = 2
	}
}
