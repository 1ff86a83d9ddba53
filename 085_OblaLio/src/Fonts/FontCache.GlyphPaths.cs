/*
 * Holds a glyph's outline as two parallel arrays: one command byte per point in glyphFlags and one
 * x,y pair per point in glyphVertices. One constructor copies ready-made arrays, and the other
 * scales raw stroke contours, measures their bounding box, optionally slants them and ends the
 * outline with a stop entry. original_glyphVertices and original_inc_x keep the unwidened outline
 * and advance. SetMinIncX rebuilds the working vertices from those originals, so repeated calls
 * never add up their shifts.
 */
using System;
using System.Collections.Generic;
using OblaLio.Win32;

namespace OblaLio.Fonts
{
    public partial class FontCache
    {
        internal partial class Glyph : IGlyph
        {
            /// <summary>
            /// Command values fit in the low four bits (mask 15) and PathFlags values in the high
            /// four (mask 240), so one byte can hold a command and flags together.
            /// </summary>
            private enum PathCommands
            {
                PathCmdStop = 0,
                PathCmdMoveTo = 1,
                PathCmdLineTo = 2,
                PathCmdCurve3 = 3,
                PathCmdCurve4 = 4,
                PathCmdCurveN = 5,
                PathCmdCatrom = 6,
                PathCmdUbspline = 7,
                PathCmdEndPoly = 15,
                PathCmdMask = 15
            }

            private enum PathFlags
            {
                PathFlagsNone = 0,
                PathFlagsCcw = 16,
                PathFlagsCw = 32,
                PathFlagsClose = 64,
                PathFlagsMask = 240
            }

            /// <summary>
            /// Under legacy behaviour 1.273 no points count as too close. Otherwise points count as
            /// too close when their squared distance is below 0.000004, that is, closer than 0.002.
            /// </summary>
            private static bool TooClose(double x1, double y1, double x2, double y2)
            {
                if (LegacyBehavior.IsLegacy(1.273))
                {
                    return false;
                }
                double dx = Math.Abs(x1 - x2);
                double dy = Math.Abs(y1 - y2);
                return 0.000004d > dx * dx + dy * dy;
            }

            /// <summary>
            /// Only widens: it returns when the current advance already reaches minIncX. The shift
            /// is half the growth over the original advance, which centres the glyph in the wider
            /// cell. For example, an original advance of 10 and a minIncX of 14 shift x by 2.
            /// </summary>
            internal void SetMinIncX(double minIncX)
            {
                if (inc_x >= minIncX)
                {
                    return;
                }
                double shift = (minIncX - original_inc_x) * 0.5d;
                inc_x = minIncX;
                // A new array keeps the originals untouched, since the constructors leave
                // glyphVertices and original_glyphVertices as the same array.
                glyphVertices = new double[original_glyphVertices.Length];
                int vertexIndex = 0;
                for (int i = 0; i < glyphFlags.Length; i++)
                {
                    glyphVertices[vertexIndex] = original_glyphVertices[vertexIndex];
                    glyphVertices[vertexIndex + 1] = original_glyphVertices[vertexIndex + 1];
                    // Only MoveTo, LineTo and Curve3 points are moved; points with any other
                    // command, such as the closing stop entry, keep their original x.
                    switch ((PathCommands)glyphFlags[i])
                    {
                        case PathCommands.PathCmdMoveTo:
                        case PathCommands.PathCmdLineTo:
                        case PathCommands.PathCmdCurve3:
                            {
                                glyphVertices[vertexIndex] += shift;
                                break;
                            }
                    }
                    vertexIndex += 2;
                }
            }

            /// <summary>
            /// Copies both input arrays, so later changes to the caller's arrays do not reach this
            /// glyph.
            /// </summary>
            internal Glyph(double origin_x, double origin_y, double width, double height, double inc_x, double inc_y, byte[] glyphFlags, double[] glyphVertices)
            {
                this.origin_x = origin_x;
                this.origin_y = origin_y;
                this.width = width;
                this.height = height;
                this.inc_x = (this.original_inc_x = inc_x);
                this.inc_y = inc_y;
                this.glyphFlags = new byte[glyphFlags.Length];
                Array.Copy(glyphFlags, this.glyphFlags, glyphFlags.Length);
                this.glyphVertices = (this.original_glyphVertices = new double[glyphVertices.Length]);
                Array.Copy(glyphVertices, this.glyphVertices, glyphVertices.Length);
            }

            private void DumpGlyphInfo(char c)
            {
            }

            /// <summary>
            /// Builds a glyph from contours of flat x,y lists in font units, scaled by normScale,
            /// with vertShift added to y before scaling. When italic is set, each x gains the slant
            /// times its scaled y, so a point at y 10 moves right by about 2.68.
            /// </summary>
            internal Glyph(double normScale, List<List<double>> glyph, double vertShift, double incX, bool italic)
            {
                double italicSlant = 0.267949192d;
                // Sentinel bounds that the first real point replaces.
                double minX = 10000000.0d;
                double maxX = -10000000.0d;
                double minY = 10000000.0d;
                double maxY = -10000000.0d;
                // An empty glyph has no outline, but its width and advance are still normScale
                // times incX, so it still takes up space in a line.
                if (glyph.Count == 0)
                {
                    this.glyphFlags = new byte[0];
                    this.glyphVertices = (this.original_glyphVertices = new double[0]);
                    this.origin_y = (this.origin_x = (this.inc_y = (this.height = (this.width = 0.0d))));
                    this.width = normScale * incX;
                    this.inc_x = (this.original_inc_x = this.width);
                    return;
                }
                int pointCount = 0;
                foreach (List<double> contour in glyph)
                {
                    pointCount += contour.Count;
                }
                // Each point takes two doubles; one more slot is kept for the closing stop entry.
                pointCount /= 2;
                this.glyphFlags = new byte[pointCount + 1];
                this.glyphVertices = (this.original_glyphVertices = new double[2 * (pointCount + 1)]);
                int pointIndex = 0;
                foreach (List<double> contour in glyph)
                {
                    for (int i = 0; i < contour.Count; i += 2)
                    {
                        // The first point of each contour is a MoveTo (1) and the rest are LineTo
                        // (2), so every contour starts a separate stroke.
                        this.glyphFlags[pointIndex] = (i == 0) ? (byte)1 : (byte)2;
                        double x = normScale * contour[i];
                        minX = Math.Min(minX, x);
                        maxX = Math.Max(maxX, x);
                        this.glyphVertices[2 * pointIndex] = x;
                        double y = normScale * (contour[i + 1] + vertShift);
                        minY = Math.Min(minY, y);
                        maxY = Math.Max(maxY, y);
                        this.glyphVertices[2 * pointIndex + 1] = y;
                        if (italic)
                        {
                            this.glyphVertices[2 * pointIndex] += italicSlant * this.glyphVertices[2 * pointIndex + 1];
                        }
                        pointIndex++;
                    }
                }
                // The stop command (0) at 0,0 marks the end of the outline.
                this.glyphFlags[pointIndex] = 0;
                this.glyphVertices[2 * pointIndex] = 0.0d;
                this.glyphVertices[2 * pointIndex + 1] = 0.0d;
                this.origin_x = 0.0d;
                // The origin sits at the top of the scaled outline (maxY) and at x 0, not at minX.
                this.origin_y = maxY;
                this.width = maxX - minX;
                this.height = maxY - minY;
                this.inc_x = (this.original_inc_x = normScale * incX);
                this.inc_y = 0.0d;
                // Width is never less than the advance; with normScale 0.5 and incX 20 the advance
                // is 10, so an 8-wide outline reports width 10.
                if (this.inc_x > this.width)
                {
                    this.width = this.inc_x;
                }
            }
        }
    }
}
