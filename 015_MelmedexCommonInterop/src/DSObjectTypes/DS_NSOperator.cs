/*
 * Lists comparison operators numbered 1 to 13 in sequence, with 0 for unknown, which is also the
 * value an uninitialized field of this type holds.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DS_NSOperator
    {
        NS_UnknownOperator = 0,
        NS_Equal = 1,
        NS_NotEqual = 2,
        NS_LessThan = 3,
        NS_LessThanEqual = 4,
        NS_GreaterThan = 5,
        NS_GreaterThanEqual = 6,
        NS_RangeExclude = 7,
        NS_RangeInclude = 8,
        NS_Smallest = 9,
        NS_Largest = 10,
        NS_Yes = 11,
        NS_No = 12,
        NS_Contains = 13,
    }
}
