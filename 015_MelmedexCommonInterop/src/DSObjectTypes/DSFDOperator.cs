/*
 * Comparison operators with explicit values: six relational ones 0 to 5, ranges 6 and 7, smallest
 * 8, largest 9, contains 10.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFDOperator
    {
        FD_Equal = 0,
        FD_NotEqual = 1,
        FD_LessThan = 2,
        FD_LessThanEqual = 3,
        FD_GreaterThan = 4,
        FD_GreaterThanEqual = 5,
        FD_RangeExclude = 6,
        FD_RangeInclude = 7,
        FD_Smallest = 8,
        FD_Largest = 9,
        FD_Contains = 10,
    }
}
