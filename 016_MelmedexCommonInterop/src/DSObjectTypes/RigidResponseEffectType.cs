/*
 * Three explicit codes 0 to 2, with kRIGID_RESPONSE_EFFECT_NONE at 0 as the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum RigidResponseEffectType
	{
		kRIGID_RESPONSE_EFFECT_NONE = 0,
		kRIGID_RESPONSE_EFFECT_GUPTA = 1,
		kRIGID_RESPONSE_EFFECT_LINDLEY = 2
	}
}
