/*
 * Base contract for handle data, carrying a settable geometric frame.
 */
using OblaLio.Geometry;

namespace OblaLio.Disco.Handles
{
    internal interface IHandleData
    {
        IFrame Frame { get; set; }
    }
}
