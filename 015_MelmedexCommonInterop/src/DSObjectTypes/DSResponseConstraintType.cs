/*
 * Numbers response constraint kinds 0 to 14 with no gaps, 0 being unknown and the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResponseConstraintType : int
	{	// Members:
		kDSResponseConstraintTypeUnknown = 0,
		kDSResponseConstraintTypeMass = 1,
		kDSResponseConstraintTypeVolume = 2,
		/// <summary>
		/// Von Mises stress (3) and local stress (6) are separate kinds.
		/// </summary>
		kDSResponseConstraintTypeVonMisesStress = 3,
		kDSResponseConstraintTypeFrequency = 4,
		kDSResponseConstraintTypeDisplacement = 5,
		kDSResponseConstraintTypeLocalStress = 6,
		kDSResponseConstraintTypeReactionForce = 7,
		kDSResponseConstraintTypeTemperature = 8,
		/// <summary>
		/// Compliance comes in three members: plain at 9, thermal at 13 and dynamic at 14.
		/// </summary>
		kDSResponseConstraintTypeCompliance = 9,
		kDSResponseConstraintTypeCenterOfGravity = 10,
		kDSResponseConstraintTypeCriterion = 11,
		kDSResponseConstraintTypeMomentOfInertia = 12,
		kDSResponseConstraintTypeThermalCompliance = 13,
		kDSResponseConstraintTypeDynamicCompliance = 14
	}
}
