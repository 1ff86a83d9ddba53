/*
 * Lists the pull modes as named integer constants numbered 0 to 11, with None as zero.
 */
using OblaLio.Api.V16.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    #region PullCommand
    public enum PullMode
    {
        None = 0,
        FilletEdge = 1,
        ChamferEdge = 2,
        ExtrudeEdge = 3,
        CopyEdge = 4,
        PivotEdge = 5,
        Extrude = 6,
        Revolve = 7,
        Sweep = 8,
        Draft = 9,
        Scale = 10,
        Blend = 11
    }
    #endregion

}
