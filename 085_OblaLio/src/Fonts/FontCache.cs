/*
 * Builds and caches glyph geometry for text rendering from two sources: TrueType outlines fetched
 * from GDI with GetGlyphOutlineW, and vector stroke fonts read straight from 16-bit .fon files
 * found through registry value names. Each glyph is stored as parallel arrays: one flag byte per
 * (x,y) vertex pair, where 1 starts a contour, 2 is a line point, 3 marks quadratic control/anchor
 * pairs, 95 closes a contour and 0 ends the glyph. Coordinates are scaled by normScale into
 * normalized font units. For stroke fonts, FonFile parses the executable resources first, then
 * NormalizeStrokeFont scales every character by the height of 'T' and fills the glyph tables and
 * line metrics.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using OblaLio.Properties;
using OblaLio.Win32;
using OblaLio;

namespace OblaLio.Fonts
{
	public partial class FontCache
	{
		/// <summary>
		/// Registers the font file held in memory (length bytes at fontData) with GDI for this
		/// process, so that fonts of its face name can be made; false when GDI refuses it.
		/// </summary>
		public static bool TryAddFont(IntPtr fontData, int length)
		{
			uint fontCount = 0;
			// Success needs both a non-null handle and at least one font counted in fontCount; the
			// returned handle is not kept, so the font stays registered for the rest of the
			// process.
			IntPtr handle = AddFontMemResourceEx(fontData, (uint)length, IntPtr.Zero, ref fontCount);
			return handle != IntPtr.Zero && fontCount > 0;
		}

		[DllImport("gdi32.dll")]
		private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

		internal partial class Glyph : IGlyph
		{
			/// <summary>
			/// GGO_NATIVE asks for the TrueType polygon/curve buffer and GGO_UNHINTED for outlines
			/// without grid fitting; the TT_PRIM values are the wType codes of each curve record in
			/// that buffer.
			/// </summary>
			private const uint GGO_NATIVE = 0x0002;
			private const uint GGO_UNHINTED = 0x0100;
			private const uint GDI_ERROR = uint.MaxValue;
			private const int TT_PRIM_LINE = 1;
			private const int TT_PRIM_QSPLINE = 2;

			/// <summary>
			/// Metrics in normalized font units: glyph origin, black-box size and the pen advance
			/// after the glyph.
			/// </summary>
			double origin_x, origin_y, width, height, inc_x, inc_y;
			/// <summary>
			/// One flag per vertex pair in glyphVertices, using the 1/2/3/95/0 codes described
			/// above.
			/// </summary>
			byte[] glyphFlags;
			double[] glyphVertices;

			// values used in legacy mode
			double original_inc_x;
			double[] original_glyphVertices;

			/// <summary>
			/// GDI is called twice: first with a zero-length buffer to get the outline size and
			/// metrics, then with a buffer of that size to fetch the outline; mat2 is the identity
			/// transform, so the outline is neither scaled nor rotated by GDI.
			/// </summary>
			private Glyph(double normScale, IntPtr hdc, char c)
			{
				UnsafeNativeMethods.GLYPHMETRICS gm = new UnsafeNativeMethods.GLYPHMETRICS();
				UnsafeNativeMethods.MAT2 mat2 = new UnsafeNativeMethods.MAT2();
				mat2.eM11.value = 1;
				mat2.eM12.value = 0;
				mat2.eM21.value = 0;
				mat2.eM22.value = 1;
				int nSize = (int)UnsafeNativeMethods.GetGlyphOutlineW(hdc, (uint)c, GGO_NATIVE | GGO_UNHINTED,
											out gm, 0, IntPtr.Zero, ref mat2);
				uint result = (uint)nSize;
				if (result == GDI_ERROR)
				{
					int err = Marshal.GetLastWin32Error();
					throw new ApplicationException(string.Format(
						Resources.FailedToRetrieveGlyphException,
						c, result.ToString("X"), err));
				}

				// GDI metrics are in device units of the selected font; multiplying by normScale
				// converts them into normalized units.
				origin_x = normScale * gm.gmptGlyphOrigin.x; //from points to normalized font
				origin_y = normScale * gm.gmptGlyphOrigin.y;
				width = normScale * gm.gmBlackBoxX;
				height = normScale * gm.gmBlackBoxY;
				inc_x = original_inc_x = normScale * gm.gmCellIncX;
				inc_y = normScale * gm.gmCellIncY;


				// A tab gets an empty outline and zeroed metrics, so it takes no space and no
				// advance.
				if (c == '\t')
				{
					glyphFlags = new byte[0];
					glyphVertices = original_glyphVertices = new double[0];
					origin_x = origin_y = width = height = inc_x = inc_y = original_inc_x = 0;
					return;
				}

				// A size of 0 means there is no outline; the glyph keeps its advance, and a space
				// also gets a black box equal to its advance so it has a measurable extent.
				if (nSize == 0) // whitespace
				{
					glyphFlags = new byte[0];
					glyphVertices = original_glyphVertices = new double[0];

					if (c == ' ')
					{
						width = inc_x;
						height = inc_y;
					}
					return;
				}

				// The buffer is freed in the finally block, including when the outline call fails
				// and an exception is thrown.
				IntPtr pBuf = Marshal.AllocHGlobal(nSize);
				try
				{
					result = UnsafeNativeMethods.GetGlyphOutlineW(hdc, (uint)c, GGO_NATIVE | GGO_UNHINTED,
						out gm, (uint)nSize, pBuf, ref mat2);

					if (result > 0 && result != UInt32.MaxValue)
					{
						int hdrSize = Marshal.SizeOf(typeof(UnsafeNativeMethods.TTPOLYGONHEADER));
						int curveHdrSize = Marshal.SizeOf(typeof(UnsafeNativeMethods.TTPOLYCURVEHEADER));
						int fxSize = Marshal.SizeOf(typeof(UnsafeNativeMethods.POINTFX));
						// Capacity is at least 1024 vertices, or the count of POINTFX that fit in
						// the buffer plus 512 spare entries for terminators when that is larger;
						// e.g. nSize 16000 with an 8-byte POINTFX gives 2000, so maxPoints becomes
						// 2512.
						int maxPoints = 1024;
						if (maxPoints <= nSize / fxSize) maxPoints = nSize / fxSize + 512;
						byte[] flags = new byte[maxPoints];
						double[] verts = new double[2 * maxPoints];
						int nflags = 0;
						int nverts = 0;
						int bufferOffset = 0;
						// The box is tracked on the raw fixed-point values by fx_to_dbl and only
						// scaled to width and height after all contours are read.
						double minx = Double.MaxValue;
						double maxx = Double.MinValue;
						double miny = Double.MaxValue;
						double maxy = Double.MinValue;

						// Walks the buffer one polygon at a time; each TTPOLYGONHEADER gives the
						// contour start point and cb, the byte length of the whole polygon
						// including its header.
						while (bufferOffset < nSize)
						{
							UnsafeNativeMethods.TTPOLYGONHEADER hdr = (UnsafeNativeMethods.TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + bufferOffset), typeof(UnsafeNativeMethods.TTPOLYGONHEADER));
							// X values are shifted by origin_x so the stored outline is relative
							// to the glyph origin horizontally.
							double startx = normScale * fx_to_dbl(hdr.pfxStart.x, ref minx, ref maxx) - origin_x;
							double starty = normScale * fx_to_dbl(hdr.pfxStart.y, ref miny, ref maxy);
							verts[nverts++] = startx;
							verts[nverts++] = starty;
							flags[nflags++] = 1;
							// The end offset is taken before skipping the header because cb counts
							// the header bytes too.
							int endPolyOffset = bufferOffset + hdr.cb;
							bufferOffset += hdrSize;
							while (bufferOffset < endPolyOffset)
							{
								UnsafeNativeMethods.TTPOLYCURVEHEADER curveHdr = (UnsafeNativeMethods.TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + bufferOffset), typeof(UnsafeNativeMethods.TTPOLYCURVEHEADER));
								bufferOffset += curveHdrSize;
								UnsafeNativeMethods.POINTFX[] pfx = new UnsafeNativeMethods.POINTFX[curveHdr.cpfx];
								for (int i = 0; i < curveHdr.cpfx; ++i)
								{
									pfx[i] = (UnsafeNativeMethods.POINTFX)Marshal.PtrToStructure(new IntPtr(pBuf.ToInt64() + bufferOffset), typeof(UnsafeNativeMethods.POINTFX));
									bufferOffset += fxSize;
								}
								// A line record adds each point as flag 2, unless TooClose judges
								// it to coincide with the previously stored vertex.
								if (curveHdr.wType == TT_PRIM_LINE)
								{
									for (int i = 0; i < curveHdr.cpfx; ++i)
									{
										double x = normScale * fx_to_dbl(pfx[i].x, ref minx, ref maxx) - origin_x;
										double y = normScale * fx_to_dbl(pfx[i].y, ref miny, ref maxy);
										if (!TooClose(x, y, verts[nverts - 2], verts[nverts - 1]))
										{
											verts[nverts++] = x;
											verts[nverts++] = y;
											flags[nflags++] = 2;
										}
									}
								}
								// In a quadratic spline record each point is a control point, and
								// the on-curve anchor between two consecutive controls is their
								// midpoint, except that the last point is itself the final anchor.
								// With points A, B, C: step 0 stores control A and anchor
								// mid(A,B); step 1 stores control B and anchor C.
								if (curveHdr.wType == TT_PRIM_QSPLINE)
								{
									for (int i = 0; i < curveHdr.cpfx - 1; ++i)
									{
										UnsafeNativeMethods.POINTFX p1 = pfx[i];
										UnsafeNativeMethods.POINTFX p2 = pfx[i + 1];
										double control_x = normScale * fx_to_dbl(pfx[i].x, ref minx, ref maxx) - origin_x;
										double control_y = normScale * fx_to_dbl(pfx[i].y, ref miny, ref maxy);
										// A control point on top of the previous vertex is dropped
										// together with its segment.
										if (TooClose(control_x, control_y, verts[nverts - 2], verts[nverts - 1]))
										{
											continue;
										}
										if (i < curveHdr.cpfx - 2)
										{
											p2.x = fx_midpoint(p1.x, p2.x);
											p2.y = fx_midpoint(p1.y, p2.y);
										}
										double anchor_x = normScale * fx_to_dbl(p2.x, ref minx, ref maxx) - origin_x;
										double anchor_y = normScale * fx_to_dbl(p2.y, ref miny, ref maxy);
										// The closeness test between anchor and control is
										// bypassed for character U+F0FA, so its segments are kept
										// even when the two points coincide.
										if (c == '\uF0FA' ||
											!TooClose(anchor_x, anchor_y, control_x, control_y))
										{
											verts[nverts++] = control_x;
											verts[nverts++] = control_y;
											verts[nverts++] = anchor_x;
											verts[nverts++] = anchor_y;
											flags[nflags++] = 3;
											flags[nflags++] = 3;
										}
									}
								}
							}
							// When the last stored point nearly equals the contour start, it is
							// snapped onto the start so the contour closes exactly.
							if (TooClose(startx, starty, verts[nverts - 2], verts[nverts - 1]))
							{
								verts[nverts - 2] = startx;
								verts[nverts - 1] = starty;
							}
							// Each contour ends with a (0,0) vertex carrying flag 95.
							verts[nverts++] = 0; verts[nverts++] = 0; flags[nflags++] = 95; // 01011111
						}
						// The GDI black-box size is replaced by the extent of the parsed outline
						// points.
						width = normScale * (maxx - minx);
						height = normScale * (maxy - miny);
						// A final (0,0) vertex with flag 0 terminates the glyph; the arrays are
						// then trimmed to the entries used, two doubles per flag.
						verts[nverts++] = 0; verts[nverts++] = 0; flags[nflags++] = 0;
						glyphFlags = new byte[nflags];
						Array.Copy(flags, glyphFlags, nflags);
						glyphVertices = original_glyphVertices = new double[2 * nflags];
						Array.Copy(verts, glyphVertices, 2 * nflags);

						DumpGlyphInfo(c);
						return;
					}

					// Any other return from the second call, including GDI_ERROR, throws with the
					// character, the result in hex and the last Win32 error.
					int lastError = Marshal.GetLastWin32Error();
					throw new ApplicationException(string.Format(
						Resources.FailedToRetrieveGlyphException,
						c, result.ToString("X"), lastError));
				}
				finally
				{
					// Free the allocated memory.
					Marshal.FreeHGlobal(pBuf);
				}
			}

			/// <summary>
			/// Builds a copy rotated by 90 degrees, mapping (x,y) to (-y,x), then translates the
			/// outline so its bounding box is centered in a width-by-height box; its advance is
			/// width and its origin sits at the top-left of the box.
			/// </summary>
			private Glyph(Glyph original, double width, double height)
			{
				// rotates the original glyph by 90 degrees and centers it in the given box
				origin_x = 0;
				origin_y = height;
				this.width = width;
				this.height = height;

				inc_x = original_inc_x = width;
				inc_y = 0;
				glyphFlags = new byte[original.glyphFlags.Length];
				Array.Copy(original.glyphFlags, glyphFlags, glyphFlags.Length);
				glyphVertices = original_glyphVertices = new double[original.glyphVertices.Length];

				double minx = Double.MaxValue;
				double maxx = Double.MinValue;
				double miny = Double.MaxValue;
				double maxy = Double.MinValue;

				double x, y;
				for (int i = 0; i < original.glyphVertices.Length; i += 2)
				{
					x = glyphVertices[i + 0] = -original.glyphVertices[i + 1];
					y = glyphVertices[i + 1] = original.glyphVertices[i + 0];

					if (minx > x) minx = x;
					if (maxx < x) maxx = x;
					if (miny > y) miny = y;
					if (maxy < y) maxy = y;
				}

				double origw = Math.Abs(maxx - minx);
				double origh = Math.Abs(maxy - miny);

				// Example: if the rotated points span x from -0.7 to -0.1 (origw 0.6) and width is
				// 1, OverallDx = 0.7 + 0.2 = 0.9, moving the span to 0.2..0.8.
				double OverallDx = -minx + (width - origw) / 2;
				double OverallDy = -miny + (height - origh) / 2;

				for (int i = 0; i < glyphVertices.Length; i += 2)
				{
					glyphVertices[i + 0] += OverallDx;
					glyphVertices[i + 1] += OverallDy;
				}
			}

			static internal IGlyph MakeGlyph(double normScale, IntPtr hdc, char c)
			{
				return new Glyph(normScale, hdc, c);
			}

			static internal IGlyph MakeGlyph(IGlyph original, double width, double height)
			{
				// original must be a Glyph; any other IGlyph becomes null through the as cast.
				return new Glyph(original as Glyph, width, height);
			}

			/// <summary>
			/// Builds a glyph from barcode contours, each a flat x,y list of at least two points;
			/// the first point of a contour gets flag 1, the rest flag 2, each contour is closed
			/// with flag 95 and the glyph ends with flag 0.
			/// </summary>
			static internal IGlyph MakeBarcodeGlyph(ICollection<ICollection<double>> contours)
			{
				Argument.IsNotNull("contours", contours);
				Argument.IsTrue("contours > 0", contours.Count > 0);
				int nverts = contours.Count;
				foreach (ICollection<double> contour in contours)
				{
					Argument.IsTrue("contour.Length > 2 && contour.Length % 2 == 0", contour.Count > 2 && contour.Count % 2 == 0);
					nverts += contour.Count / 2;
				}
				byte[] flags = new byte[nverts + contours.Count + 1];
				double[] verts = new double[2 * (nverts + contours.Count + 1)];
				int nvert = 0;
				int nflag = 0;
				double minx = Double.MaxValue;
				double miny = Double.MaxValue;
				double maxx = Double.MinValue;
				double maxy = Double.MinValue;
				foreach (ICollection<double> contour in contours)
				{
					double[] inverts = new double[contour.Count];
					contour.CopyTo(inverts, 0);
					for (int i = 0; i < inverts.Length; i += 2)
					{
						if (minx > inverts[i]) minx = inverts[i];
						if (maxx < inverts[i]) maxx = inverts[i];
						if (miny > inverts[i + 1]) miny = inverts[i + 1];
						if (maxy < inverts[i + 1]) maxy = inverts[i + 1];

						verts[nvert++] = inverts[i];
						verts[nvert++] = inverts[i + 1];
						flags[nflag++] = i == 0 ? (byte)1 : (byte)2;
					}
					verts[nvert++] = 0; verts[nvert++] = 0; flags[nflag++] = 95; // 01011111
				}
				verts[nvert++] = 0; verts[nvert++] = 0; flags[nflag++] = 0; // 00000000

				// The result is scaled so its height is 1 and shifted so the box minimum is at 0;
				// e.g. a box with x 10..40 and y 0..20 gives normalizer 0.05, width 1.5 and height
				// 1.
				double width = maxx - minx;
				double height = maxy - miny;
				// Contours whose points all lie on one horizontal or vertical line are rejected,
				// which also keeps the division by height safe.
				Argument.IsTrue("width > 0 && height > 0", width > 0 && height > 0);
				double normalizer = 1 / height;
				width *= normalizer;
				height *= normalizer;
				for (int i = 0; i < verts.Length; i++)
				{
					verts[i] = (verts[i] - (i % 2 == 0 ? minx : miny)) * normalizer;
				}
				return new Glyph(0, 0, width, height, width, height, flags, verts);
			}

			public double OriginX
			{
				get { return origin_x; }
			}

			public double OriginY
			{
				get { return origin_y; }
			}

			public double Width
			{
				get { return width; }
			}

			public double Height
			{
				get { return height; }
			}

			public double IncX
			{
				get
				{
					// Under legacy 1.28 behavior or the ValdanoMark option, the advance first
					// computed for the glyph is returned instead of inc_x.
					if (LegacyBehavior.IsLegacy(1.28) || IncubatorOptions.ValdanoMark)
						return original_inc_x;
					return inc_x;
				}
			}

			public double IncY
			{
				get { return inc_y; }
			}

			public byte[] Flags
			{
				get { return glyphFlags; }
			}

			public double[] Vertices
			{
				get
				{
					// Under the same legacy switch the vertex array first built is returned
					// instead of glyphVertices.
					if (LegacyBehavior.IsLegacy(1.28) || IncubatorOptions.ValdanoMark)
						return original_glyphVertices;
					return glyphVertices;
				}
			}

			/// <summary>
			/// Converts a 16.16 fixed value to double, integer part plus fract/65536 (value 2,
			/// fract 32768 gives 2.5), and widens the min/max range passed in.
			/// </summary>
			static private double fx_to_dbl(UnsafeNativeMethods.FIXED p, ref double min, ref double max)
			{
				double retval = p.value + p.fract * 1.52587890625e-005; // 1/65536

				// calculate bounding box
				if (retval < min) min = retval;
				if (retval > max) max = retval;

				return retval;
			}

			/// <summary>
			/// Averages two 16.16 fixed values by packing each into one 32-bit int: 1.0 (65536) and
			/// 2.5 (163840) give 114688, split into value 1 and fract 49152, i.e. 1.75. The
			/// division truncates toward zero.
			/// </summary>
			static private UnsafeNativeMethods.FIXED fx_midpoint(UnsafeNativeMethods.FIXED a, UnsafeNativeMethods.FIXED b)
			{
				int int_a = (a.value << 16) + a.fract;
				int int_b = (b.value << 16) + b.fract;
				int int_retval = (int_a + int_b) / 2;

				UnsafeNativeMethods.FIXED retval;
				retval.fract = (UInt16)(int_retval & 0xffff);
				retval.value = (Int16)(int_retval >> 16);

				return retval;
			}
		}

		private partial class FontAndStyle : IFontAndStyle, IDisposable
		{
			/// <summary>
			/// Backed by the static gdtStandard field, so the setting is shared by every
			/// FontAndStyle.
			/// </summary>
			public static GdtStandard GdtStandard
			{
				get { return gdtStandard; }
				set { gdtStandard = value; }
			}

			private void DumpFontAndStyleInfo()
			{
			}

			/// <summary>
			/// Looks through the value names of fontsKey for one equal to fontName, or fontName
			/// followed right away by " (", such as "Roman (X)" for "Roman"; the first such value
			/// whose data ends in .fon is used. Returns false when none is found, the file is
			/// missing or parsing fails.
			/// </summary>
			private bool MakeStrokeFontAndStyle()
			{
				// enumerate all font entries to find a stroke font with a matching name
				string[] valueNames = fontsKey.GetValueNames();
				string fonFile = string.Empty;
				foreach (string valueName in valueNames)
				{
					if (valueName.StartsWith(fontName) &&
						(
						valueName == fontName ||
						valueName.IndexOf(" (") == fontName.Length
						)
					  )
					{
						string tempFonFile = fontsKey.GetValue(valueName, string.Empty) as string;
						if (tempFonFile.EndsWith(".fon", StringComparison.InvariantCultureIgnoreCase))
						{
							fonFile = tempFonFile;
							break;
						}
					}
				}
				if (string.IsNullOrEmpty(fonFile)) return false;

				// prefix system fonts directory to the font file, if necessary
				if (!Path.IsPathRooted(fonFile))
				{
					// Relative file names resolve to the Fonts folder beside the system directory;
					// only these resolved paths are checked for existence here.
					fonFile = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.SystemDirectory), "Fonts"), fonFile);
					if (!File.Exists(fonFile))
						return false;
				}

				// optionally ignore horizontal expansion (by design for certain stroke fonts)
				bool ignoreHorizontalScale = false;
				// For Modern, Roman and Script the resolution-based horizontal scale is skipped,
				// so their x coordinates keep the factor 1.0.
				if (fontName.Equals("Modern", StringComparison.InvariantCultureIgnoreCase) ||
					fontName.Equals("Roman", StringComparison.InvariantCultureIgnoreCase) ||
					fontName.Equals("Script", StringComparison.InvariantCultureIgnoreCase))
					ignoreHorizontalScale = true;

				// finally, manage to get the font
				if (!ParseFonFile(fonFile, ignoreHorizontalScale))
					return false;

				// Stroke fonts are used only in regular style, and strokeFont marks this instance
				// as built from .fon data.
				fontStyle = FontStyle.Regular;
				strokeFont = true;
				return true;
			}

			private bool ParseFonFile(string path, bool ignoreHorizontalScale)
			{
				// Any exception while reading the file makes the result false; a face name that
				// differs from fontName also returns false, but only after the glyphs and
				// character range have already been filled.
				bool retval = true; // optimistic to the end

				FonFile fonFile = null;
				try
				{
					fonFile = new FonFile(path, ignoreHorizontalScale);
				}
				catch
				{
					retval = false;
				}

				if (fonFile == null) return false;

				// ensure the face names match or the reality of an implicit font style will rear its ugly head later...
				if (fontName != fonFile.faceName) retval = false;

				NormalizeStrokeFont(fonFile);

				firstCharCode = fonFile.fntHeader.dfFirstChar;
				lastCharCode = fonFile.fntHeader.dfLastChar;

				// The file's default character is taken only when it lies within the first..last
				// range; otherwise defaultCharCode keeps its previous value.
				if (fonFile.fntHeader.dfDefaultChar >= firstCharCode &&
					fonFile.fntHeader.dfDefaultChar <= lastCharCode) defaultCharCode = fonFile.fntHeader.dfDefaultChar;

				return retval;
			}

			/// <summary>
			/// Uses the vertical extent of 'T' as one normalized unit: normScale = 1/(max-min) and
			/// dy = -min, e.g. 'T' spanning y 2..22 gives normScale 0.05 and dy -2. The font must
			/// contain 'T', since its glyph index is code minus dfFirstChar.
			/// </summary>
			private void NormalizeStrokeFont(FonFile fonFile)
			{
				// Ascent and descent start at opposite extremes so the first glyph sets both.
				ascent = -1e7;
				descent = 1e7;
				family = UnsafeNativeMethods.FontFamilies.UNKNOWN;

				// determine normalized scale
				int ch = Convert.ToInt32('T');
				List<List<double>> tContour = fonFile.chars[ch - fonFile.fntHeader.dfFirstChar];
				double minVert = int.MaxValue;
				double maxVert = int.MinValue;
				foreach (List<double> l in tContour)
				{
					for (int i = 1; i < l.Count; i += 2)
					{
						minVert = Math.Min(minVert, l[i]);
						maxVert = Math.Max(maxVert, l[i]);
					}
				}

				normScale = 1 / (maxVert - minVert);
				double dy = -minVert;
				int xHeightChar = Convert.ToInt32('a');

				// normalize values and calculate bounding box
				for (int ch1 = fonFile.fntHeader.dfFirstChar; ch1 <= fonFile.fntHeader.dfLastChar; ch1++)
				{
					// Each glyph's advance is its own charWidth entry for proportional fonts or
					// dfPixWidth for fixed-pitch ones, multiplied by the file's horizontal scale.
					IGlyph glyph = new Glyph(normScale, fonFile.chars[ch1 - fonFile.fntHeader.dfFirstChar],
						dy, (fonFile.charWidth != null ? fonFile.charWidth[ch1 - fonFile.fntHeader.dfFirstChar] : fonFile.fntHeader.dfPixWidth) * fonFile.horizontalScale,
						(fontStyle & FontStyle.Italic) != 0);

					// Codes in the frequently used range go to the array, indexed from
					// minFrequentlyUsedCode; all other codes go to the glyphs map keyed by the
					// character.
					if (ch1 >= minFrequentlyUsedCode && ch1 <= maxFrequentlyUsedCode)
					{
						frequentlyUsedGlyphs[ch1 - minFrequentlyUsedCode] = glyph;
					}
					else
					{
						glyphs[char.ConvertFromUtf32(ch1)[0]] = glyph;
					}

					ascent = Math.Max(ascent, glyph.OriginY);
					descent = Math.Min(descent, glyph.OriginY - glyph.Height);

					// we'll use the height of lower case 'a' as our x-height default
					if (ch1 == xHeightChar) strikeoutPosition = 0.5 * glyph.OriginY;
				}

				// Line gap is a tenth of the ascent and the underscore sits at half the descent.
				lineGap = ascent / 10;
				underscorePosition = 0.5 * descent;
			}

			/// <summary>
			/// Keeps every argument of a GDI CreateFont call so the same font can be created again,
			/// for example at another height.
			/// </summary>
			private class FontParams
			{
				int nHeight;
				int nWidth;
				int nEscapement;
				int nOrientation;
				int fnWeight;
				uint fdwItalic;
				uint fdwUnderline;
				uint fdwStrikeOut;
				uint fdwCharSet;
				uint fdwOutputPrecision;
				uint fdwClipPrecision;
				uint fdwQuality;
				uint fdwPitchAndFamily;
				string lpszFace;

				/// <summary>
				/// Records the arguments in a new FontParams returned through fontParams, and
				/// returns the HFONT created from them.
				/// </summary>
				internal static IntPtr CreateFont(int nHeight, int nWidth,
					int nEscapement, int nOrientation, int fnWeight,
					uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut,
					uint fdwCharSet, uint fdwOutputPrecision,
					uint fdwClipPrecision, uint fdwQuality,
					uint fdwPitchAndFamily, string lpszFace, out FontParams fontParams)
				{
					fontParams = new FontParams(nHeight, nWidth, nEscapement, nOrientation,
						fnWeight, fdwItalic, fdwUnderline, fdwStrikeOut,
						fdwCharSet, fdwOutputPrecision,
						fdwClipPrecision, fdwQuality,
						fdwPitchAndFamily, lpszFace);

					return fontParams.CreateFont();
				}

				/// <summary>
				/// The new height is stored in the record and is used by every later CreateFont
				/// call.
				/// </summary>
				internal IntPtr CreateFont(int nHeight)
				{
					this.nHeight = nHeight;
					return CreateFont();
				}

				internal IntPtr CreateFont()
				{
					return UnsafeNativeMethods.CreateFont(
						nHeight, nWidth, nEscapement, nOrientation,
						fnWeight, fdwItalic, fdwUnderline, fdwStrikeOut,
						fdwCharSet, fdwOutputPrecision, fdwClipPrecision,
						fdwQuality, fdwPitchAndFamily, lpszFace);
				}

				internal string Dump()
				{
					return string.Format("FontParams: fnWeight = {0}, fdwItalic = {1}, lpszFace = {2}",
						fnWeight, fdwItalic, lpszFace);
				}

				private FontParams(int nHeight, int nWidth,
					int nEscapement, int nOrientation, int fnWeight,
					uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut,
					uint fdwCharSet, uint fdwOutputPrecision,
					uint fdwClipPrecision, uint fdwQuality,
					uint fdwPitchAndFamily, string lpszFace)
				{
					this.nHeight = nHeight;
					this.nWidth = nWidth;
					this.nEscapement = nEscapement;
					this.nOrientation = nOrientation;
					this.fnWeight = fnWeight;
					this.fdwItalic = fdwItalic;
					this.fdwUnderline = fdwUnderline;
					this.fdwStrikeOut = fdwStrikeOut;
					this.fdwCharSet = fdwCharSet;
					this.fdwOutputPrecision = fdwOutputPrecision;
					this.fdwClipPrecision = fdwClipPrecision;
					this.fdwQuality = fdwQuality;
					this.fdwPitchAndFamily = fdwPitchAndFamily;
					this.lpszFace = lpszFace;
				}
			}

			#region .fon file reader
			/// <summary>
			/// Reads a vector font from a 16-bit .fon executable: MZ header, then NE header, then
			/// the resource table to find the font resource, whose FNT header, character table,
			/// face name and stroke data are read in that order.
			/// </summary>
			private class FonFile
			{
				#region WinFile structs
				// start of MZ header
				struct WinMZHeaderRec
				{
					/// <summary>
					/// Offset of the NE header, read from the MZ header.
					/// </summary>
					internal uint lfnew;
					internal WinMZHeaderRec(long offset, BinaryReader br)
					{
						br.BaseStream.Seek(offset, SeekOrigin.Begin);
						byte[] signature = new byte[2];
						if (br.Read(signature, 0, signature.Length) != signature.Length)
							throw new FileFormatException();
						if (signature[0] != 0x4d || signature[1] != 0x5a)
							throw new NotSupportedException();

						// The 2 signature bytes plus 58 skipped bytes place the read of lfnew at
						// offset 60 of the MZ header.
						Skip(58, br);
						lfnew = br.ReadUInt32();
					}
				}

				// start of NE header
				struct WinNEHeaderRec
				{
					internal ushort resource_tab_offset;
					internal ushort rname_tab_offset;
					internal WinNEHeaderRec(long offset, BinaryReader br)
					{
						br.BaseStream.Seek(offset, SeekOrigin.Begin);
						byte[] signature = new byte[2];
						if (br.Read(signature, 0, signature.Length) != signature.Length)
							throw new FileFormatException();
						if (signature[0] != 0x4E || signature[1] != 0x45)
							throw new NotSupportedException("Only New Executable (NE) for 16-bit Windows supported");

						// Skipping 34 bytes after the signature places the resource and
						// resident-name table offsets at bytes 36 and 38 of the NE header.
						Skip(34, br);
						resource_tab_offset = br.ReadUInt16();
						rname_tab_offset = br.ReadUInt16();
					}
				}

				// WIN_FNT header
				internal class WinFNTHeaderRec
				{
					internal ushort dfVersion;
					internal uint dfSize;
					byte[] dfCopyright;
					internal ushort dfType;
					internal ushort dfPoints;
					internal ushort dfVertRes;
					internal ushort dfHorizRes;
					internal ushort dfAscent;
					internal ushort dfInternalLeading;
					internal ushort dfExternalLeading;
					internal byte dfItalic;
					internal byte dfUnderline;
					internal byte dfStrikeOut;
					internal ushort dfWeight;
					internal byte dfCharSet;
					internal ushort dfPixWidth;
					internal ushort dfPixHeight;
					internal byte dfPitchAndFamily;
					internal ushort dfAvgWidth;
					internal ushort dfMaxWidth;
					internal byte dfFirstChar;
					internal byte dfLastChar;
					internal byte dfDefaultChar;
					internal byte dfBreakChar;
					internal ushort dfWidthBytes;
					internal uint dfDevice;
					internal uint dfFace;
					internal uint dfBitsPointer;
					internal uint dfBitsOffset;
					internal byte dfReserved;
					internal uint dfFlags;
					internal ushort dfAspace;
					internal ushort dfBspace;
					internal ushort dfCspace;
					internal uint dfColorPointer;
				#endregion

					internal WinFNTHeaderRec(long offset, BinaryReader br)
					{
						br.BaseStream.Seek(offset, SeekOrigin.Begin);
						dfVersion = br.ReadUInt16();
						dfSize = br.ReadUInt32();
						dfCopyright = new byte[60];
						if (br.Read(dfCopyright, 0, dfCopyright.Length) != dfCopyright.Length)
							throw new FileFormatException();
						dfType = br.ReadUInt16();
						// Bit 0 of dfType marks a vector font; raster fonts are rejected.
						if ((dfType & 0x0001) == 0)
							throw new NotSupportedException("Only vector fonts supported");
						dfPoints = br.ReadUInt16();
						dfVertRes = br.ReadUInt16();
						dfHorizRes = br.ReadUInt16();
						dfAscent = br.ReadUInt16();
						dfInternalLeading = br.ReadUInt16();
						dfExternalLeading = br.ReadUInt16();
						dfItalic = br.ReadByte();
						dfUnderline = br.ReadByte();
						dfStrikeOut = br.ReadByte();
						dfWeight = br.ReadUInt16();
						dfCharSet = br.ReadByte();
						dfPixWidth = br.ReadUInt16();
						dfPixHeight = br.ReadUInt16();
						dfPitchAndFamily = br.ReadByte();
						dfAvgWidth = br.ReadUInt16();
						dfMaxWidth = br.ReadUInt16();
						dfFirstChar = br.ReadByte();
						dfLastChar = br.ReadByte();
						dfDefaultChar = br.ReadByte();
						dfBreakChar = br.ReadByte();
						dfWidthBytes = br.ReadUInt16();
						dfDevice = br.ReadUInt32();
						dfFace = br.ReadUInt32();
						dfBitsPointer = br.ReadUInt32();
						dfBitsOffset = br.ReadUInt32();

						// Version 2.0 and 3.0 headers carry dfReserved; only 3.0 adds the flags,
						// spacing and color fields and 16 more reserved bytes, so the read
						// position ends up at the character table for each version.
						if (dfVersion == 0x200 || dfVersion == 0x300)
						{
							dfReserved = br.ReadByte();
						}

						if (dfVersion == 0x300)
						{
							dfFlags = br.ReadUInt32();
							dfAspace = br.ReadUInt16();
							dfBspace = br.ReadUInt16();
							dfCspace = br.ReadUInt16();
							dfColorPointer = br.ReadUInt32();
						}

						if (dfVersion == 0x300)
						{
							byte[] dfReserved1 = new byte[16];
							if (br.Read(dfReserved1, 0, dfReserved1.Length) != dfReserved1.Length)
								throw new FileFormatException();
						}
					}
				}

				/// <summary>
				/// Reads and discards n bytes; a short read throws FileFormatException.
				/// </summary>
				static void Skip(int n, BinaryReader br)
				{
					byte[] data = new byte[n];
					if (br.Read(data, 0, data.Length) != data.Length)
						throw new FileFormatException();
				}

				private void LoadFonFile(string fontPath, bool ignoreHorizontalScale)
				{
					using (BinaryReader br = new BinaryReader(File.Open(fontPath, FileMode.Open, FileAccess.Read, FileShare.Read)))
					{
						try
						{
							WinMZHeaderRec mzHeader = new WinMZHeaderRec(0, br);
							WinNEHeaderRec neHeader = new WinNEHeaderRec(mzHeader.lfnew, br);

							uint offset = mzHeader.lfnew + neHeader.resource_tab_offset;
							br.BaseStream.Seek(offset, SeekOrigin.Begin);
							// The first word of the resource table is the alignment shift applied
							// to resource offsets.
							ushort shiftCount = br.ReadUInt16();
							long fileOffset = 0;
							while (true)
							{
								ushort typeID = br.ReadUInt16();
								if (typeID == 0)
									break;
								ushort resourceCount = br.ReadUInt16();
								uint reserved = br.ReadUInt32();
								// Type ID 0x8008 is RT_FONT with the integer-ID bit set; the
								// offset of its first resource, shifted by the alignment, locates
								// the FNT header. Other types are passed over by skipping their
								// 12-byte resource entries.
								if (typeID == 0x8008)
								{
									ushort resoureOffset = (ushort)(br.ReadUInt16() << shiftCount);
									ushort resourceLength = br.ReadUInt16();
									fileOffset = resoureOffset;
									break;
								}
								br.BaseStream.Seek(resourceCount * 12, SeekOrigin.Current);
							}

							// If no font resource is found, fileOffset stays 0 and the header is
							// read from the start of the file.
							fntHeader = new WinFNTHeaderRec(fileOffset, br);

							if (fntHeader.dfVersion == 0x300)
							{
								// Version 3.0 fonts flag fixed pitch in bit 0 of dfFlags; older
								// ones are fixed pitch when dfPixWidth is nonzero.
								fixedPitch = (fntHeader.dfFlags & 0x1) != 0;
							}
							else
							{
								fixedPitch = fntHeader.dfPixWidth != 0;
							}

							// One entry more than the number of characters, so charOffset[i + 1]
							// always bounds character i; e.g. first 32 and last 126 give 95
							// characters and 96 entries.
							int charCount = fntHeader.dfLastChar - fntHeader.dfFirstChar + 2;
							charOffset = new ushort[charCount];
							if (!fixedPitch)
							{
								charWidth = new ushort[charCount];
							}

							// The table directly follows the header; proportional fonts store a
							// width after each offset.
							for (int i = 0; i < charCount; ++i)
							{
								charOffset[i] = br.ReadUInt16();
								if (!fixedPitch)
								{
									charWidth[i] = br.ReadUInt16();
								}
							}


							long faceOffset = fileOffset + fntHeader.dfFace;
							br.BaseStream.Seek(faceOffset, SeekOrigin.Begin);
							// The face name is a zero-terminated byte string at dfFace within the
							// resource; each byte becomes the character with the same code.
							byte data = br.ReadByte();
							while (data != 0)
							{
								faceName += Char.ConvertFromUtf32(data);
								data = br.ReadByte();
							}

							// Stroke coordinates take one byte each when dfPixHeight is below 127,
							// and two otherwise.
							int bytesPerEntry = fntHeader.dfPixHeight < 127 ? 1 : 2;
							long vectorOffset = fileOffset + fntHeader.dfBitsOffset;
							br.BaseStream.Seek(vectorOffset, SeekOrigin.Begin);

							if (!ignoreHorizontalScale)
							{
								// Scales x by vertical over horizontal resolution to correct the
								// aspect; e.g. 96 over 120 gives 0.8.
								horizontalScale = ((double)fntHeader.dfVertRes) / fntHeader.dfHorizRes;
							}

							// The stream is positioned once at the stroke data and never moved per
							// character, so the data is consumed in table order, with charOffset
							// only bounding how many bytes each character takes.
							for (int i = 0; i < charCount - 1; ++i)
							{
								List<List<double>> charRecord = new List<List<double>>();
								chars.Add(charRecord);

								int n = bytesPerEntry * charOffset[i];
								int end = bytesPerEntry * charOffset[i + 1];

								double x = 0;
								// The pen starts at the top of the cell and y decreases by each
								// deltay, turning the file's downward y into upward coordinates.
								double y = fntHeader.dfPixHeight;
								List<double> lineRecord = null;

								while (n < end)
								{
									int deltax;
									if (bytesPerEntry == 1)
									{
										sbyte signedDeltax = br.ReadSByte();
										// The smallest value of the entry size is a pen-up marker:
										// the polyline so far is saved and a new one begins.
										deltax = signedDeltax <= -128 ? int.MinValue : signedDeltax;
									}
									else
									{
										short signedDeltax = br.ReadInt16();
										deltax = signedDeltax == short.MinValue ? int.MinValue : signedDeltax;
									}
									n += bytesPerEntry;
									if (deltax == int.MinValue)
									{
										if (lineRecord != null)
										{
											charRecord.Add(lineRecord);
										}
										lineRecord = new List<double>();
									}
									else
									{
										int deltay;
										if (bytesPerEntry == 1)
										{
											deltay = br.ReadSByte();
										}
										else
										{
											deltay = br.ReadInt16();
										}
										n += bytesPerEntry;
										x += deltax;
										y -= deltay;
										// Only the stored copy of x is scaled; the pen position
										// stays in file units, so deltas keep accumulating
										// correctly.
										lineRecord.Add(x * horizontalScale);
										lineRecord.Add(y);
									}
								}
								// The last open polyline of the character is saved here because no
								// pen-up follows it.
								if (lineRecord != null)
								{
									charRecord.Add(lineRecord);
								}
							}
						}
						finally
						{
							br.Close();
						}
					}
				}

				internal WinFNTHeaderRec fntHeader;
				private bool fixedPitch;
				internal string faceName;
				ushort[] charOffset;
				internal ushort[] charWidth;

				/// <summary>
				/// Per character, indexed by code minus dfFirstChar: a list of polylines, each a
				/// flat list of x,y values.
				/// </summary>
				internal List<List<List<double>>> chars = new List<List<List<double>>>();
				internal double horizontalScale = 1.0;

				internal FonFile(string fontPath, bool ignoreHorizontalScale)
				{
					LoadFonFile(fontPath, ignoreHorizontalScale);
				}
			}
			#endregion
		}
	}
}
