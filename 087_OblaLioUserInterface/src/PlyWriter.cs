/*
 * Exports the visible 3D content of a view as an ASCII PLY file of triangles with per-vertex
 * normals and per-triangle RGBA colours. Save builds a render list, then walks the visible solid
 * bodies and the parts' mesh items. Each body or mesh is handed to one of three CollectPlyInfo
 * overloads, and each call appends one parallel chunk to four shared lists: vertices, normals,
 * triangle indices and colours. Save then sums the chunks to write the header counts, writes every
 * vertex, and writes every triangle with its indices shifted into the file-wide vertex numbering.
 * The render list is cleared in a finally block, whether or not writing succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class PlyWriter
	{
		private readonly GraphicsScene scene = null;
		private readonly IAbstractView abstractView = null;
		private readonly IPart rootPart = null;
		/// <summary>
		/// Kept as a field so the finally block in Save can dispose a stream left open when writing
		/// stops early.
		/// </summary>
		private StreamWriter writer = null;
		private readonly LengthType lengthType;

		/// <summary>
		/// Reset on every Save call: set from the user's file settings when quality is overridden,
		/// otherwise null so the cached display facets are used.
		/// </summary>
		private TessellationInfo tessellationInfo = null;

		public PlyWriter(IPart rootPart, GraphicsScene scene, IAbstractView abstractView, LengthType lengthType)
		{
			this.scene = scene;
			this.rootPart = rootPart;
			this.lengthType = lengthType;
			this.abstractView = abstractView;
		}

		/// <summary>
		/// Yields the values whose face key is absent from filter; a null filter lets every value
		/// through.
		/// </summary>
		private static IEnumerable<T> WalkFaces<T>(IDictionary<IFace, T> faces, IDictionary<IFace, IColor> filter)
		{
			foreach (KeyValuePair<IFace, T> face in faces)
			{
				if (filter == null || !filter.ContainsKey(face.Key))
					yield return face.Value;
			}
		}

		public void Save(string fileName)
		{
			// The root part is passed with no extra components and an identity matrix, so item
			// transforms alone place the geometry.
			RenderListBuildData renderListBuildData = new RenderListBuildData(this.abstractView, this.rootPart, Array.Empty<IComponent>(), Matrix.Identity, this.scene.HostWindow);
			RenderList renderList = this.abstractView.GetRenderList(renderListBuildData);

			try
			{
			if (renderList != null)
			{
				IList<IList<Point3D>> allVertices = new List<IList<Point3D>>();
				IList<IList<Direction>> allNormals = new List<IList<Direction>>();
				IList<IList<int>> allTriangles = new List<IList<int>>();
				IList<IList<int>> allColors = new List<IList<int>>();

				// Shared scratch colour laid out as alpha, red, green, blue. It is overwritten for
				// each face or mesh, and the collectors copy its values out at once, so reusing it
				// is harmless.
				int[] argb = new int[4];

				VrmlFileSettings Setting = UserSettings.Default.FileSettings.Vrml;
				// With the override on, each solid body is re-tessellated with the configured
				// deviation, angle and aspect ratio. Otherwise the facets already held by the body
				// display are exported.
				if (Setting.OverrideQuality)
				{
					tessellationInfo = new TessellationInfo(Setting.Deviation, Setting.Angle,
					                                        Setting.AspectRatio, 0.0, false);
				}
				else
				{
					tessellationInfo = null;
				}

				//触面三角化
				for (int i = 0; i < renderList.visibleBodyItemsSorted.Length; i++)
				{
					RenderBodyItem bodyItem = renderList.visibleBodyItemsSorted[i];
					if (bodyItem.actualBodyDisplay != null)
					{
						BodyDisplay facetContour = bodyItem.actualBodyDisplay;

						Matrix trans = bodyItem.item.Transform;
						// The pending display transform is applied after the item's own transform.
						if (facetContour.IsTransformPending)
						{
							trans = trans * facetContour.PendingTransform;
						}

						if (tessellationInfo != null)
						{
							foreach (KeyValuePair<IFace, IFaceRendering> keyValue in ((IBodyWithFacesInternal)facetContour.SolidBody).GetFacetRendering(null, tessellationInfo).FaceRendering)
							{
								IColor group_Color;
								ColorValue color_new;
								// Colour precedence for a face: an explicit per-face colour, then
								// the colour of a per-face texture, then the body colour.
								if (bodyItem.perFaceColor?.color != null && bodyItem.perFaceColor.color.TryGetValue(keyValue.Key, out group_Color))
								{
									color_new = group_Color.Color;
								}
								else
								{
									ColorTexture _ColorTexture;
									if (bodyItem.perFaceColor?.image != null && bodyItem.perFaceColor.image.TryGetValue(keyValue.Key, out _ColorTexture))
									{
										color_new = _ColorTexture.color;
									}
									else
									{
										color_new = bodyItem.bodyColor;
									}
								}
								argb[1] = color_new.R;
								argb[2] = color_new.G;
								argb[3] = color_new.B;

								if (bodyItem.FillStyle == FillStyle.Wireframe)
								{
									// Wireframe items get a fixed alpha of 102 in place of the
									// body's alpha.
									argb[0] = (int)Math.Floor((float)102);
								}
								else
								{
									// Alpha is scaled to 0–255 and floored, e.g. 0.5 gives 127.
									argb[0] = (int)Math.Floor(bodyItem.bodyColor.Alpha * 255);
								}
								CollectPlyInfo(Walk.Over(keyValue.Value), trans, lengthType, argb, allVertices, allNormals, allTriangles, allColors);
							}
						}
						else
						{
							// Same colour and alpha rules as the branch above, applied to the body
							// display's stored per-face facets.
							foreach (KeyValuePair<IFace, IFaceInfo> keyValue in facetContour.PerFaceInfo)
							{
								IColor group_Color;
								ColorValue color_new;
								if (bodyItem.perFaceColor?.color != null && bodyItem.perFaceColor.color.TryGetValue(keyValue.Key, out group_Color))
								{
									color_new = group_Color.Color;
								}
								else
								{
									ColorTexture _ColorTexture;
									if (bodyItem.perFaceColor?.image != null && bodyItem.perFaceColor.image.TryGetValue(keyValue.Key, out _ColorTexture))
									{
										color_new = _ColorTexture.color;
									}
									else
									{
										color_new = bodyItem.bodyColor;
									}
								}
								argb[1] = color_new.R;
								argb[2] = color_new.G;
								argb[3] = color_new.B;

								if (bodyItem.FillStyle == FillStyle.Wireframe)
								{
									argb[0] = (int)Math.Floor((float)102);
								}
								else
								{
									argb[0] = (int)Math.Floor(bodyItem.bodyColor.Alpha * 255);
								}
								CollectPlyInfo(Walk.Over(keyValue.Value), trans, lengthType, argb, allVertices, allNormals, allTriangles, allColors);
							}
						}
					}
				}

				//mesh转化
				foreach (RenderPartItem partItem in renderList.parts)
				{
					if (partItem.meshes != null)
					{
						foreach (RenderBodyItem subItem in partItem.meshes)
						{
							// Only mesh items flagged visible are exported; each one adds one
							// chunk to the shared lists.
							if (subItem.IsVisible)
							{
								BodyDisplay facetContour = subItem.actualBodyDisplay;

								Matrix trans = subItem.item.Transform;
								if (facetContour.IsTransformPending)
								{
									trans = trans * facetContour.PendingTransform;
								}

								if (subItem.FillStyle == FillStyle.Wireframe)
								{
									argb[0] = (int)Math.Floor((float)102);
								}
								else
								{
									argb[0] = (int)Math.Floor(subItem.bodyColor.Alpha * 255);
								}
								// Here the colour channels are taken from the float components
								// scaled to 255, e.g. Red 0.5 gives 127.
								argb[1] = (int)Math.Floor(subItem.bodyColor.Red * 255);
								argb[2] = (int)Math.Floor(subItem.bodyColor.Green * 255);
								argb[3] = (int)Math.Floor(subItem.bodyColor.Blue * 255);

								CollectPlyInfo(subItem, trans, lengthType, argb, allVertices, allNormals, allTriangles, allColors);
							}
						}
					}
				}

				// Writing the ply file
				int totalVertices = 0;
				for (int i = 0; i < allVertices.Count; i++)
				{
					totalVertices += allVertices[i].Count;
				}

				int totalTriangles = 0;
				for (int i = 0; i < allTriangles.Count; i++)
				{
					totalTriangles += allTriangles[i].Count;
				}
				// Each triangle takes three indices, so 36 collected indices become 12 faces in
				// the header.
				totalTriangles /= 3;

				// No file is created when the render list is null, because the writer is only
				// opened inside that branch.
				writer = new StreamWriter(fileName);

				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "ply"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "format ascii 1.0"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "comment Created by OblaLio (TM)"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "element vertex {0}", totalVertices));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property float x"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property float y"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property float z"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property float normal_x"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property float normal_y"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property float normal_z"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "element face {0}", totalTriangles));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property list uint8 int vertex_indices"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property uint8 red"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property uint8 green"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property uint8 blue"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "property uint8 alpha"));
				writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "end_header"));

				for (int i = 0; i < allVertices.Count; i++)
				{
					// The solid-body collectors store one normal per vertex, so the counts match
					// and pairs are written side by side.
					if (allVertices[i].Count == allNormals[i].Count)
					{
						for (int j = 0; j < allVertices[i].Count; j++)
						{
							writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}",
								allVertices[i][j].X, allVertices[i][j].Y, allVertices[i][j].Z, allNormals[i][j].X, allNormals[i][j].Y, allNormals[i][j].Z));
						}
					}
					else
					{
						// 如果顶点数大于Normal个数，说明是气球状的，复制Normal
						if (allVertices[i].Count == allNormals[i].Count * 3)
						{
							// The mesh collector stores three vertices but only one normal per
							// triangle, so each normal is repeated for its three corners, e.g.
							// vertex j = 4 uses normal 1.
							for (int j = 0; j < allVertices[i].Count; j++)
							{
								int index = j / 3;
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}",
											 allVertices[i][j].X, allVertices[i][j].Y, allVertices[i][j].Z, allNormals[i][index].X, allNormals[i][index].Y, allNormals[i][index].Z));
							}
						}
					}
				}

				// Indices inside a chunk are local to that chunk. lastIndex adds the vertex count
				// of all earlier chunks, so with an 8-vertex first chunk, index 0 of the second
				// chunk is written as 8.
				int lastIndex = 0;
				for (int i = 0; i < allTriangles.Count; i++)
				{
					int iter = 0;
					int iterColor = 0;
					while (iter < allTriangles[i].Count)
					{
						// Colours are stored as A,R,G,B, so offsets 1, 2, 3 and then 0 produce the
						// red, green, blue, alpha order the header declares.
						writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "3 {0} {1} {2} {3} {4} {5} {6}",
							allTriangles[i][iter] + lastIndex, allTriangles[i][iter + 1] + lastIndex, allTriangles[i][iter + 2] + lastIndex,
							allColors[i][iterColor + 1], allColors[i][iterColor + 2], allColors[i][iterColor + 3], allColors[i][iterColor]));
						iter += 3;
						iterColor += 4;
					}
					lastIndex += allVertices[i].Count;
				}
			}

			if (writer != null)
			{
				writer.Flush();
				writer.Close();
				writer = null;
			}

			}
			finally
			{
				// Runs on success and on failure, so the render list built at the start of Save is
				// always released.
				this.abstractView.ClearRenderList();
				// Closes the file when writing stopped early.
				writer?.Dispose();
				writer = null;
			}
		}

		#region Collect


		/// <summary>
		/// Collects one chunk from the body display's stored face facets. Each face's vertices are
		/// appended after those of earlier faces, and its local indices are shifted by
		/// runningTrianglesCount so they point into this chunk's vertex list.
		/// </summary>
		private void CollectPlyInfo(IEnumerable<IFaceInfo> faces, Matrix transform, LengthType lengthType, int[] argb, IList<IList<Point3D>> allVertices, IList<IList<Direction>> allNormals, IList<IList<int>> allTriangles, IList<IList<int>> allColors)
		{

			int runningTrianglesCount = 0;

			IList<Point3D> vertices = new List<Point3D>();
			IList<Direction> normals = new List<Direction>();
			IList<int> triangles = new List<int>();
			IList<int> colors = new List<int>();

			foreach (FaceInfo faceInfo in faces)
			{
				FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
				if (facetsVertices.Count > 0)
				{
					for (int i = 0; i < facetsVertices.Count; i++)
					{
						Point3D p = transform * facetsVertices[i].Position;
						Direction n = transform * facetsVertices[i].Normal;

						// Only positions are converted to the target length unit; normals are
						// directions and stay unscaled.
						if (lengthType != LengthType.SystemUnits)
						{
							p.X = Length.ConvertTo(p.X, lengthType);
							p.Y = Length.ConvertTo(p.Y, lengthType);
							p.Z = Length.ConvertTo(p.Z, lengthType);
						}
						vertices.Add(p);
						normals.Add(n);
					}
				}

				FacetsIndices facetsIndices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();
				if (facetsIndices.Count > 0)
				{
					int iter = 0;
					// Indices are read three at a time, so their count has to be a multiple of
					// three. Each triangle gets one copy of the four colour values.
					while (iter < facetsIndices.Count)
					{
						for (int i = 0; i < 3; i++)
						{
							triangles.Add(facetsIndices[iter++] + runningTrianglesCount);
						}
						for (int i = 0; i < 4; i++)
						{
							colors.Add(argb[i]);
						}
					}

					// The offset grows by the face's vertex count, e.g. after faces of 4 and 6
					// vertices the next face's index 0 becomes 10.
					runningTrianglesCount += ((FaceInfoInternal)faceInfo).FacetsVerticesCount;
				}
			}

			allVertices.Add(vertices);
			allNormals.Add(normals);
			allTriangles.Add(triangles);
			allColors.Add(colors);
		}

		/// <summary>
		/// Collects one chunk from freshly tessellated face renderings. Strips are requested as
		/// plain triangles, and each face's vertex indices are offset by the vertices already
		/// collected in this chunk.
		/// </summary>
		private void CollectPlyInfo(IEnumerable<IFaceRendering> faces, Matrix transform, LengthType lengthType, int[] argb, IList<IList<Point3D>> allVertices, IList<IList<Direction>> allNormals, IList<IList<int>> allTriangles, IList<IList<int>> allColors)
		{
			int runningTrianglesCount = 0;

			IList<Point3D> vertices = new List<Point3D>();
			IList<Direction> normals = new List<Direction>();
			IList<int> triangles = new List<int>();
			IList<int> colors = new List<int>();

			foreach (IFaceRendering faceRendering in faces)
			{
				IList<FacetVertex> facetVertives = faceRendering.Vertices;
				if (facetVertives.Count > 0)
				{
					for (int i = 0; i < facetVertives.Count; i++)
					{
						Point3D p = transform * facetVertives[i].Position;
						Direction n = transform * facetVertives[i].Normal;

						if (lengthType != LengthType.SystemUnits)
						{
							p.X = Length.ConvertTo(p.X, lengthType);
							p.Y = Length.ConvertTo(p.Y, lengthType);
							p.Z = Length.ConvertTo(p.Z, lengthType);
						}
						vertices.Add(p);
						normals.Add(n);
					}
					foreach (IFacetStrip strip in faceRendering.FacetStrips)
					{
						foreach (Facet facet in strip.GetFacets(FacetStripType.Triangles))
						{
							triangles.Add(facet.Vertex0 + runningTrianglesCount);
							triangles.Add(facet.Vertex1 + runningTrianglesCount);
							triangles.Add(facet.Vertex2 + runningTrianglesCount);
							for (int i = 0; i < 4; i++)
							{
								colors.Add(argb[i]);
							}
						}
					}

					runningTrianglesCount += faceRendering.VertexCount;
				}
			}

			allVertices.Add(vertices);
			allNormals.Add(normals);
			allTriangles.Add(triangles);
			allColors.Add(colors);
		}

		/// <summary>
		/// Collects one chunk from a connected mesh without sharing vertices. Each face adds its
		/// own three transformed corners and a single normal, so its indices run 0,1,2, then 3,4,5,
		/// and so on. Save relies on this three-to-one ratio when it writes the normals.
		/// </summary>
		private void CollectPlyInfo(RenderBodyItem subItem, Matrix transform, LengthType lengthType, int[] argb, IList<IList<Point3D>> allVertices, IList<IList<Direction>> allNormals, IList<IList<int>> allTriangles, IList<IList<int>> allColors)
		{
			int runningTrianglesCount = 0;

			IList<Point3D> vertices = new List<Point3D>();
			IList<Direction> normals = new List<Direction>();
			IList<int> triangles = new List<int>();
			IList<int> colors = new List<int>();

			ConnectedMesh connectedMesh = subItem.actualBodyDisplay.ConnectedMesh;
			ConnectedMesh.FaceList faceList = connectedMesh.Faces;

			System.Drawing.Color? prevColor = null;
			IList<System.Drawing.Color> faceColors = new List<System.Drawing.Color>();
			IList<int[]> palette = new List<int[]>();
			int[] colorIndices = null;
			IMesh iMesh = subItem.master.mesh;
			// Every face starts at -1, which selects palette slot 0, the item's own colour.
			colorIndices = new int[faceList.Count];
			for (int i = 0; i < faceList.Count; i++)
			{
				colorIndices[i] = -1;
			}
			if ((iMesh != null) && (iMesh.FacetColor != null))
			{
				// Builds a list of distinct facet colours by linear search. Each facet's face
				// index is mapped to its position in that list: for faces 0, 2 and 5 coloured red,
				// blue, red, faceColors becomes [red, blue] and the indices become 0, 1, 0.
				foreach (Pair<int, ColorValue> entry in iMesh.FacetColor)
				{
					ColorValue faceColor = entry.Second;

					prevColor = faceColor.Color;
					if (prevColor != null)
					{
						int j;
						for (j = 0; j < faceColors.Count; j++)
						{
							if (prevColor == faceColors[j])
							{
								break;
							}
						}
						if (j == faceColors.Count)
						{
							faceColors.Add(prevColor.Value);
						}
						colorIndices[entry.First] = j;
					}
				}
			}

			// Slot 0 holds the item colour, so a colour index j maps to palette slot j + 1 and -1
			// maps to slot 0.
			palette.Add(argb);


			if (faceColors.Count > 0)
			{
				for (int i = 0; i < faceColors.Count; i++)
				{
					// Filled in alpha, red, green, blue order to match the layout of argb.
					int[] rgba = new int[]
					{faceColors[i].A,
						faceColors[i].R,
						faceColors[i].G,
						faceColors[i].B
					};
					palette.Add(rgba);
				}
			}


			for (int i = 0; i < faceList.Count; i++)
			{
				ConnectedMesh.VerticesPositions vp = connectedMesh.GetVerticesPositions();

				ConnectedMeshFace face = faceList[i];
				Point3D p = transform * vp[face.V0];
				if (lengthType != LengthType.SystemUnits)
				{
					p.X = Length.ConvertTo(p.X, lengthType);
					p.Y = Length.ConvertTo(p.Y, lengthType);
					p.Z = Length.ConvertTo(p.Z, lengthType);
				}
				vertices.Add(p);

				p = transform * vp[face.V1];
				if (lengthType != LengthType.SystemUnits)
				{
					p.X = Length.ConvertTo(p.X, lengthType);
					p.Y = Length.ConvertTo(p.Y, lengthType);
					p.Z = Length.ConvertTo(p.Z, lengthType);
				}
				vertices.Add(p);

				p = transform * vp[face.V2];
				if (lengthType != LengthType.SystemUnits)
				{
					p.X = Length.ConvertTo(p.X, lengthType);
					p.Y = Length.ConvertTo(p.Y, lengthType);
					p.Z = Length.ConvertTo(p.Z, lengthType);
				}
				vertices.Add(p);

				Direction n = transform * face.Normal;
				normals.Add(n);

				for (int ii = 0; ii < 3; ii++)
				{
					triangles.Add(runningTrianglesCount++);
				}

				for (int ii = 0; ii < 4; ii++)
				{
					// Copies the face's palette entry, e.g. a face with colour index 1 uses
					// palette[2], the second distinct facet colour.
					colors.Add(palette[colorIndices[i] + 1][ii]);
				}
			}

			allVertices.Add(vertices);
			allNormals.Add(normals);
			allTriangles.Add(triangles);
			allColors.Add(colors);
		}
		#endregion

	}

	/// <summary>
	/// Plain data holder pairing a PLY element with a count, a size and an offset; nothing in
	/// PlyWriter reads it.
	/// </summary>
	internal class PlyElementInfo
	{
		internal PlyElement Element;
		internal int Count;

		internal int Size;
		internal int Offset;
	}

}
