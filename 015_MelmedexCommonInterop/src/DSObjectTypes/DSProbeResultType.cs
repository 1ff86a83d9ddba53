/*
 * Numbers probe result kinds from 0 to 56 with no gaps, 0 being the unknown kind and the default
 * value.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSProbeResultType : int
	{	// Members:
		kProbeUnknown = 0,
		kProbeStress = 1,
		kProbeStrain = 2,
		kProbeDeformation = 3,
		kProbeTemperature = 4,
		kProbeHeatFlux = 5,
		kProbeFluxDensity = 6,
		kProbeFieldIntensity = 7,
		kProbeRotation = 8,
		kProbeReaction = 9,
		kProbeVelocity = 10,
		kProbeAcceleration = 11,
		kProbeJoint = 12,
		kProbeSpring = 13,
		kProbeEnergy = 14,
		/// <summary>
		/// Reaction force and moment, 15 and 16, are members separate from the plain reaction at 9.
		/// </summary>
		kProbeReactionForce = 15,
		kProbeReactionMoment = 16,
		kProbeEmagReaction = 17,
		kProbeAngularVelocity = 18,
		kProbeAngularAcceleration = 19,
		kProbePositional = 20,
		kProbePretentionBoltReaction = 21,
		kProbeGenPlaneStrain = 22,
		kProbeResponsePSD = 23,
		kProbeElectricPotential = 24,
		kProbeCurrentDensity = 25,
		kProbeElectricField = 26,
		kProbeEdgeFlux = 27,
		kProbeBeamConnection = 28,
		/// <summary>
		/// Members 29 to 34 pair force and moment for the constrained, elastic and damping parts.
		/// </summary>
		kProbeConstrainedForce = 29,
		kProbeElasticForce = 30,
		kProbeDampingForce = 31,
		kProbeConstrainedMoment = 32,
		kProbeElasticMoment = 33,
		kProbeDampingMoment = 34,
		kProbeRadiation = 35,
		kProbeBearing = 36,
		kProbeFrictionForce = 37,
		kProbeFrictionMoment = 38,
		kProbeFlexibleRotation = 39,
		kProbeJouleHeat = 40,
		kProbeCrackExtension = 41,
		kProbeNumberOfCycles = 42,
		/// <summary>
		/// Fracture members 43 to 49 run SIFS K1 to K3, then JINT, then MFOR X to Z.
		/// </summary>
		kProbeFractureSIFSK1 = 43,
		kProbeFractureSIFSK2 = 44,
		kProbeFractureSIFSK3 = 45,
		kProbeFractureJINT = 46,
		kProbeFractureMFORX = 47,
		kProbeFractureMFORY = 48,
		kProbeFractureMFORZ = 49,
		kProbeEquivalentSIFS = 50,
		kProbeVolume = 51,
		kProbeChargeReaction = 52,
		kProbeElectricalImpedance = 53,
		kProbeQualityFactor = 54,
		kProbeElectromechanicalCouplingCoefficient = 55,
		/// <summary>
		/// 56 joins elastic and friction moment, which also exist on their own as 33 and 38.
		/// </summary>
		kProbeElasticPlusFrictionMoment = 56
	}
}
