/*
 * Numbers comparison operations 0 to 8, with unknown as 0 and the two range members at 7 and 8.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSOperationType : int
	{
		DSOperationTypeUnknown = 0,
		DSOperationTypeEqual = 1,
		DSOperationypeNotEqual = 2,
		DSOperationypeLessThan = 3,
		DSOperationypeLessThanEqual = 4,
		DSOperationypeGreaterThan = 5,
		DSOperationypeGreaterThanEqual = 6,
		DSOperationypeRangeExclude = 7,
		DSOperationypeRangeInclude = 8
	}
}
