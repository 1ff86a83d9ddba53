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
            /// Low four bits of a flag byte hold the command; EndPoly shares the value 15 with the
            /// mask.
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

            /// <summary>
            /// High four bits of a flag byte hold orientation and close flags, so they combine with
            /// a command by OR.
            /// </summary>
            private enum PathFlags
            {
                PathFlagsNone = 0,
                PathFlagsCcw = 16,
                PathFlagsCw = 32,
                PathFlagsClose = 64,
                PathFlagsMask = 240
            }

            /// <summary>
            /// Two points count as the same when their squared distance is below 0.000004, i.e.
            /// closer than 0.002 units; the legacy setting turns this test off.
            /// </summary>
            private static bool TooClose(double x1, double y1, double x2, double y2)
            {
                if (LegacyBehavior.IsLegacy(1.273))
                {
                    return false;
                }
                double num = Math.Abs(x1 - x2);
                double num2 = Math.Abs(y1 - y2);
                return 0.000004d > num * num + num2 * num2;
            }

            /// <summary>
            /// Widens the advance to at least minIncX and shifts the outline right by half the
            /// added width so it stays centred. Example: inc_x 4 and minIncX 6 move every point 1
            /// unit right. Starts from the original vertices, so repeated calls do not stack
            /// shifts.
            /// </summary>
            internal void SetMinIncX(double minIncX)
            {
                if (inc_x >= minIncX)
                {
                    return;
                }
                double num = (minIncX - original_inc_x) * 0.5d;
                inc_x = minIncX;
                glyphVertices = new double[original_glyphVertices.Length];
                int num2 = 0;
                // Only x of MoveTo, LineTo and Curve3 points is shifted; a flag byte with a
                // direction or close bit set matches no case and keeps its x.
                for (int i = 0; i < glyphFlags.Length; i++)
                {
                    glyphVertices[num2] = original_glyphVertices[num2];
                    glyphVertices[num2 + 1] = original_glyphVertices[num2 + 1];
                    switch ((PathCommands)glyphFlags[i])
                    {
                        case PathCommands.PathCmdMoveTo:
                        case PathCommands.PathCmdLineTo:
                        case PathCommands.PathCmdCurve3:
                            {
                                double[] array = glyphVertices;
                                int num3 = num2;
                                array[num3] += num;
                                break;
                            }
                    }
                    num2 += 2;
                }
            }

            internal Glyph(double origin_x, double origin_y, double width, double height, double inc_x, double inc_y, byte[] glyphFlags, double[] glyphVertices)
            {
                this.origin_x = origin_x;
                this.origin_y = origin_y;
                this.width = width;
                this.height = height;
                // The original advance and vertices are kept so that later widening can rebuild
                // from them.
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
            /// Each contour is a flat list of x,y pairs; an odd count would read past its end.
            /// </summary>
            internal Glyph(double normScale, List<List<double>> glyph, double vertShift, double incX, bool italic)
            {
                // 0.267949192 is tan 15°, so italic slants x by 15 degrees per unit of height.
                double num = 0.267949192d;
                double num2 = 10000000.0d;
                double num3 = -10000000.0d;
                double num4 = 10000000.0d;
                double num5 = -10000000.0d;
                // An empty glyph, such as a space, still gets a width and advance of normScale *
                // incX.
                if (glyph.Count == 0)
                {
                    this.glyphFlags = new byte[0];
                    this.glyphVertices = (this.original_glyphVertices = new double[0]);
                    this.origin_y = (this.origin_x = (this.inc_y = (this.height = (this.width = 0.0d))));
                    this.width = normScale * incX;
                    this.inc_x = (this.original_inc_x = this.width);
                    return;
                }
                int num6 = 0;
                foreach (List<double> current in glyph)
                {
                    num6 += current.Count;
                }
                num6 /= 2;
                this.glyphFlags = new byte[num6 + 1];
                this.glyphVertices = (this.original_glyphVertices = new double[2 * (num6 + 1)]);
                int num7 = 0;
                foreach (List<double> current2 in glyph)
                {
                    for (int i = 0; i < current2.Count; i += 2)
                    {
                        // The first pair of each contour starts a new path, the rest draw lines
                        // from it.
                        this.glyphFlags[num7] = (i == 0) ? (byte)1 : (byte)2;
                        double num8 = normScale * current2[i];
                        num2 = Math.Min(num2, num8);
                        num3 = Math.Max(num3, num8);
                        this.glyphVertices[2 * num7] = num8;
                        double num9 = normScale * (current2[i + 1] + vertShift);
                        num4 = Math.Min(num4, num9);
                        num5 = Math.Max(num5, num9);
                        this.glyphVertices[2 * num7 + 1] = num9;
                        if (italic)
                        {
                            // Slant uses y after scaling and shifting, but the bounds were taken
                            // before it, so width ignores the slant.
                            this.glyphVertices[2 * num7] += num * this.glyphVertices[2 * num7 + 1];
                        }
                        num7++;
                    }
                }
                // One extra Stop entry with a zero vertex ends the path, which is why the arrays
                // hold count + 1.
                this.glyphFlags[num7] = 0;
                this.glyphVertices[2 * num7] = 0.0d;
                this.glyphVertices[2 * num7 + 1] = 0.0d;
                this.origin_x = 0.0d;
                // Origin y is the top of the glyph, the largest scaled y.
                this.origin_y = num5;
                this.width = num3 - num2;
                this.height = num5 - num4;
                this.inc_x = (this.original_inc_x = normScale * incX);
                this.inc_y = 0.0d;
                // Width never falls below the advance, so narrow glyphs still take their full
                // spacing.
                if (this.inc_x > this.width)
                {
                    this.width = this.inc_x;
                }
            }
        }
    }
}
