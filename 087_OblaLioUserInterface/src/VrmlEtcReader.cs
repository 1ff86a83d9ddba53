/*
 * Reads a VRML or PLY mesh file into lists of triangles, each entry pairing a flat point array,
 * three points per triangle, with a color array holding one color per triangle or a single shared
 * color. Callers use Create, then Read, which opens the file, sets LengthFactor and runs either
 * the VRML pass or the PLY header and body passes, and finally Dispose to close the stream. All
 * text parsing goes through Next, a tokenizer whose position, current line and current token live
 * in fields that every parse helper reads and advances. The VRML pass gathers points, faces and
 * colors for each Shape and triangulates them by ear clipping when the Shape's braces close. The
 * PLY pass records property layouts and byte offsets from the header, then reads vertices and
 * faces as text or binary and splits quads and strips into triangles.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Numeric;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using OblaLio.Geometry;
using Matrix=OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
	
	/// <summary>
	/// Owns the FileStream that Read opens until Dispose closes it; one instance holds the state of
	/// a single read, and AddVRML clears its working lists between shapes instead of reallocating
	/// them.
	/// </summary>
	public class VrmlEtcReader : IDisposable
	{
		/// <summary>
		/// Private, so instances come from Create; the working lists start empty and allVertices
		/// stays null until a VRML or PLY pass allocates it.
		/// </summary>
		private VrmlEtcReader(string fn, FileTypes ft, LengthType? lt)
		{
			sb = new StringBuilder();
			fileName = fn;
	 		fileType = ft;
			lengthType = lt;
			vrmlEtcReader = null;
            vrmlEtcStream = null;
            allVertices = null;
			elements = null;
			points = new List<Point3D>();
			polygons = new List<IList<int>>();
			triangles = new List<int>();
			colors = new List<ColorValue>();
			colorIndices = new List<int>();
			vertexSizes = new List<int>();
			faceSizes = new List<int>();
			vertexTypes = new List<VEType>();
			faceTypes = new List<VEType>();
			// Four-byte scratch buffer that binary reads fill before BitConverter turns it into a
			// float or int.
			bbb = new byte[4];
			// Commas separate values in VRML as blanks do.
			dels = new char[] { ' ', '\t', ',' };
			// RemoveEmptyEntries keeps runs of delimiters from producing empty tokens, so a line
			// of only blanks yields zero tokens and Next reads on.
			opts = StringSplitOptions.RemoveEmptyEntries;
			// BLE marks data whose bytes must be reversed on this machine.
			le = BitConverter.IsLittleEndian;
			
		}
	
		/// <summary>
		/// Null before a read and after any read that threw; otherwise one tuple per VRML Shape
		/// that produced triangles, or a single tuple for a PLY file. In each point array, entries
		/// 3t, 3t+1 and 3t+2 are the corners of triangle t.
		/// </summary>
		public List<Tuple<Point3D[],ColorValue[]>> AllVertices
		{ 
			get { return allVertices; }
		}
	
		/// <summary>
		/// Counts lines consumed by Next; it is static, so every instance shares it, and each Read
		/// resets it to zero.
		/// </summary>
		static int lineNum;
		
		/// <summary>
		/// Only builds the reader; nothing is opened until Read.
		/// </summary>
		public static VrmlEtcReader Create(string fn, FileTypes ft, LengthType? lt)
		{
			return new VrmlEtcReader(fn, ft, lt);
		}
		

		/// <summary>
		/// Returns true only when at least one triangle set reached allVertices. Any exception
		/// thrown while parsing, such as a helper reaching end of file in the middle of a node, is
		/// caught here, and allVertices is then set to null so the property reports nothing. The
		/// file stream stays open after Read returns; Dispose closes it.
		/// </summary>
		public bool Read(IProgressTrackerTask progressTask )
		{
			try
			{
				lineNum = 0;
				// Opened once here; ReadBodyPLY reopens it by name if the BinaryReader used for
				// binary data has closed it.
				vrmlEtcStream = File.OpenRead(fileName);
				// VRML coordinates always use metres. PLY uses the caller's length type when one
				// is given. It is set before the read, because ReadPointsPLY scales by it.
				if (fileType != FileTypes.VRML && lengthType.HasValue)
					LengthFactor = 1.0/UnitsHelper.GetModelerLengthFactor(lengthType.Value, LengthScale.Base);
				else
					LengthFactor = 1.0 / UnitsHelper.GetModelerLengthFactor(LengthType.Meters, LengthScale.Base);
				// File types other than VRML and PLY read nothing, leave allVertices null and make
				// Read return false.
				if (fileType == FileTypes.VRML)
					ReadVrml(progressTask );
				else if (fileType == FileTypes.PLY)
				{
					// ReadHeaderPLY returns true only when the header declared a vertex_indices or
					// vertex_index list, so a PLY file without such a list yields false.
					if (ReadHeaderPLY(progressTask ))
						ReadBodyPLY();
				}
			}
			catch (System.Exception )
			{
				allVertices = null;
			}
			return (allVertices != null && allVertices.Count > 0);
		}

		/// <summary>
		/// Returns the next token, reading further lines as needed and skipping lines with no
		/// tokens, and returns null at end of stream. Tokens split on blanks, tabs and commas, and
		/// any bracket or brace glued to other text becomes a token of its own, so "point [1.0"
		/// yields point, [ and 1.0. Characters after the last newline are dropped, since reaching
		/// end of stream clears the partial line before returning null.
		/// </summary>
		string Next()
		{
			for (;;)
			{
				// ii == nn means the tokens of the current line are used up; callers set ii = nn
				// to discard the rest of a line.
				if (ii == nn)
				{
					nn = 0;
					
					while (nn == 0)
					{
						int c;
						for (;;)
						{
							// Reads one char at a time so that charPos stays an exact count of
							// consumed characters, which ReadHeaderPLY turns into the start offset
							// of binary data.
							c = vrmlEtcReader.Read();
							if (c < 0)
							{
								sb.Clear();
								break;
							}
							// Counted before the carriage-return and newline checks, so line
							// terminators are included in the offset.
							charPos++;

							char cc = (char)c;
							if (cc == '\r')
								continue;

							if (cc == '\n')
								break;
							sb.Append(cc);
						}
						if (c < 0)
							return null;

						lineNum++;
						line = sb.ToString();
						sb.Clear();
						ss = line.Split(dels, opts);
						nn = ss.Length;
						// Splits each token longer than one char at its first bracket or brace
						// into prefix, bracket and suffix. Example: the token "a]b" becomes "a",
						// "]" and "b"; j moves past the prefix onto the bracket, and the loop's
						// j++ then lands on the suffix, so a suffix holding further brackets, as
						// in "}}", is split again on the next step.
						for (int j = 0; j < nn; j++)
						{
							int q = ss[j].Length;
							// A one-char token needs no split even when it is a bracket.
							if (q == 1)
								continue;
							for (int j2 = 0; j2 < q; j2++)
							{
								if (ss[j][j2] == '[' || ss[j][j2] == ']'
									|| ss[j][j2] == '{' || ss[j][j2] == '}')
								{
									int kadd1 = 0;
									int kadd2 = 0;
									IList<string> lstTmp = new List<string>();
									for (int k = 0; k < nn; k++)
										lstTmp.Add(ss[k]);
										
									if (j2 > 0)
									{
										string sss = ss[j].Substring(0, j2);
										lstTmp.Insert(j + 1, sss);	
										kadd1++;
									}
									string ss1 = ss[j].Substring(j2, 1);
									lstTmp.Insert(j + 1 + kadd1, ss1);

									if (j2 < q - 1)
									{
										string ss2 = ss[j].Substring(j2 + 1, q - j2 - 1);
										lstTmp.Insert(j + 2 + kadd1, ss2);
										kadd2++;
									}

									lstTmp.RemoveAt(j);

									ss = lstTmp.ToArray();
									j += kadd1;
									// The bracket takes the removed token's slot, and the prefix
									// and suffix, when present, are extra, so the count grows by
									// kadd1 + kadd2.
									nn += kadd1 + kadd2;
									break;
								}
							}
						}
					}
					ii = 0;
				}
				// ii now indexes the next unread token of ss.
				return ss[ii++];
			}
		}

		/// <summary>
		/// Has no body; each call marks a token that does not match what the grammar expects, and
		/// parsing carries on regardless.
		/// </summary>
		static void DebugAssertFalse()
		{
		}

		/// <summary>
		/// Consumes the next token and, when it is an opening brace, everything up to its matching
		/// closing brace. ReadVrml uses it to skip a DirectionalLight node so that a color token
		/// inside it does not reach ReadColorsVRML. A token other than an opening brace is consumed
		/// and dropped.
		/// </summary>
		void FindClosingBrace()
		{
			for (;;)
			{
				// level counts open braces; each { adds one and each } removes one, so nested
				// nodes close before the loop ends.
				int level = 0;
				w = Next();
					
				if (w.Equals("{"))
				{
					level++;
					while (level > 0)
					{
						w = Next();
						if (w.Equals("{"))
							level++;
						else if (w.Equals("}"))
							level--;
					}
				}

				break;
			}
		}

		/// <summary>
		/// Parses w and the next two tokens into r0, r1 and r2 with the invariant culture, so the
		/// decimal separator is always '.', whatever the machine's locale. It stops at the first
		/// token that does not parse and leaves that token in w, which is how callers find the
		/// closing bracket of a list.
		/// </summary>
		bool ReadThreeDoubles()
		{
			for (;;)
			{
				IFormatProvider fd = System.Globalization.CultureInfo.InvariantCulture;
				ok = Double.TryParse(w, System.Globalization.NumberStyles.Float, fd, out r0);
				if (ok)
				{
					w = Next();
					ok = Double.TryParse(w, System.Globalization.NumberStyles.Float, fd, out r1);
				}
				if (ok)
				{
					w = Next();
					ok = Double.TryParse(w, System.Globalization.NumberStyles.Float, fd, out r2);
				}
				return ok;
			}
		}

		/// <summary>
		/// Collects integers from w onward into one polygon until a -1 separator, then stores it. A
		/// token that is not an integer, normally the closing bracket, ends the list with false and
		/// drops the integers read so far, so a last face not followed by -1 is lost. Example: the
		/// tokens 0 1 2 -1 add polygon {0,1,2} and return true.
		/// </summary>
		bool ReadThreeOrMoreInts()
		{
			for (;;)
			{
				IList<int> iList = new List<int>();
				
				for (;;)
				{
					ok = int.TryParse(w, out a3);
					if (!ok)
						return false;
					if (a3 == -1)
						break;
					iList.Add(a3);
					w = Next();
				}
				
				if (ok)
					polygons.Add(iList);
				return ok;
			}
		}


		/// <summary>
		/// Reads the bracketed list after a point keyword as x y z triples into points, stopping at
		/// the first token that is not a number, normally the closing bracket. A token starting
		/// with '#' at the start of a triple discards the rest of that line by setting ii to nn.
		/// </summary>
		void ReadPointsVRML()
		{
			for (;;)
			{
				w = Next();
				if (!w.Equals("["))
					DebugAssertFalse();
				
				ok = true;
				while (ok)
				{
					w = Next();
					if (w[0] == '#')
						ii = nn;
					else
					{
						ok = ReadThreeDoubles();
						if (ok)
							points.Add(new Point3D(r0,r1,r2));
					}
				}

				if (!w.Equals("]"))
					DebugAssertFalse();
				return;
			}
		}

		/// <summary>
		/// Handles both a color list and a single diffuse color. Leading color, Color and { tokens
		/// are skipped, so a nesting of color Color { color [ ... ] } still reaches the bracket.
		/// Components from 0 to 1 are scaled to 0 to 255 by Convert.ToInt32, which rounds halves to
		/// even: 0.8 gives 204, and 0.5 gives 127.5, rounded to 128.
		/// </summary>
		void ReadColorsVRML()
		{
			for (;;)
			{
				w = Next();
				while (w.Equals("color") || w.Equals("Color") || w.Equals("{"))
					w = Next();
				// A bracket starts a list of per-face or per-vertex colors, appended to colors.
				if (w.Equals("["))
				{
					ok = true;
					while (ok)
					{
						w = Next();
						ok = ReadThreeDoubles();
						if (ok)
						{
							color = new ColorValue(Convert.ToInt32(255*r0),Convert.ToInt32(255*r1),Convert.ToInt32(255*r2));
							colors.Add(color);
						}
					}
					if (!w.Equals("]"))
						DebugAssertFalse();
				}
				else // single color value, not a list
				{
					// Here w already holds the first number, so ReadThreeDoubles parses it without
					// calling Next first; the result becomes shape_color, used when the shape has
					// no color list.
					ok = ReadThreeDoubles();
					if (ok)
						shape_color = new ColorValue(Convert.ToInt32(255*r0),Convert.ToInt32(255*r1),Convert.ToInt32(255*r2));
				}
				return;
			}
		}

		/// <summary>
		/// Reads the bracketed coordIndex list into polygons, one per run of indices ended by -1,
		/// until ReadThreeOrMoreInts meets a non-integer, normally the closing bracket.
		/// </summary>
		void ReadFacesVRML()
		{
			for (;;)
			{
				w = Next();
				if (!w.Equals("["))
					DebugAssertFalse();
				
				ok = true;
				while (ok)
				{
					w = Next();
					// Unlike the point list, a '#' token here skips only that token, not the rest
					// of its line.
					if (w[0] == '#')
						continue;
					else
					{
						ok = ReadThreeOrMoreInts();
					}
				}

				if (!w.Equals("]"))
					DebugAssertFalse();
				return;
			}
		}

		/// <summary>
		/// Reads a colorIndex or materialIndex list. The -1 separators and any index outside the
		/// colors read so far are dropped, so indices only survive when the color list appears
		/// earlier in the file.
		/// </summary>
		void ReadColorIndicesVRML()
		{
			for (;;)
			{
				w = Next();
				if (!w.Equals("["))
					DebugAssertFalse();

				ok = true;
				while (ok)
				{
					w = Next();
					int ci;
					ok = int.TryParse(w, out ci);
					if (ok)
					{ 
						if (ci != -1 && 0 <= ci && ci < colors.Count)
							colorIndices.Add(ci);
					}
				}

				if (!w.Equals("]"))
					DebugAssertFalse();
				return;
			}
		}
				
		/// <summary>
		/// Tests whether the triangle of three consecutive polygon vertices can be clipped, using
		/// the 2D coordinates in points2d. The corner at tri[1] must turn left, with a non-negative
		/// cross product, which holds at convex corners of a counterclockwise polygon. Then no
		/// other polygon vertex may lie strictly inside the triangle; a vertex exactly on an edge
		/// does not block the ear. Vertices are matched by index, so a different index at the same
		/// position is tested like any other point.
		/// </summary>
		private bool TriangleIsEar(int[] tri, IList<int> polygon, IList<Point3D> points2d)
		{
			#region Assumes points are convex. If not the triangle _might_ not lie totally within the polygon.
			Vector u1 = points2d[tri[1]] - points2d[tri[0]];
			Vector u2 = points2d[tri[2]] - points2d[tri[1]];
			double z = u1.X * u2.Y - u1.Y * u2.X;
			if (z < 0)    // Not convex
				return false;
			#endregion

			#region Assumes polygon contains no degenerate edges
			int np = polygon.Count;
			int i, j, k;
			Vector[] vz = new Vector[3]; 
			double[] zdir = new double[3];
			Point3D[] r = new Point3D[3];
			// For each corner j, the normal of the edge from j to the corner two steps on is
			// computed, and zdir records on which side of that edge the remaining corner k lies; a
			// point is inside when it is on that same side of all three edges.
			for (i = 0; i < 3; i++)
			{
				j = tri[i];
				k = tri[(i + 1) % 3];
				int l = tri[(i + 2) % 3];
				Vector v = points2d[l] - points2d[j];
				Vector normal = new Vector(v.Y, -v.X, 0);
				z = Vector.Dot(points2d[k] - points2d[j], normal);
				vz[i] = normal;
				zdir[i] = z;
				r[i] = points2d[j];
			}

			for (i = 0; i < np; i++)
			{
				k = polygon[i];
				// The triangle's own vertices are skipped.
				if (k == tri[0] || k == tri[1] || k == tri[2])
					continue;
				// Check if the vertex is in the triangle. If not, the triangle is an ear.
				Point3D q = points2d[k];
				for (j = 0; j < 3; j++)
				{
					double zz = Vector.Dot(q - r[j], vz[j]);
					// A point on the opposite side of an edge, or exactly on it, is outside the
					// triangle; when zdir is zero, for a flat triangle, that edge excludes no
					// point.
					if (zdir[j] > 0 && zz <= 0 || zdir[j] < 0 && zz >= 0)
						break;
				}
				// If no edge separates the point from the triangle, the point is inside the triangle.
				if (j == 3)
					return false;
			}
			#endregion
			
			return true;
		}

		/// <summary>
		/// Triangulates the polygons gathered for one Shape, appends the result to allVertices and
		/// then clears the per-shape lists. Each polygon is checked for out-of-range indices and
		/// huge coordinates, split where it revisits a position, projected onto its own plane and
		/// ear-clipped into triangles; the colors are then mapped to one color per triangle or one
		/// shared color.
		/// </summary>
		void AddVRML()
		{
			if (points.Count > 0 && polygons.Count > 0)
			{
				int i, j, k, m, np, ni, cc, li, pp;
				// colorMode 1 means one color per polygon and 2 means one color index per polygon,
				// the latter winning when both counts match; in these modes the color lists are
				// kept parallel to polygons while polygons are split or removed.
				int colorMode = 0;
				int[] tri = new int[3];
				// Polygons using any coordinate whose magnitude exceeds maxx are skipped as
				// spikes.
				double maxx = 1e8;
				double acc = Accuracy.LengthAccuracy;

				// P2 holds 2D coordinates indexed like points; only the entries of the polygon
				// being triangulated are filled before TriangleIsEar reads them.
				IList<Point3D> P2 = new List<Point3D>();

				if (polygons.Count == colors.Count)
					colorMode = 1;
				if (polygons.Count == colorIndices.Count)
					colorMode = 2;

				// For each point in the .x3d/.wrl files we create a new, 0-initialized point and add it to P2.
				pp = points.Count;
				for (i = 0; i < pp; i++)
					P2.Add(new Point3D(0,0,0));

				#region triangle regularization
				{
					np = polygons.Count;
					j = 0;
					// np grows when split pieces are appended to polygons, so this loop also
					// visits them later in the same pass.
					while (j < np)
					{
						k = polygons[j].Count;
						// Polygons with fewer than three indices stay in the list but produce no
						// triangles.
						if (k < 3)
						{
							j++;
							continue;
						}
						
						#region Remove spikes
						// Stops at the first index past the point list or the first coordinate
						// above maxx; i < k afterwards marks the polygon to skip.
						for (i = 0; i < k; i++)
						{
						    if (polygons[j][i] >= pp)
								break;
						    if (Math.Abs(points[polygons[j][i]].X) > maxx)
								break;
						    if (Math.Abs(points[polygons[j][i]].Y) > maxx)
								break;
						    if (Math.Abs(points[polygons[j][i]].Z) > maxx)
								break;
						}
						if (i < k)
						{
							j++;
							continue;
						}
						
						int j2;
						// Looks for two vertices within acc of each other on every axis. Such a
						// polygon is replaced by the loop from i up to j2 and the loop from j2
						// round to i, each kept only with three or more vertices. Example: with k
						// = 6 and vertices 1 and 5 at the same place, the first loop is vertices 1
						// to 4, kept, and the second is vertices 5 and 0, dropped.
						for (i = 0; i < k; i++)
						{
						    for (j2 = i + 1; j2 < k; j2++)
						    {
								if (Math.Abs(points[polygons[j][i]].X - points[polygons[j][j2]].X) >= acc)
									continue;
								if (Math.Abs(points[polygons[j][i]].Y - points[polygons[j][j2]].Y) >= acc)
									continue;
								if (Math.Abs(points[polygons[j][i]].Z - points[polygons[j][j2]].Z) >= acc)
									continue;
								
								if ((j2 - i) >= 3)
								{
									IList<int> iList2 = new List<int>();
									for (m = i; m < j2; m++)
										iList2.Add(polygons[j][m]);
									
									polygons.Add(iList2);
									
									if (colorMode == 1)
										colors.Add(colors[j]);
									else if (colorMode == 2)
										colorIndices.Add(colorIndices[j]);
									
									np++;
								}
								ni = i + k;
								if ((ni - j2) >= 3)
								{
									IList<int> iList3 = new List<int>();
									for (m = j2; m < ni; m++)
										iList3.Add(polygons[j][m % k]);
									
									polygons.Add(iList3);
									
									if (colorMode == 1)
										colors.Add(colors[j]);
									else if (colorMode == 2)
										colorIndices.Add(colorIndices[j]);
									
									np++;
								}
								
								// Removing the original and stepping j back one makes the j++
								// below revisit this slot, which now holds the next polygon; the
								// pieces appended at the end are processed in their turn.
								polygons.RemoveAt(j);
								
								if (colorMode == 1)
									colors.RemoveAt(j);
								else if (colorMode == 2)
									colorIndices.RemoveAt(j);
								j--;
								np--;
								break;
						    }
						
						    // After a split, i stays below k, so the triangulation below is
						    // skipped for this slot.
						    if (j2 < k)
						        break;
						}
						#endregion
						
						#region Assume counterclockwise and convex, construct a new coordinate system: cmass, cdir, vnrml.
						// Reached with i == k only, meaning no spike and no repeated position were
						// found.
						if (i >= k)
						{
							Point3D cmass = new Point3D(0,0,0);
							Point3D t = new Point3D(0,0,0);
							Vector vnrml = new Vector(0,0,0);
							Vector cdir = new Vector(0,0,0);
							i=0;
							
							for (i = 0; i < k; i++)
							    cmass += points[polygons[j][i]];
							cmass *= 1.0/k;
							// metric stays 0, so cdir ends as the offset of the last vertex not at
							// the centroid; it serves as the local x axis.
							double metric = 0;
							for (i = 0; i < k; i++)
							{
								t = points[polygons[j][i]];
								Point3D t3 = points[polygons[j][(i + 1) % k]];
								Vector u3 = t - cmass;
								Vector v3 = t3 - cmass;
								if (u3.MagnitudeSquared > metric)
									cdir = u3;
								
								Vector t4 = Vector.Cross(u3, v3);
								// Summing the cross products of consecutive centroid offsets gives
								// a normal whose direction follows the polygon's winding, with a
								// length of twice its area for a planar polygon.
								vnrml += t4;
							}
							
							// t5 = normal × cdir lies in the polygon's plane at right angles to
							// cdir. With cdir as x and t5 as y, x, y and the normal form a
							// right-handed frame, so a planar polygon winds counterclockwise in 2D
							// whatever its winding in 3D, which is the orientation TriangleIsEar
							// expects.
							Vector t5 = Vector.Cross(vnrml,cdir);
							Direction dir = cdir.Direction;
							Direction dir2 = t5.Direction;
							for (i = 0; i < k; i++)
							{
							    t = points[polygons[j][i]];
							    Vector dif = t - cmass;
								// Each vertex is mapped to its components along the two in-plane
								// axes, with z set to 0.
								P2[polygons[j][i]] = new Point3D(Vector.Dot(dif, dir), Vector.Dot(dif, dir2), 0);
							}
							
							#region Triangulate complex polygons by simple ear-clipping					
							// Each pass clips the first ear found scanning from vertex 0: the
							// triangle of three consecutive vertices is emitted and its middle
							// vertex removed, so k drops by one per pass until three remain.
							// Example: a convex square 0 1 2 3 yields triangle 0 1 2 and leaves 0
							// 2 3, which is added below as the last triangle.
							while(k > 3)
							{
								for(i = 0; i < k; i++)
								{
									tri[0] = polygons[j][i];
									tri[1] = polygons[j][(i+1) % k];
									tri[2] = polygons[j][(i+2) % k];
									// Check if it is a valid 'ear'?
									if(TriangleIsEar(tri, polygons[j], P2))
									{
										triangles.Add(tri[0]);
										triangles.Add(tri[1]);
										triangles.Add(tri[2]);
										polygons[j].RemoveAt((i+1) % k);
										k--;
										break;
									}
								}
								// i == k means a full scan found no ear; the method returns here,
								// so no triangles of this shape reach allVertices.
								if(i == k)
								{		
									// Ear clipping failed.
									Vector v1 = points[1] - points[0];
									Vector v2 = points[2] - points[1];
									Vector nml = Vector.Cross(v1,v2);		
									
									Direction nml_dir = v1.Direction;
									Direction y_dir = Vector.Cross(nml.Direction, nml_dir).Direction; 
									for(i = 0; i < k; i++)
									{
										Vector diff = points[polygons[j][i]] - points[polygons[j][0]];
										Vector.Dot(diff, nml_dir);
										Vector.Dot(diff, y_dir);
									} 
									return;//CLOSE THE ENTIRE FUNCTION
								}
							}
							
							// The last three vertices, or a polygon that was a triangle from the
							// start, form the final triangle.
							if (k == 3)
							{
								triangles.Add(polygons[j][0]);
								triangles.Add(polygons[j][1]);
								triangles.Add(polygons[j][2]);
							}
							#endregion
						}
						#endregion
						j++;
					}
				}
				#endregion
				
				#region populate
				
				// This loop copies all triangles in 'triangles' list to the array.
				// Optional: if color values are found in .x3d/.wrl,
				//	then we create an array of colorvalues, one per triangle.
				np = triangles.Count;
				// P flattens the triangles into corner points, three consecutive entries per
				// triangle.
				Point3D[] P = new Point3D[np];
				for (i = 0; i < np; i++)
					P[i] = points[triangles[i]];

				pp = points.Count;
				ni = triangles.Count/3;
				cc = colors.Count;
				li = colorIndices.Count;
				// CL gets one slot per triangle when more than one color was read, and a single
				// slot otherwise.
				ColorValue[] CL = new ColorValue[colors.Count > 1?ni:1];
				// Without any color list, the shape's single diffuse color is used.
				if (cc == 0)
					CL[0] = shape_color;
				
				else if (cc == 1)
					CL[0] = colors[0];
				
				//No Color Index(attribue missing) nor Color per vertex(attribute false), so we have 1 color per face 
				else if (li == 0 && cc == ni)
				{
					// ni counts triangles after triangulation, so a per-face list matches here
					// only when each face produced exactly one triangle; this test comes before
					// the per-vertex one, so it wins when the triangle and point counts are equal.
					for (i = 0; i < ni; i++)
						CL[i] = colors[i];
				}
				
				//No Color Index(attribue missing) but Color per vertex(attribute true + the COUNTS IS CORRECT as #Colors == #Points )
				else if (li == 0 && cc == pp)
				{
					// Per-vertex colors: each triangle gets the integer mean of its three corners'
					// channels, so pure red, green and blue corners give (85, 85, 85).
					i = j = 0;
					while (i < ni)
					{
						CL[i] = new ColorValue(((colors[triangles[j]].R + colors[triangles[j + 1]].R + colors[triangles[j + 2]].R) / 3),  
							((colors[triangles[j]].G+ colors[triangles[j + 1]].G + colors[triangles[j + 2]].G) / 3),
							((colors[triangles[j]].B + colors[triangles[j + 1]].B + colors[triangles[j + 2]].B) / 3));
						i++;
						j += 3;
					}
				}
				
				else
				{
					// One index per triangle, unless the index count also equals the point count
					// and colorPerVertex was set; the per-vertex averaging below then applies
					// instead.
					if (li == ni && (li != pp || !cpv))//1 color index per face
					{
						for (i = 0; i < ni; i++)
						    CL[i] = colors[colorIndices[i]];
					}
					else if (li == pp)// set a averaged shade per face index
					{
						// Indices parallel to points: each corner's color is looked up through
						// colorIndices, and the three are averaged per channel.
						i = j = 0;
						while (i < ni)
						{
							CL[i] = new ColorValue(((colors[colorIndices[triangles[j]]].R + colors[colorIndices[triangles[j + 1]]].R + colors[colorIndices[triangles[j + 2]]].R) / 3),  
								((colors[colorIndices[triangles[j]]].G + colors[colorIndices[triangles[j + 1]]].G + colors[colorIndices[triangles[j + 2]]].G) / 3),
								((colors[colorIndices[triangles[j]]].B + colors[colorIndices[triangles[j + 1]]].B + colors[colorIndices[triangles[j + 2]]].B) / 3));
							i++;
							j += 3;
						}
					}
					else if (li == 3 * ni) //averaged face color
					{
						// Three indices per triangle, read in order, are averaged per channel.
						i = j = 0;
						while (i < ni)
						{
							CL[i] = new ColorValue(((colors[colorIndices[j]].R + colors[colorIndices[j + 1]].R + colors[colorIndices[j + 2]].R) / 3),
								((colors[colorIndices[j]].G + colors[colorIndices[j + 1]].G + colors[colorIndices[j + 2]].G) / 3),
								((colors[colorIndices[j]].B + colors[colorIndices[j + 1]].B + colors[colorIndices[j + 2]].B) / 3));
							i++;
							j += 3;
						}
					}
					else
						return;//no color group mapping
				}

				// Create the array of triangles described by the actual points coordinates, the connectivity and the optional colors.
				var XYZC = new Tuple<Point3D[],ColorValue[]>(P, CL);
				// allVertices was allocated by ReadVrml before any shape is added.
				allVertices.Add(XYZC);
				#endregion
			}
			// Per-shape lists are reset so the next Shape starts with no points, faces or colors.
			shape_color = ColorValue.Empty;
			points.Clear();
			polygons.Clear();
			triangles.Clear();
			colors.Clear();
			colorIndices.Clear();
		}

		/// <summary>
		/// Makes one pass over the tokens: point, coordIndex, color and index keywords hand the
		/// following list to their readers, braces track nesting depth, and the closing brace that
		/// returns to the depth at which Shape appeared triggers AddVRML for that shape.
		/// </summary>
		void ReadVrml(IProgressTrackerTask progressTask)
		{
			for (;;)
			{
				// Without an open stream nothing is read, and allVertices stays null.
				if (vrmlEtcStream == null)
					break;
	
				allVertices = new List<Tuple<Point3D[],ColorValue[]>>();
				// Rewinds and wraps the stream in a fresh StreamReader, so tokenizing starts at
				// the first character.
				vrmlEtcStream.Seek(0, SeekOrigin.Begin);

				vrmlEtcReader = new StreamReader(vrmlEtcStream);
				
				ii = nn = charPos = 0;
				state = VEImportState.None;
				
				// Keep track of node depth, to find the end of a shape node.
				int	i_depth = 0;
				// i_shape_depth starts at 0, so a closing brace back at the top level also
				// triggers AddVRML even without a Shape keyword.
				int	i_shape_depth = 0;

				// Read .x3d/.wrl file
				ii = nn = 0;
				for (;;)
				{
					w = Next();
					if (w == null)
						break;// End of file
					if (w.Equals("DirectionalLight"))
					   FindClosingBrace();
					else if (w.Equals("point"))
					   ReadPointsVRML();
					else if (w.Equals("color") || w.Equals("diffuseColor"))
					   ReadColorsVRML();
					else if (w.Equals("coordIndex"))
						ReadFacesVRML();
					else if (w.Equals("colorIndex") || w.Equals("materialIndex"))
					   ReadColorIndicesVRML();
					else if (w.Equals("{"))
					   ++ i_depth;
					else if (w.Equals("}"))
					{
					   -- i_depth;
					   // Example: in Transform { children [ Shape { geometry IndexedFaceSet { ...
					   // } } ] }, Shape appears at depth 1, and the brace closing the Shape brings
					   // the depth back to 1, so AddVRML runs there and not when the inner
					   // IndexedFaceSet closes.
					   if (i_depth == i_shape_depth)
					      AddVRML();
					}
					else if (w.Equals("Shape") || w.Equals("shape"))
						i_shape_depth = i_depth;
					else if (w.Equals("colorPerVertex"))
					{
						// Only TRUE, true, YES or yes set cpv; any other value leaves it
						// unchanged, and nothing in this class clears it again.
						w = Next();
						if (w.Equals("TRUE") || w.Equals("true") || w.Equals("YES") || w.Equals("yes"))
							cpv = true;
					}
	            }
				return;
			}				
		}

		/// <summary>
		/// Maps a PLY type name to its byte size by suffix: uchar and uint8 give 1, short and int16
		/// give 2, int, float and float32 give 4, double and int64 give 8, and an unknown name
		/// gives -1. The double and float tests read the field w rather than s, which matches
		/// because every caller passes w.
		/// </summary>
		int SizeOf(string s)
		{
			if (s.EndsWith("64") || s.EndsWith("long") || w.Equals("double"))
				return 8;
			if (s.EndsWith("32") || s.EndsWith("int") || w.Equals("float"))
				return 4;
			if (s.EndsWith("16") || s.EndsWith("short"))
				return 2;
			if (s.EndsWith("8") || s.EndsWith("char"))
				return 1;
			DebugAssertFalse();
			return -1;
		}

		/// <summary>
		/// True for integer type names such as char, uchar, short, int, int8 and uint32; float and
		/// double names give false, which selects the 0 to 1 color parsing.
		/// </summary>
		bool IsInt(string s)
		{
			return (s.Contains("int") || s.Contains("short") || s.Contains("char"));
		}

		// Read the vertex section: coordinates and optional vertex colors.
		bool ReadPointsPLY()
		{
			for(;;)
			{
				int		i, j, k, ver;
				double[] Pr = new double[3];

				// vertexColors is indexed by vertex number and is only allocated when the header
				// named a color property.
				if (coloredVertices)
					vertexColors = new ColorValue[nVertices];
				
				// ASCII vertices: for each vertex the property list is walked with j, each branch
				// consuming the tokens of its properties and moving j past them; the coordinate
				// branch takes three properties at once, so x, y and z are expected to be adjacent
				// in the header.
				if (format == VEFormat.ASCII)
				{
					for (i = 0; i < nVertices; i++)
					{
						j = 0;
						while (j < vertexSizes.Count)
						{
							if (vertexTypes[j] == VEType.vCoord)
							{
								for (k = 0; k < 3; k++)
								{
									w = Next();
									ok = double.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Pr[k]);
									if (!ok)
										return false;
								}

								points.Add(new Point3D(Pr[0],Pr[1],Pr[2]));
								j += 3;
								continue;
							}

							if (vertexTypes[j] == VEType.vIntColor)
							{
								// A fourth component, alpha, is read when the property three
								// places on has the same color type. When alpha is not the last
								// color property named, it comes first: slot (k + 3) % 4 sends
								// component 0 to slot 3 and components 1 to 3 to slots 0 to 2,
								// giving r, g, b, a order in Ic.
								bool incA = (j + 3 < vertexTypes.Count && vertexTypes[j + 3] == vertexTypes[j]);
								int comps = incA ? 4 : 3; 
								
								bool aFirst = (comps == 4) && !vAlphaLast;
								int[] Ic = { 0, 0, 0, 255 };
								for (k = 0; k < comps; k++, j++)
								{
									w = Next();
									ok = int.TryParse(w, out ver);
									// Integer components must lie from 0 to 255; any other value
									// fails the whole vertex read.
									if (!ok || ver < 0 || ver > 255)
										return false;
									Ic[aFirst ? (k + 3) % 4 : k] = ver;
								}
								
								// Ic[3], the alpha slot defaulting to 255, is passed first, then
								// red, green and blue.
								if (coloredVertices)
									vertexColors[i] = new ColorValue(Ic[3], Ic[0], Ic[1], Ic[2]);
								continue;
							}

							if (vertexTypes[j] == VEType.vDoubleColor)
							{
								bool incA = (j + 3 < vertexTypes.Count && vertexTypes[j + 3] == vertexTypes[j]);
								int comps = incA ? 4 : 3; 
								
								bool aFirst = (comps == 4) && !vAlphaLast;
								double[] Dc = { 0, 0, 0, 1 };
								
								for (k = 0; k < comps; k++, j++)
								{
									w = Next();
									ok = double.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Pr[0]);
									// Floating components must lie from 0 to 1, and alpha defaults
									// to 1.
									if (!ok || Pr[0] < 0 || Pr[0] > 1)
										return false;
									Dc[aFirst ? (k + 3) % 4 : k] = Pr[0];
								}
								
								if (coloredVertices)
									vertexColors[i] = new ColorValue((float)Dc[3], (float)Dc[0], (float)Dc[1], (float)Dc[2]);
								continue;
							}
							
							// Normals are skipped as three tokens.
							if (vertexTypes[j] == VEType.vNormal)
							{
								w = Next();
								w = Next();
								w = Next();
								j += 3;
								continue;
							}

							// Any other property is one token, read and dropped.
							if (vertexTypes[j] == VEType.other)
							{
								w = Next();
								++j;
		                        continue;
							}
			            }
                    }
				}
				else // IsBinary(format
				{
			        // Disposing the BinaryReader at the end of this block closes vrmlEtcStream,
			        // which is why ReadBodyPLY reopens the file before the faces.
			        using (BinaryReader vrmlEtcReader = new BinaryReader(vrmlEtcStream))
			        {
			            for (i = 0; i < nVertices; i++)
			            {
			                j = 0;
			                while (j < vertexSizes.Count)
			                {
			                    if (vertexTypes[j] == VEType.vCoord)
								{
	                                Pr = new double[3];
				                    for (k = 0; k < 3; k++)
				                    {
										// Each coordinate has the size from the header. Four bytes
										// are reversed when the file's byte order differs from the
										// machine's and are read as a float; two bytes are placed
										// in the upper half of bbb, reversed, or in its lower
										// half, and the four bytes are then read as a float.
										bb = vrmlEtcReader.ReadBytes(vertexSizes[j]);
 										if (vertexSizes[j] == 4)
 					                    {
						                    if (format == VEFormat.BLE)
						                        Array.Reverse(bb);
						                    // bbb now refers to the same array as bb.
						                    bbb = bb;
									    }
 										else if (vertexSizes[j] == 2)
 					                    {
						                    if (format == VEFormat.BLE)
						                    {
						                        bbb[0] = 0;bbb[1] = 0;bbb[2] = bb[1];bbb[3] = bb[0];
						                    }
						                    else
						                    {
						                        bbb[0] = bb[0];bbb[1] = bb[1];bbb[2] = 0;bbb[3] = 0;
						                    }
				                        }
										Pr[k] = BitConverter.ToSingle(bbb, 0);
									}
									points.Add(new Point3D(Pr[0], Pr[1], Pr[2]));
									j += 3;
									continue;
								}
								
							    if (vertexTypes[j] == VEType.vIntColor)
							    {
				                    int[] Ic = { 0, 0, 0, 255 };
								    bool incA = (j + 3 < vertexTypes.Count && vertexTypes[j + 3] == vertexTypes[j]);
									int comps = incA ? 4 : 3; 
								
								    bool aFirst = (comps == 4) && !vAlphaLast;
			                        int size = vertexSizes[j];
								
			                        for (k = 0; k < comps; k++, j++)
			                        {
										bb = vrmlEtcReader.ReadBytes(size);
									    // Only the first byte of each component is kept, whatever
									    // its stored size.
									    Ic[aFirst ? (k + 3) % 4 : k] = bb[0];
									}
								
			                        if (coloredVertices)
				                        vertexColors[i] = new ColorValue(Ic[3], Ic[0], Ic[1], Ic[2]);
								    continue;
								}

							    if (vertexTypes[j] == VEType.vDoubleColor)
							    {
				                    double[] Dc = { 0, 0, 0, 1 };
								    bool incA = (j + 3 < vertexTypes.Count && vertexTypes[j + 3] == vertexTypes[j]);
									int comps = incA ? 4 : 3; 
								
								    bool aFirst = (comps == 4) && !vAlphaLast;
			                        int size = vertexSizes[j];								
								
			                        for (k = 0; k < comps; k++, j++)
			                        {
										bb = vrmlEtcReader.ReadBytes(size);
		                                // Each component goes through the same two-byte placement
		                                // as two-byte coordinates before BitConverter.ToSingle.
		                                if (format == VEFormat.BLE)
		                                {
		                                    bbb[0] = 0;bbb[1] = 0;bbb[2] = bb[1];bbb[3] = bb[0];
		                                }
		                                else
		                                {
		                                    bbb[0] = bb[0];bbb[1] = bb[1];bbb[2] = 0;bbb[3] = 0;
		                                }
				                        Dc[aFirst ? (k + 3) % 4 : k] = BitConverter.ToSingle(bbb, 0);
					           		}
									
									if (coloredVertices)
				                        vertexColors[i] = new ColorValue((float)Dc[3], (float)Dc[0], (float)Dc[1], (float)Dc[2]);
								    continue;
								}
							
								if (vertexTypes[j] == VEType.vNormal)
								{
									// Normals and other properties are skipped by reading past
									// their bytes.
									bb = vrmlEtcReader.ReadBytes(3 * vertexSizes[j]);
									j += 3;
									continue;
								}

								if (vertexTypes[j] == VEType.other)
								{
									bb = vrmlEtcReader.ReadBytes(vertexSizes[j]);
									++j;
		                            continue;
							    }
			                }
		                }
			        }
				}
                // Every point read is multiplied by LengthFactor unless the factor is within 1e-9
                // of 1. Example: a factor of 0.001 turns a coordinate of 2500 into 2.5.
                if (Math.Abs(LengthFactor - 1.0) > 1e-9)
				{
		            k = points.Count;
					j = 0;
		            while (j < k)
		            {
		                points[j] *= LengthFactor;
		                ++j;
                    }
				}
				return true;
			}
		}
		
		/// <summary>
		/// Treats a triangle as degenerate when two indices coincide, or when the squared length of
		/// the cross product of its edges A and B is below lasq and one of A, B or B - A has a
		/// squared length below lasq. A thin triangle whose edges are all long therefore passes as
		/// non-degenerate.
		/// </summary>
		static bool IsDegenerate(int i0, int i1, int i2, IList<Point3D> points, double lasq)
		{
			for (;;)
			{
				if (i0 == i1 || i0 == i2 || i1 == i2)
					return true;
				
				Point3D p0 = points[i0];
				Point3D p1 = points[i1];
				Point3D p2 = points[i2];
				Vector A = p1 - p0;
				Vector B = p2 - p1;
				Vector AcB = Vector.Cross(A, B);
				if (Vector.Dot(AcB, AcB) < lasq)
				{
					if (Vector.Dot(A, A) < lasq)
						return true;
					if (Vector.Dot(B, B) < lasq)
						return true;
					Vector AmB = B - A;
					if (Vector.Dot(AmB, AmB) < lasq)
						return true;
				}
				
			    return false;
			}
		}
		
		// Get face in face count section. Build a vector of face indices.
		bool ReadFacesPLY()
		{
			for (;;)
			{
				int		i, j, k, m, ver, cc, size, stripIndex;
				int[]	ind = new int[6];
				double	valx;
				// psq is the squared length tolerance passed to IsDegenerate.
				double	psq = Accuracy.LengthAccuracySquared;

				if (format == VEFormat.ASCII)
				{
					if (nStrips == 0)
					{
						// faces[i] records how many triangle indices face i added, 0, 3 or 6, so
						// ReadBodyPLY can give each of its triangles the face's color.
						if (nFaces > 0)
							faces = new int[nFaces];
						if (coloredFaces)
							faceColors = new ColorValue[nFaces];

						m = 0;
						for (i = 0; i < nFaces; i++)
						{
						    j = 0;
							// As for vertices, j walks the face properties; a list property
							// occupies two entries of faceTypes and faceSizes, its count and its
							// items.
							while (j < faceSizes.Count)
							{
						        if (faceTypes[j] == VEType.fIndex)
						        {
						            w = Next();
									ok = int.TryParse(w, out k);
						            if (!ok)
						                return false;
						            // Only triangles and quads are accepted; any other vertex
						            // count fails the whole read.
						            if (k != 3 && k != 4)
						            	return false;
						            
									for (cc = 0; cc < k; cc++)
									{
				                        w = Next();
									    ok = int.TryParse(w, out ver);
			                            if (!ok)
			                                return false;
			                            ind[cc] = ver;
									}
								
			                        // Moves past both entries of the vertex index list.
			                        j += 2;
			                        
			                        if (!IsDegenerate(ind[0], ind[1], ind[2], points, psq))
			                        {
			                            triangles.Add(ind[0]);
			                            triangles.Add(ind[1]);
			                            triangles.Add(ind[2]);
			                        }
			                        // A quad 0 1 2 3 is split into triangles 0 1 2 and 2 3 0, each
			                        // dropped on its own if degenerate.
			                        if (k == 4 && !IsDegenerate(ind[2], ind[3], ind[0], points, psq))
			                        {
			                            triangles.Add(ind[2]);
			                            triangles.Add(ind[3]);
			                            triangles.Add(ind[0]);
			                        }
								}
			                    else if (faceTypes[j] == VEType.tIndex)
			                    {
			                        // A texcoord list is skipped: its count, then that many
			                        // numbers.
			                        w = Next();
			                        ok = int.TryParse(w, out k);
			                        if (!ok)
			                            return false;
			                        ++j;
			                        while(k > 0)
			                        {
			                            w = Next();
			                            float f1;
			                            ok = float.TryParse(w, out f1);
			                            if (!ok)
			                                return false;
			                            --k;
			                        }
			                        ++j;
			                    }
						    	else if (faceTypes[j] == VEType.fIntColor)
			            		{
				                    int [] Ic = { 0, 0, 0, 255 };
								    // Face colors use the same alpha placement as vertex colors,
								    // with fAlphaLast taken from the face properties of the
								    // header.
								    bool incA = (j + 3 < faceTypes.Count && faceTypes[j + 3] == faceTypes[j]);
									int comps = incA ? 4 : 3; 
								
								    bool aFirst = (comps == 4) && !fAlphaLast;
								
			                        for (k = 0; k < comps; k++, j++)
			                        {
				    					w = Next();
										ok = int.TryParse(w, out cc);
										if (!ok || (cc < 0) || (cc > 255))
											return false;
									    Ic[aFirst ? (k + 3) % 4 : k] = cc;
									}
								
			                        if (coloredFaces)
				                    	faceColors[i] = new ColorValue(Ic[3], Ic[0], Ic[1], Ic[2]);
			            		}
			                    else if (faceTypes[j] == VEType.fDoubleColor)
			                    {
				                    double [] Dc = { 0, 0, 0, 1 };
								    bool incA = (j + 3 < faceTypes.Count && faceTypes[j + 3] == faceTypes[j]);
									int comps = incA ? 4 : 3; 
								
								    bool aFirst = (comps == 4) && !fAlphaLast;
								
			                        for (k = 0; k < comps; k++, j++)
			                        {
										w = Next();
										ok = double.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out valx);
										if (!ok || valx < 0 || valx > 1)
											return false;
									    Dc[aFirst ? (k + 3) % 4 : k] = valx;
								    }

			                        if (coloredFaces)
				                    	faceColors[i] = new ColorValue((float)Dc[3], (float)Dc[0], (float)Dc[1], (float)Dc[2]);
			                    }
								else if (faceTypes[j] == VEType.other)
								{
									w = Next();
									++j;
		                            continue;
						    	}
							}
							
							// Triangle indices added since the previous face.
							faces[i] = triangles.Count - m;
							m = triangles.Count;
		                }
					}
					else // Triangle strips
					{
						// Strips give no per-face records, so nFaces is set to 0 and the face
						// color loop in ReadBodyPLY adds nothing.
						nFaces = 0;
		                stripIndex = -1;
		                m = 0;
		                // Each strip is a count followed by that many indices. A negative index
		                // restarts the window; a new strip count does not. After the first two
		                // indices each further one completes a triangle, and ind[0] takes ind[1]
		                // or ind[2] in turn so the winding alternates: strip 0 1 2 3 4 gives 0 1
		                // 2, then 1 3 2, then 2 3 4.
		                for (i = 0; i < nStrips; i++)
		                {
							w = Next();
							ok = int.TryParse(w, out k);
						    if (!ok)
						        return false;
						    for (j = 0; j < k; j++)
						    {
								w = Next();
								ok = int.TryParse(w, out cc);
							    if (!ok)
							        return false;
								if (cc < 0)
								{
									stripIndex = -1;
									m = 0;
								}
								else
								{
									ind[m++] = cc;
									if (++stripIndex > 1)
									{
			                            if (!IsDegenerate(ind[0], ind[1], ind[2], points, psq))
			                            {
			                                triangles.Add(ind[0]);
			                                triangles.Add(ind[1]);
			                                triangles.Add(ind[2]);
			                            }
										m = stripIndex%2 + 1;
										ind[0] = ind[m];
								    }
								}
							}
						}
					}
	            }
				else // IsBinary(format))
				{
			        // The using block closes the stream on exit, as in the vertex pass.
			        using (BinaryReader vrmlEtcReader = new BinaryReader(vrmlEtcStream))
			        {
				        if (nStrips == 0)
				        {
							if (nFaces > 0)
								faces = new int[nFaces];
							if (coloredFaces)
								faceColors = new ColorValue[nFaces];

							m = 0;
							for (i = 0; i < nFaces; i++)
							{
						        j = 0;
								while (j < faceSizes.Count)
								{
							        if (faceTypes[j] == VEType.fIndex)
							        {
							            // The count is read with the list's count size and the
							            // indices with its item size; each index is decoded with
							            // BitConverter.ToInt32 after reversal when the byte orders
							            // differ, so items are read as four-byte integers.
							            size = faceSizes[j++];
										bb = vrmlEtcReader.ReadBytes(size);
										k = GetIndexCount(bb, size, format);
		
							            size = faceSizes[j++];
							            if (k != 3 && k != 4)
							            	return false;
							            
										for (cc = 0; cc < k; cc++)
										{
											bbb = vrmlEtcReader.ReadBytes(size);
											if (format == VEFormat.BLE)
												Array.Reverse(bbb);
											ind[cc] = BitConverter.ToInt32(bbb, 0);
										}
									
				                        if (!IsDegenerate(ind[0], ind[1], ind[2], points, psq))
				                        {
				                            triangles.Add(ind[0]);
				                            triangles.Add(ind[1]);
				                            triangles.Add(ind[2]);
				                        }
				                        if (k == 4 && !IsDegenerate(ind[2], ind[3], ind[0], points, psq))
				                        {
				                            triangles.Add(ind[2]);
				                            triangles.Add(ind[3]);
				                            triangles.Add(ind[0]);
				                        }
			                        }
			                        else if (faceTypes[j] == VEType.tIndex)
			                        {
							            // A binary texcoord list is skipped by reading its count
							            // times its item size.
							            int tC = faceSizes[j++];
			                            bb = vrmlEtcReader.ReadBytes(tC);
										k = GetIndexCount(bb, tC, format);
										
							            tC = faceSizes[j++];
							            while (k > 0)
							            {
											vrmlEtcReader.ReadBytes(tC);
							                --k;
							            }
			                        }
							    	else if (faceTypes[j] == VEType.fIntColor)
				            		{
					                    int [] Ic = { 0, 0, 0, 255 };
									    bool incA = (j + 3 < faceTypes.Count && faceTypes[j + 3] == faceTypes[j]);
										int comps = incA ? 4 : 3; 
									
									    bool aFirst = (comps == 4) && !fAlphaLast;
									
				                        for (k = 0; k < comps; k++)
				                        {
											bb = vrmlEtcReader.ReadBytes(faceSizes[j]);
								            // As for vertices, only the first byte of each integer
								            // color component is kept.
								            Ic[aFirst ? (k + 3) % 4 : k] = bb[0];
										}
	
				                        if (coloredFaces)
					                    	faceColors[i] = new ColorValue(Ic[3], Ic[0], Ic[1], Ic[2]);
					                    // j advances after the loop here, so every component is
					                    // read with the size of the first one.
					                    j += comps;
				            		}
				                    else if (faceTypes[j] == VEType.fDoubleColor)
				                    {
					                    double [] Dc = { 0, 0, 0, 1 };
									    bool incA = (j + 3 < faceTypes.Count && faceTypes[j + 3] == faceTypes[j]);
 										int comps = incA ? 4 : 3; 
									
									    bool aFirst = (comps == 4) && !fAlphaLast;
									
				                        for (k = 0; k < comps; k++)
				                        {
											bb = vrmlEtcReader.ReadBytes(faceSizes[j]);
				  							if (format == VEFormat.BLE)
				                            {
				                                bbb[0] = 0;bbb[1] = 0;bbb[2] = bb[1];bbb[3] = bb[0];
				                            }
				                            else
				                            {
				                                bbb[0] = bb[0];bbb[1] = bb[1];bbb[2] = 0;bbb[3] = 0;
				                            }
					                        Dc[aFirst ? (k + 3) % 4 : k] = BitConverter.ToSingle(bbb, 0);
										}

				                        if (coloredFaces)
					                    	faceColors[i] = new ColorValue((float)Dc[3], (float)Dc[0], (float)Dc[1], (float)Dc[2]);
					                    j += comps;
				                    }
									else if (faceTypes[j] == VEType.other)
									{
										bb = vrmlEtcReader.ReadBytes(faceSizes[j]);
										++j;
			                            continue;
							    	}
								}
								
								faces[i] = triangles.Count - m;
								m = triangles.Count;
			                }
			            }
			            else // binary tristrips
			            {
			            	nFaces = 0;
			                stripIndex = -1;
			                m = 0;
			                for (i = 0; i < nStrips; i++)
			                {
								// The strip count is read with the size of the first face property
								// and each index as four bytes; the triangle window works as in
								// the ASCII strip branch.
								bb = vrmlEtcReader.ReadBytes(faceSizes[0]);
								k = BitConverter.ToInt32(bb, 0);
							    for (j = 0; j < k; j++)
							    {
									bbb = vrmlEtcReader.ReadBytes(4);
									if (format == VEFormat.BLE)
										Array.Reverse(bbb);
									cc = BitConverter.ToInt32(bbb, 0);
									if (cc < 0)
									{
										stripIndex = -1;
										m = 0;
									}
									else
									{
										ind[m++] = cc;
										if (++stripIndex > 1)
										{
				                            if (!IsDegenerate(ind[0], ind[1], ind[2], points, psq))
				                            {
				                                triangles.Add(ind[0]);
				                                triangles.Add(ind[1]);
				                                triangles.Add(ind[2]);
				                            }
											m = stripIndex%2 + 1;
											ind[0] = ind[m];
										}
									}
								}
							}
						}
			        }
			    }
		        
				return true;
			}
		}
				
		/// <summary>
		/// Decodes a list count of 1, 2 or 4 bytes, reversing the bytes in place first when the
		/// file order differs from the machine's; any other size throws
		/// ArgumentOutOfRangeException, which Read's catch turns into a failed read.
		/// </summary>
		static int GetIndexCount(byte[] bytes, int size, VEFormat format)
		{
			if (size == 1)
				return bytes[0];
			if (format == VEFormat.BLE)
				Array.Reverse(bytes);
			if (size == 2)
				return BitConverter.ToInt16(bytes, 0);
			if (size == 4)
				return BitConverter.ToInt32(bytes, 0);
			throw new ArgumentOutOfRangeException();
		}
		
		//For binary formats, the byte start location of the point and face data is collected into the
		// plyVerticesOffset and plyFacetsOffset variables while parsing the header,
		// and the stream is positioned at these locations before the points and faces are parsed.
		void ReadBodyPLY()
		{
			for (;;)
			{
	            // ASCII data continues through the StreamReader and the tokens Next already holds,
	            // so no seek is done; binary data is read from the byte offset the header
	            // computed.
	            if (format != VEFormat.ASCII)
	                vrmlEtcStream.Seek(plyVerticesOffset, SeekOrigin.Begin);//set the seek head at the beginning of the point stream.

				ok = ReadPointsPLY();
				if (!ok)
					return;

				// The BinaryReader of the vertex pass closes the stream, so it is reopened by name
				// before the faces are read.
				if (!vrmlEtcStream.CanRead)
					vrmlEtcStream = File.OpenRead(fileName);
	            if (format != VEFormat.ASCII)
	                vrmlEtcStream.Seek(plyFacetsOffset, SeekOrigin.Begin);//set the seek head at the beginning of the face stream

				ok = ReadFacesPLY();
				if (!ok)
					return;
			
				// Same flat layout as the VRML result: three consecutive points per triangle.
				int np = triangles.Count;
				Point3D[] P = new Point3D[np];
				for (int i = 0; i < np; i++)
					P[i] = points[triangles[i]];

				// CL stays null when the header named no color properties.
				ColorValue[] CL = null;

				// Create a color value for every triangle
				if (coloredVertices)
				{
					// Vertex colors take precedence over face colors; each triangle gets the
					// integer mean of its corners' alpha, red, green and blue.
					int k = 0;
					CL = new ColorValue[np / 3];//discard remainder
					int j = 0;
					while (j < np)
					{
						ColorValue color1 = vertexColors[triangles[j++]];
						ColorValue color2 = vertexColors[triangles[j++]];
						ColorValue color3 = vertexColors[triangles[j++]];
						
						ColorValue cVal = new ColorValue((color1.A + color2.A + color3.A)/3, (color1.R + color2.R + color3.R)/3, (color1.G + color2.G + color3.G)/3, (color1.B + color2.B + color3.B)/3);
						
						CL[k++] = cVal;
					}
				}
				else if (coloredFaces)
				{
					// Face colors are repeated faces[f] / 3 times, once per triangle the face
					// produced, so a quad split into two triangles gives two entries. For strips
					// nFaces is 0, so CL keeps default entries.
					int t = 0;
					CL = new ColorValue[np / 3];
					for (int f = 0; f < nFaces; f++)
					{
						ColorValue col = faceColors[f];
						
						int cnt = faces[f] / 3;
						for (int c = 0; c < cnt; c++)
							CL[t++] = col;
					}
				}
				
				var PC = new Tuple<Point3D[],ColorValue[]>(P, CL);
				allVertices.Add(PC);
				return;
			}
		}

		/// <summary>
		/// Parses the header tokens up to end_header, filling the property layouts and counts used
		/// by the body readers, and computes where each element's binary data begins. It returns
		/// true only when a face element has a vertex_indices or vertex_index list, and false at
		/// end of file, on an unknown format or on a range_grid element.
		/// </summary>
		bool ReadHeaderPLY(IProgressTrackerTask progressTask)
		{
			for (;;)
			{
				if (vrmlEtcStream == null)
					break;
	
				int			i, k;
				bool		single = false;
				
	            // Offsets, element list, size lists and counters are reset before the header is
	            // scanned.
	            plyVerticesOffset = 0;
	            plyFacetsOffset = 0;
				elements = new List<PlyElementInfo>();
				allVertices = new List<Tuple<Point3D[],ColorValue[]>>();

				vrmlEtcStream.Seek(0, SeekOrigin.Begin);

				vrmlEtcReader = new StreamReader(vrmlEtcStream);
				
				// charPos restarts at 0 so that, once end_header is read, it equals the header's
				// length in characters.
				ii = nn = charPos = vertexSize = 0;
				state = VEImportState.None;

                vAlphaLast = fAlphaLast = false;
				vertexSizes.Clear();
				faceSizes.Clear();
				
				PlyElementInfo currentElement = null;

				// Read .ply file, parse "header" subsection
				for (;;)
				{
					w = Next();
					if (w == null)
						return false; // End of file
					
					// '<Type>'
					if (w.Equals("format"))
					{
						// BLE means the file's byte order differs from this machine's, so binary
						// readers reverse bytes; BBE means it matches. Example:
						// binary_little_endian on a little-endian machine gives BBE, and no bytes
						// are reversed.
						w = Next();
						if (w.Equals("ascii"))
							format = VEFormat.ASCII;
						else if (w.Equals("binary_big_endian"))
							format = le ? VEFormat.BLE : VEFormat.BBE;
						else if (w.Equals("binary_little_endian"))
							format = le ? VEFormat.BBE : VEFormat.BLE;
						else
							return false;
					}

					// <Element>
					else if (w.Equals("element"))
					{
						// A new element closes the previous one, which is added to elements for
						// the offset computation.
						if (currentElement != null)
							elements.Add(currentElement);
								
						currentElement = null;
						state = VEImportState.Element;
					}
					
					else if (w.Equals("vertex"))
					{
						w = Next();
						ok = Int32.TryParse(w, out nVertices);
						if (!ok)
							return false;
						state = VEImportState.Vertices;
						currentElement = new PlyElementInfo() { Element = PlyElement.Vertex, Count = nVertices };
					}
					else if (w.Equals("face"))
					{
						w = Next();
						ok = Int32.TryParse(w, out nFaces);
						if (!ok)
							return false;
						state = VEImportState.Faces;
						currentElement = new PlyElementInfo() { Element = PlyElement.Face, Count = nFaces };
					}
		            else if (w.Equals("tristrips"))
					{
						w = Next();
						ok = Int32.TryParse(w, out nStrips);
						if (!ok)
							return false;
						state = VEImportState.Faces;
						currentElement = new PlyElementInfo() { Element = PlyElement.TriStrip, Count = nStrips };
					}
					else if ((state == VEImportState.Element) && (currentElement == null))
					{
						// An element other than vertex, face or tristrips: w was its name and this
						// token is its count, kept so that its bytes are counted when offsets are
						// computed.
						w = Next();
						
							int count;
						ok = Int32.TryParse(w, out count);
						if (!ok)
							return false;
						currentElement = new PlyElementInfo() { Element = PlyElement.Unknown, Count = count };
					}
					
					// <Property>
					else if (w.Equals("property"))
					{
						// Properties of an unknown element add only their size; list properties
						// are skipped as three tokens and add nothing.
						if (state == VEImportState.Element)
						{
							w = Next();
							if (w.Equals("list"))
							{
								w = Next();
								w = Next();
								w = Next();
							}
							else
							{
								k = SizeOf(w);
								currentElement.Size += k;
							}
						}
						else if (state == VEImportState.Vertices)
						{
							// vertexSizes and vertexTypes gain one entry per property, in header
							// order, which the vertex readers walk in step.
							w = Next();
							k = SizeOf(w);
		                	currentElement.Size += k;
							vertexSizes.Add(k);
							bool isInt = IsInt(w);
							w = Next();
							
							// Names equal to r, g, b or a, or containing red, green, blue or
							// alpha, mark color properties; vAlphaLast keeps whether the last such
							// name was an alpha, which decides the component order when four are
							// read.
							if (w.Equals("r") || w.Equals("g") || w.Equals("b") || w.Equals("a") || w.Contains("red") || w.Contains("green") || w.Contains("blue") || w.Contains("alpha"))
							{
								if (isInt)
		                            vertexTypes.Add(VEType.vIntColor);
								else
		                            vertexTypes.Add(VEType.vDoubleColor);
		                        vAlphaLast = (w.Equals("a") || w.Contains("alpha"));
				                coloredVertices = true;
				            }
							else if (w.Equals("x") || w.Equals("y") || w.Equals("z"))
				                vertexTypes.Add(VEType.vCoord);
							else
			                    vertexTypes.Add(VEType.other);
						}
						else if (state == VEImportState.Faces)
						{
							w = Next();
							// A list property adds two entries, the count's size and the item's
							// size; only vertex_indices, vertex_index and texcoord lists are
							// recorded, and a vertex index list sets single, the condition for
							// reading the body.
							if (w.Equals("list"))
							{
								w = Next();
								int a, b;
								a = SizeOf(w);
								w = Next();
								b = SizeOf(w);
								w = Next();
								if (w.Equals("vertex_indices") || w.Equals("vertex_index"))
								{
									single = true;
									faceTypes.Add(VEType.fIndex);
									faceTypes.Add(VEType.fIndex);
									faceSizes.Add(a);
									faceSizes.Add(b);
								}
								else if (w.Equals("texcoord"))
								{
									faceTypes.Add(VEType.tIndex);
									faceTypes.Add(VEType.tIndex);
									faceSizes.Add(a);
									faceSizes.Add(b);
								}
							}
							else
							{
								k = SizeOf(w);
								bool isInt = IsInt(w);
								w = Next();
								
								if (w.Equals("r") || w.Equals("g") || w.Equals("b") || w.Equals("a") || w.Contains("red") || w.Contains("green") || w.Contains("blue") || w.Contains("alpha"))
								{
									faceSizes.Add(k);
									if (isInt)
		                            	faceTypes.Add(VEType.fIntColor);
									else
		                            	faceTypes.Add(VEType.fDoubleColor);
		                        	fAlphaLast = (w.Equals("a") || w.Contains("alpha"));
				            		coloredFaces = true;
				            	}
								else
								{
									faceSizes.Add(k);
			                    	faceTypes.Add(VEType.other);
								}
							}
						}
					}

					else if (w.Equals("range_grid"))
						return false;

					else if (w.Equals("end_header"))
						break;
				}

				// Needs 3D data
				if (single)
				{
					// The last element is added here, since no further element keyword closes it.
					if (currentElement.Element != PlyElement.Undefined)
					    elements.Add(currentElement);
					
					// Offsets start at the character count through end_header, which equals a byte
					// offset when the header is single-byte text, and grow by Count × Size per
					// element. Example: a 200-character header followed by 8 vertices of three
					// 4-byte floats puts the vertices at 200 and the next element at 296.
					int ccOff = charPos;
					foreach (PlyElementInfo element in elements)
					{
					    element.Offset = ccOff;
					    if (element.Element == PlyElement.Vertex)
					        plyVerticesOffset = element.Offset;
					    else if (element.Element ==  PlyElement.Face || element.Element == PlyElement.TriStrip)
					        plyFacetsOffset = element.Offset;
					    ccOff += element.Count * element.Size;
					}
					// vertexSize totals the bytes of one vertex record.
					for (i = 0; i < vertexSizes.Count; i++)
						vertexSize += vertexSizes[i];
				
					return true;
				}
				break;
			}
			return false;
		}

		/// <summary>
		/// Closes the stream and clears the field, so a second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (vrmlEtcStream != null)
			{
				vrmlEtcStream.Close();
        		vrmlEtcStream.Dispose();
				vrmlEtcStream = null;
			}
		}
		
		/// <summary>
		/// Rewinds and consumes tokens up to end_header without storing them; only the tokenizer
		/// position and counters change.
		/// </summary>
		void PrintPLYheader()
		{
			vrmlEtcStream.Seek(0, SeekOrigin.Begin);
			vrmlEtcReader = new System.IO.StreamReader(vrmlEtcStream);
			while ((w = Next()) != null)
                if (w.Equals("end_header"))
        			break;
        }

		/// <summary>
		/// Collects the characters of the line Next is reading.
		/// </summary>
		StringBuilder	sb;
		string	line;
		/// <summary>
		/// Current token, shared by all parse helpers; each helper leaves the first token it could
		/// not use here for its caller to check.
		/// </summary>
		string	w;
		string	fileName;
		/// <summary>
		/// Tokens of the current line, after brackets and braces are split off.
		/// </summary>
		string[] ss;
		/// <summary>
		/// Results of ReadThreeDoubles.
		/// </summary>
		double	r0;
		double	r1;
		double	r2;
		/// <summary>
		/// ii is the index of the next token in ss and nn the token count; ii == nn makes Next read
		/// a new line.
		/// </summary>
		int		ii;
		int		nn;
		int		a3;
		int		nVertices;
		int		nFaces;
		int		nStrips;
		/// <summary>
		/// Characters consumed by Next since the last reset, line terminators included.
		/// </summary>
		int		charPos;
		int 	vertexSize;
		VEImportState state;
		VEFormat format;
		/// <summary>
		/// vertexSizes and vertexTypes are parallel, one entry per vertex property in header order.
		/// </summary>
		List<int> vertexSizes;
		/// <summary>
		/// faceSizes and faceTypes are parallel; a list property takes two entries.
		/// </summary>
		List<int> faceSizes;
		List<VEType> vertexTypes;
		List<VEType> faceTypes;
		byte[]	bb;
		byte[]	bbb;
		/// <summary>
		/// For VRML the points of the current shape; for PLY all vertices of the file.
		/// </summary>
		List<Point3D>		points;
		List<IList<int>>	polygons;
		/// <summary>
		/// Flat triangle indices into points, three per triangle.
		/// </summary>
		List<int>	triangles;
		bool	ok;
		/// <summary>
		/// True when this machine is little-endian; used only to map the header's format to BLE or
		/// BBE.
		/// </summary>
		bool	le;
		bool    vAlphaLast;
		bool    fAlphaLast;
		/// <summary>
		/// Set by the header when a color property is seen; nothing in this class resets them.
		/// </summary>
		bool coloredVertices;
		bool coloredFaces;

		ColorValue[] vertexColors;
		ColorValue[] faceColors;
		/// <summary>
		/// Single diffuse color of the current VRML shape.
		/// </summary>
		ColorValue	shape_color;
		ColorValue	color;

		List<ColorValue>	colors;
		List<int>			colorIndices;

		char[]				dels;
		StringSplitOptions	opts;
		/// <summary>
		/// For each PLY face, the number of triangle indices it added.
		/// </summary>
		int[]				faces;
		
		StreamReader						vrmlEtcReader;
		Nullable<LengthType> lengthType;
		/// <summary>
		/// Scale applied to PLY coordinates; Read sets it from the caller's length type, or from
		/// metres when none is given or the file is VRML.
		/// </summary>
		public double						LengthFactor;
		FileTypes	fileType;
		FileStream vrmlEtcStream;
		List<PlyElementInfo> elements;
		/// <summary>
		/// Byte offsets of the vertex and face data, computed from the header for binary seeking.
		/// </summary>
		int		plyVerticesOffset;
	    int plyFacetsOffset;
		/// <summary>
		/// Set when colorPerVertex TRUE is read; it changes the choice between per-face and
		/// per-vertex color indices in AddVRML.
		/// </summary>
		bool cpv;
				
		/// <summary>
		/// The result list; internal, so code in the same assembly can read or replace it directly.
		/// </summary>
		internal List<Tuple<Point3D[],ColorValue[]>> allVertices;
	}
		
}
