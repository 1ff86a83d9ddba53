/*
 * Assigns nonlinearity kinds bit values from 1 to 131072 so they can be ORed into one int mask; no
 * member is 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearityBitmask : int
	{	// Members:
		kNLContact = 1,
		kNLPinnedSupport = 2,
		kNLLargeDeformation = 4,
		kNLTempDependentConductivity = 8,
		kNLTempDependentConvection = 16,
		kNLBISOMaterialStructural = 32,
		kNLThermalRadiation = 64,
		kNLTempDependentSpecificHeat = 128,
		kNLSpringDamping = 256,
		kNLMagneticMaterial = 512,
		kNLSpring = 1024,
		kNLGasketMaterial = 2048,
		kNLLayeredMaterial = 4096,
		kNLDebondingCZMMaterial = 8192,
		kNLJoint = 16384,
		kNLNewtonRaphsonOption = 32768,
		/// <summary>
		/// 90112 is 65536 + 16384 + 8192, so it sets bit 16 together with the kNLJoint and
		/// kNLDebondingCZMMaterial bits.
		/// </summary>
		kNLHyperElasticMaterial = 90112,
		kNLElementControls = 131072
	}
}
