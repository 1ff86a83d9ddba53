/*
 * Lists ten multiphysics contact error codes as 32-bit ints, numbered 0 through 9 with no gaps.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSMultiPhysicsContactError : int
	{	// Members:
		/// <summary>
		/// Zero is also default(DSMultiPhysicsContactError), so an unassigned field of this type
		/// reads as this member.
		/// </summary>
		kMPContact_No_Error = 0,
		kMPContact_Source_On_DifferentPhysics_Error = 1,
		kMPContact_Target_On_DifferentPhysics_Error = 2,
		kMPContact_Source_On_Structural_Target_On_Acoustics_Error = 3,
		kMPContact_Source_ScopedTo_Acoustic_Edge_Error = 4,
		kMPContact_Source_and_Target_On_DifferentPhysics_Error = 5,
		kMPContact_Unknown_Error = 6,
		kMPContact_Beam_Formulation_On_Common_Structural_Physics_Only = 7,
		kMPContact_Spot_Weld_On_Body_Structural_Or_Themal_Physics_Only = 8,
		kMPContact_Electric_Capacitance_Value_Invalid = 9
	}
}
