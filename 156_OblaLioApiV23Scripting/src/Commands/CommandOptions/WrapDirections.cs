/*
 * Plain data holder for a wrap: source and target points, source and target directions, and a base
 * plane, with no defaults assigned.
 */
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class WrapDirections
    {
        public Point TargetPoint { get; set; }
        public Point SourcePoint { get; set; }
        public Direction SourceDirection { get; set; }
        public Direction TargetDirection { get; set; }
        public Plane BasePlane { get; set; }
    }
}
