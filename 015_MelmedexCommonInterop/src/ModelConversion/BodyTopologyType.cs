/*
 * Topology kinds 0, 1, 2 and 4; without [Flags], a combined value such as 3 prints as a bare
 * number.
 */
namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime;

    public enum BodyTopologyType
    {
        BodyTopologyType_Unknown = 0,
        BodyTopologyType_Solid = 1,
        BodyTopologyType_Sheet = 2,
        BodyTopologyType_Wire = 4
    }
}
