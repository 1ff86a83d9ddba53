/*
 * Eight compass directions, clockwise one step per value from N (0) to NW (7).
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum MultiTouchQueryNextDirection
    {
        N = 0,
        NE = 1,
        E = 2,
        SE = 3,
        S = 4,
        SW = 5,
        W = 6,
        NW = 7,
    }
}
