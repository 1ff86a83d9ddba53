/*
 * Five SecType values, numbered 0 to 4 in declaration order.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public enum SecType
    {
        Face,
        EdgesOnly,
        TrimmedCurves,
        Unknown,
        EdgeAndMaster,
    }
}
