/*
 * Physics kinds take single bits 1 to 128 and can be ORed; kPT_All is the lone bit 2^29, not their
 * union 255.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPhysicsType : int
	{	// Members:
		kPT_Unknown = 0,
		kPT_Mechanical = 1,
		kPT_Thermal = 2,
		kPT_ElectricCond = 4,
		kPT_Electromagnetic = 8,
		kPT_ExplicitCDI = 16,
		kPT_Customizable = 32,
		kPT_Acoustic = 64,
		kPT_ElectricCharge = 128,
		kPT_All = 536870912
	}
}
