/*
 * Numbers probe display filters 0 to 47 with no gaps, with show-all as 0 and the default value.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSProbeDisplayFilter : int
	{	// Members:
		kShowAll = 0,
		kShowComponents = 1,
		kShowPrincipals = 2,
		kShowXAxis = 3,
		kShowYAxis = 4,
		kShowZAxis = 5,
		kShowXYPlane = 6,
		kShowYZPlane = 7,
		kShowXZPlane = 8,
		/// <summary>
		/// Members 9 to 11 cover the minimum, middle and maximum principal in that order.
		/// </summary>
		kShowMinPrincipal = 9,
		kShowMiddlePrincipal = 10,
		kShowMaxPrincipal = 11,
		kShowIntensity = 12,
		kShowEquivalent = 13,
		kShowTotal = 14,
		kShowKinetic = 15,
		kShowPotential = 16,
		kShowDissipative = 17,
		kShowSpringForce = 18,
		kShowSpringElongation = 19,
		kShowSpringVelocity = 20,
		kShowSpringDampingForce = 21,
		kShowExternal = 22,
		kShowStrain = 23,
		kShowCoEnergy = 24,
		kShowAxialForce = 25,
		kShowShearForceAtI = 26,
		kShowShearForceAtJ = 27,
		kShowTorque = 28,
		kShowMomentAtI = 29,
		kShowMomentAtJ = 30,
		/// <summary>
		/// Radiation members 31 to 34 group net, emitted, reflected and incident radiation.
		/// </summary>
		kShowNetRadiation = 31,
		kShowEmittedRadiation = 32,
		kShowReflectedRadiation = 33,
		kShowIncidentRadiation = 34,
		/// <summary>
		/// Bearing members 35 to 42 come in pairs suffixed 1 and 2.
		/// </summary>
		kShowBearingForce1 = 35,
		kShowBearingForce2 = 36,
		kShowBearingElongation1 = 37,
		kShowBearingElongation2 = 38,
		kShowBearingVelocity1 = 39,
		kShowBearingVelocity2 = 40,
		kShowBearingDampingForce1 = 41,
		kShowBearingDampingForce2 = 42,
		kShowInternal = 43,
		kShowPlasticWork = 44,
		kShowHourglass = 45,
		kShowContact = 46,
		kShowDamping = 47
	}
}
