/*
 * Elbow element growth: no 0, by factor 1, by length 2, by element count 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGrowElbowElementsBy
    {
        kNo = 0,
        kByFactor,
        kByLength,
        kByNumberOfElements
    }
}
