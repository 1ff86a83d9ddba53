/*
 * Lists adaptivity actions as ints 0 to 5; 0 is the undefined action and the value of default(T).
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityActionType : int
	{	// Members:
		kDSNonlinearAdaptivityAction_Undefined = 0,
		kDSNonlinearAdaptivityAction_Add = 1,
		kDSNonlinearAdaptivityAction_Delete = 2,
		kDSNonlinearAdaptivityAction_On = 3,
		kDSNonlinearAdaptivityAction_Off = 4,
		kDSNonlinearAdaptivityAction_Default = 5
	}
}
