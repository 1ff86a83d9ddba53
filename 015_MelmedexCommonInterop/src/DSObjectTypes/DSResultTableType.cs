/*
 * Five table kinds, 0 to 4: inductance, flux linkage, force, torque, reaction.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultTableType : int
	{	// Members:
		kInductanceTable = 0,
		kFluxLinkageTable = 1,
		kForceTable = 2,
		kTorqueTable = 3,
		kReactionTable = 4,
	}
}
