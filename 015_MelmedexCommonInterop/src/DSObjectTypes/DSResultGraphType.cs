/*
 * Graph kinds 0 to 4: time, S, mode, frequency and phase.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultGraphType : int
	{	// Members:
		kRESULTGRAPH_TIME = 0,
		kRESULTGRAPH_S = 1,
		kRESULTGRAPH_MODE = 2,
		kRESULTGRAPH_FREQUENCY = 3,
		kRESULTGRAPH_PHASE = 4
	}
}
