using System.Collections.Generic;

using OblaLio;
using OblaLio.Api.V23.Geometry;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Recognizes a rectangle in a section loop; the rectangular tube reads both of its loops with it.
    /// </summary>
    internal static class RectangularSection
    {
        /// <summary>
        /// Four lines in the order +X, +Y, -X, -Y of the frame, starting at the lower-left corner: gives the
        /// rectangle's center (in the frame's X and Y), its width and its height.
        /// </summary>
        public static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV center, out double width, out double height)
        {
            Direction profileFrameX = profileFrame.DirX;
            Direction profileFrameY = profileFrame.DirY;

            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                // line 1: +x, from the lower-left corner (its start in loop order)
                enumerator.MoveNext();
                if (!SectionDefinition.MatchLine(enumerator.Current, profileFrameX, out width))
                    return TryGetHelper.Failed(out center, out width, out height);
                Point start = enumerator.Current.IsReversed ? enumerator.Current.EndPoint : enumerator.Current.StartPoint;
                double u0 = profileFrameX.X * start.X + profileFrameX.Y * start.Y;
                double v0 = profileFrameY.X * start.X + profileFrameY.Y * start.Y;

                // line 2: +y
                enumerator.MoveNext();
                if (!SectionDefinition.MatchLine(enumerator.Current, profileFrameY, out height))
                    return TryGetHelper.Failed(out center, out width, out height);

                // line 3: -x, as long as line 1
                enumerator.MoveNext();
                if (!SectionDefinition.MatchLine(enumerator.Current, -profileFrameX, width))
                    return TryGetHelper.Failed(out center, out width, out height);

                // line 4: -y, as long as line 2
                enumerator.MoveNext();
                if (!SectionDefinition.MatchLine(enumerator.Current, -profileFrameY, height))
                    return TryGetHelper.Failed(out center, out width, out height);

                center = PointUV.Create(u0 + width / 2, v0 + height / 2);
                return true;
            }
        }
    }
}
