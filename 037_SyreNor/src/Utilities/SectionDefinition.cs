using System.Collections.Generic;
using System.Linq;

using OblaLio;
using OblaLio.Api.V23.Geometry;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Base of the beam cross-section shapes sent to the workbench: each shape gives its type code
    /// and its dimension values, and recognizes itself in a section profile with the loop helpers
    /// below.
    /// </summary>
    internal abstract class SectionDefinition
    {
        /// <summary>
        /// The number of quarter turns the profile frame was rotated by to match the shape.
        /// </summary>
        private readonly int _nQuarterTurns;

        /// <summary>
        /// The shape's origin in the profile plane.
        /// </summary>
        private readonly PointUV _origin;

        protected SectionDefinition(int nQuarterTurns, PointUV origin)
        {
            _nQuarterTurns = nQuarterTurns;
            _origin = origin;
        }

        /// <summary>
        /// Gets the shape's origin in the profile plane.
        /// </summary>
        public PointUV Origin
        {
            get { return _origin; }
        }

        /// <summary>
        /// Gets the section type name.
        /// </summary>
        public abstract string PropertyType { get; }

        /// <summary>
        /// Gets the section definition values.
        /// </summary>
        public abstract string PropertyValues { get; }

        /// <summary>
        /// Turns the frame by whole quarter turns about its Z axis; only the count modulo 4 matters.
        /// </summary>
        protected static Frame RotateFrame(Frame frame, int nQuarterTurns)
        {
            switch (nQuarterTurns % 4)
            {
                default:
                case 0: return frame;
                // One quarter turn makes the old Y axis the new X axis and the negated old X axis
                // the new Y axis.
                case 1: return Frame.Create(frame.Origin, frame.DirY, -frame.DirX);
                case 2: return Frame.Create(frame.Origin, -frame.DirX, -frame.DirY);
                case 3: return Frame.Create(frame.Origin, -frame.DirY, frame.DirX);
            }
        }

        /// <summary>
        /// True when the loop has exactly nSides segments and every one is a straight line.
        /// </summary>
        protected static bool IsPolygon(ICollection<ITrimmedCurve> loop, int nSides)
        {
            return loop.Count == nSides && loop.All(segment => segment.Geometry is Line);
        }

        /// <summary>
        /// Yields one circular walk of the loop for each possible start segment, so a matcher can
        /// try every rotation of the loop's order.
        /// </summary>
        protected static IEnumerable<IEnumerable<ITrimmedCurve>> WalkLoop(ICollection<ITrimmedCurve> loop)
        {
            ITrimmedCurve[] segments = loop.ToArray();
            for (int start = 0; start < segments.Length; start++)
                yield return WalkCircular(segments, start);
        }

        private static IEnumerable<ITrimmedCurve> WalkCircular(ITrimmedCurve[] segments, int start)
        {
            for (int i = 0; i < segments.Length; i++)
                yield return segments[(start + i) % segments.Length];
        }

        /// <summary>
        /// True when the segment is a line running in the direction dir (in loop order) with the
        /// given length.
        /// </summary>
        protected internal static bool MatchLine(ITrimmedCurve segment, Direction dir, double length)
        {
            double segmentLength;
            return MatchLine(segment, dir, out segmentLength) && Accuracy.EqualLengths(segmentLength, length);
        }

        /// <summary>
        /// True when the segment is a line running in the direction dir in loop order (equal, not
        /// just parallel); length is then its length.
        /// </summary>
        protected internal static bool MatchLine(ITrimmedCurve segment, Direction dir, out double length)
        {
            var line = segment.Geometry as Line;
            if (line == null)
                return TryGetHelper.Failed(out length);

            Direction curveDir = line.Direction;
            if (segment.IsReversed)
                curveDir = -curveDir;

            if (curveDir != dir)
                return TryGetHelper.Failed(out length);

            length = segment.Length;
            return true;
        }
    }
}
