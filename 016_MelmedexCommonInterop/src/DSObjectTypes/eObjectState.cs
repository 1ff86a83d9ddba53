/*
 * Twenty object-state codes, numbered contiguously from kNoState at 0 to kObsoleteNotLoaded at 19.
 * Because every value is written out, reordering the members keeps each number unchanged, and the
 * next free value is 20.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum eObjectState
    {
        kNoState        =  0,
        kFullyDefined   =  1,
        kUnderDefined   =  2,
		kSuppressed		=  3,
		kNotSolved		=  4,
		kSolved			=  5,
		kObsolete		=  6,
		kError			=  7,
		kLicenseConflict = 8,
		kIgnored			= 9,
		kHidden				= 10,
		kSolving			= 11,
		kSolvedNotLoaded	= 12,
		kSolveFailed		= 13,
		kSolveFailedNotLoaded = 14,
		kPartialSolved		= 15,
		kMeshed				= 16,
		kWaitForValidation	= 17,
		kLocked				= 18,
		kObsoleteNotLoaded	= 19
    };
}
