/*
 * Multi-body inflation options from 0 to 5, with kNoMultiBodies set apart at -1.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMultiBodyOptions
	{
		kNoMultiBodies = -1,
	    kInflateProgramControlled = 0,
		kInflateOnlyEnclosureBodies,
		kInflateBothDirections,
		kInflateNormalFaceDirection,
		kInflateReverseFaceDirection,
		kInflateDefinedBoundary
	}
}
