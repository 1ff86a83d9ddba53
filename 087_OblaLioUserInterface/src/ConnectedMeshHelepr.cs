/*
 * Turns a body's display facets into ConnectedMesh objects in which every triangle has its own
 * three points and no vertices are shared. It also builds a thickened preview of a mid-surface
 * body on top of them. The face-list and whole-body overloads find the master body and its
 * display, and combine the caller's matrix with the occurrence transform. They then either copy
 * the facets already cached per face or hand a solid to the solid-body overload, which refacets
 * it. The copy paths also build an array holding each face's first triangle index. A missing
 * display or an empty result yields null.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using System.Linq;
namespace OblaLio.UserInterface
{

	public static class ConnectedMeshHelepr
	{

		/// <summary>
		/// Meshes the master mid-surface body and thickens it. With one common thickness the whole
		/// body is thickened once. Otherwise faces are grouped by signed thickness, each group is
		/// meshed and thickened, and the pieces are stitched into the first. Inward offsets negate
		/// the thickness, and Outward sets the flip flag passed to Thicken. Returns null when no
		/// piece could be meshed.
		/// </summary>
		public static ConnectedMesh CreatePreviewForMidSurfaceBody(INominalMidsurfaceBody midSurfaceBody)
		{
			ConnectedMesh result = null;
			INominalMidsurfaceBody midSurfaceNominalBody = midSurfaceBody.GetMaster();
			Matrix transform = Matrix.Identity;
			INominalMidsurfaceBodyOcc midSurfaceBodyOcc = midSurfaceBody as INominalMidsurfaceBodyOcc;
			bool flipInward = midSurfaceBody.BodyOffsetType == MidSurfaceOffsetType.Outward;
			// Any offset type other than Inward keeps a positive sign; e.g. thickness 2 with
			// Inward gives an offset of -2.
			double direction = 1;
			if (midSurfaceBody.BodyOffsetType == MidSurfaceOffsetType.Inward)
			{
				direction = -1;
			}
			if (midSurfaceBodyOcc != null)
			{
				// The master body is what gets meshed, so an occurrence needs its placement
				// relative to the master.
				transform = midSurfaceBodyOcc.TransformFromMaster;
			}
			double commonThickness;
			if (midSurfaceNominalBody.TryGetCommonThickness(out commonThickness))
			{
				result = ConvertSolidBody((INominalBody)midSurfaceNominalBody, transform, false, null)?.Thicken(commonThickness * direction, true, flipInward);
			}
			else
			{
				// Keys are signed thicknesses, so faces of equal thickness share one group; faces
				// for which TryGetFaceThickness fails are left out of the preview.
				MultiValueDictionary<double, INominalFace> offsetToFaces = new MultiValueDictionary<double, INominalFace>();
				foreach (INominalFace nominalFace in ((INominalBody)midSurfaceNominalBody).Faces)
				{
					if (midSurfaceNominalBody.TryGetFaceThickness(nominalFace, out commonThickness))
					{
						offsetToFaces.Add(commonThickness * direction, nominalFace);
					}
				}
				List<ConnectedMesh> buffer = new List<ConnectedMesh>();
				foreach (var kvp in offsetToFaces)
				{
					// The groups are meshed with the occurrence transform, as in the
					// common-thickness branch.
					var connMesh = ConvertSolidBody(kvp.Value, transform, false, null)?.Thicken(kvp.Key, true, flipInward);
					if (connMesh != null)
						buffer.Add(connMesh);
				}
				// The first mesh absorbs the rest; if no group produced a mesh, result stays null.
				if (buffer.Count > 0)
				{
					var connMesh = buffer[0];
					buffer.RemoveAt(0);
					result = connMesh.Stitch(buffer);
				}
			}
			return result;
		}

		/// <summary>
		/// Meshes only the given faces. The parent body of the first face is used for all of them.
		/// Faces are mapped to their master modeler faces, so repeats and occurrence faces of the
		/// same master collapse into one entry. Null or empty input returns null.
		/// </summary>
		public static ConnectedMesh ConvertSolidBody(ICollection<INominalFace> selectedNominalFaces, Matrix inputTrans, bool refacet, IProgressTrackerTask progressTracker, TessellationInfo tessellationInfo = null)
		{
			ConnectedMesh connectedMesh = null;
			if (selectedNominalFaces == null || selectedNominalFaces.Count == 0)
			{
				return null;
			}
			INominalBody nomParentBody = selectedNominalFaces.First().Parent;
			INominalBody nomMasterBody = nomParentBody.GetMaster();


				INominalBodyOcc nomBodyOcc = nomParentBody as INominalBodyOcc;
				Matrix instanceTransform;
				if (nomBodyOcc == null)
				{
					instanceTransform = inputTrans;
				}
				else
				{
					instanceTransform = inputTrans * nomBodyOcc.TransformFromMaster;

				}

				// The display is looked up on the master, so its facets are in master coordinates
				// and need the occurrence transform on top of the caller's matrix.
				IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomMasterBody);
				if (bodyDisplay == null)
				{
					return null;
				}
				BodyDisplay actualBodyDisplay;
				if (!bodyDisplay.TryGetActualBodyDisplay(out actualBodyDisplay))
				{
					return null;
				}
				HashSet<IFace> modelerFaces = new HashSet<IFace>();
				foreach (INominalFace nomFace in selectedNominalFaces)
				{
					INominalFace nomMasterFace = nomFace.GetMaster();
					modelerFaces.Add(nomMasterFace.ModelerFace);
				}
				if (!refacet)
				{
					// Checked once, so identity placements copy positions without a matrix
					// multiply.
					bool isIdentity = instanceTransform.IsIdentity;
					int count = 0;
					// The first pass sizes the point array at one point per index, which is three
					// per triangle.
					foreach (var kvp in actualBodyDisplay.PerFaceInfo)
					{
						if (modelerFaces.Contains(kvp.Key))
						{
							var faceInfo = kvp.Value;
							count += faceInfo.GetFacetsIndices().Count;
						}
					}
					var vertices = new Point3D[count];
					int ctrVert = 0;
					int ctrFace = 0;
					int faceIdx = 0;
					// Sized for the selected faces only;
					// entry i is the index of the first triangle of the i-th selected face.
					var faceIdRanges = new int[actualBodyDisplay.PerFaceInfo.Count(p => modelerFaces.Contains(p.Key))];
					foreach (var kvp in actualBodyDisplay.PerFaceInfo)
					{
						if (modelerFaces.Contains(kvp.Key))
						{
							var faceInfo = kvp.Value;
							// E.g. selected faces with 2 and 3 triangles give faceIdRanges [0, 2]
							// and 15 points.
							faceIdRanges[ctrFace++] = faceIdx;
							var verts = faceInfo.GetFacetsVertices();
							var indices = faceInfo.GetFacetsIndices();
							int faceList_nTriangles = indices.Count / 3;
							faceIdx += faceList_nTriangles;
							// k walks the index list three at a time, turning indexed triangles
							// into separate points.
							for (int j = 0, k = 0; j < faceList_nTriangles; j++)
							{
								var v0 = verts[indices[k++]];
								var v1 = verts[indices[k++]];
								var v2 = verts[indices[k++]];
								if (isIdentity)
								{
									vertices[ctrVert++] = v0.Position;
									vertices[ctrVert++] = v1.Position;
									vertices[ctrVert++] = v2.Position;
								}
								else
								{
									vertices[ctrVert++] = instanceTransform * v0.Position;
									vertices[ctrVert++] = instanceTransform * v1.Position;
									vertices[ctrVert++] = instanceTransform * v2.Position;
								}


							}
						}
					}
					// If no selected face has triangles, no mesh is created and null is returned.
					if (ctrVert > 0)
					{
						connectedMesh = ConnectedMesh.Create(vertices, 1, progressTracker, faceIdRanges);
					}
				}
				else
				{
					// make a temporary SolidBody with the selected faces only
					ISolidBody solidBody;

					// When the selection has as many faces as the body, the display's own solid is
					// faceted instead of a copy.
					if (modelerFaces.Count == actualBodyDisplay.SolidBody.Faces.Count)
					{
						solidBody = actualBodyDisplay.SolidBody;
					}
					else
					{
						solidBody = actualBodyDisplay.SolidBody.CopyFaces(modelerFaces);
					}

					connectedMesh = ConvertSolidBody(solidBody, instanceTransform, progressTracker, UserSettings.Default.MultiThreadedFaceting, tessellationInfo);
					// Only the temporary copy is disposed; the display's solid stays with the
					// display.
					if (solidBody != actualBodyDisplay.SolidBody)
					{
						solidBody.Dispose();
					}
				}
			
			return connectedMesh;


		}

		/// <summary>
		/// Whole-body variant: it uses the same transform and display lookup but emits every face
		/// in the display. When nominalFaceToFaceRange is given, each master nominal face is mapped
		/// to its position in the face-range array, not to its first triangle. The dictionary must
		/// not already hold these faces, because Add throws on a duplicate key.
		/// </summary>
		public static ConnectedMesh ConvertSolidBody(INominalBody nomBody, Matrix inputTrans, bool refacet, IProgressTrackerTask progressTracker, TessellationInfo tessellationInfo = null, Dictionary<INominalFace, int> nominalFaceToFaceRange = null)
		{

				ConnectedMesh connectedMesh = null;
				INominalBody nomMaster = nomBody.GetMaster();
				INominalBodyOcc nomBodyOcc = nomBody as INominalBodyOcc;
				Matrix instanceTransform;
				if (nomBodyOcc == null)
				{
					instanceTransform = inputTrans;
				}
				else
				{
					instanceTransform = inputTrans * nomBodyOcc.TransformFromMaster;
				}

				IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomMaster);
				if (bodyDisplay == null)
				{
					return null;
				}
				BodyDisplay actualBodyDisplay;
				if (!bodyDisplay.TryGetActualBodyDisplay(out actualBodyDisplay))
				{
					return null;
				}
				// Built from the master's faces, so every modeler face met below must be the
				// ModelerFace of one of them or the indexer lookup throws.
				Dictionary<IFace, INominalFace> modelerToNominalMapping = nominalFaceToFaceRange == null ? null : new Dictionary<IFace, INominalFace>();
				if (modelerToNominalMapping != null)
				{
					foreach (INominalFace nominalFace in nomMaster.Faces)
					{
						modelerToNominalMapping.Add(nominalFace.ModelerFace, nominalFace);
					}
				}
				if (!refacet)
				{
					bool isIdentity = instanceTransform.IsIdentity;
					int count = 0;
					foreach (var faceInfo in actualBodyDisplay.PerFaceInfo.Values)
					{
						count += faceInfo.GetFacetsIndices().Count;
					}
					var vertices = new Point3D[count];
					int ctrVert = 0;
					int ctrFace = 0;
					int faceIdRange = 0;
					// One entry per face in the display, filled in PerFaceInfo order.
					var faceIdRanges = new int[actualBodyDisplay.PerFaceInfo.Values.Count];
					foreach (var kvp in actualBodyDisplay.PerFaceInfo)
					{
						if (nominalFaceToFaceRange != null)
						{
							nominalFaceToFaceRange.Add(modelerToNominalMapping[kvp.Key], ctrFace);
						}
						var faceInfo = kvp.Value;
						faceIdRanges[ctrFace++] = faceIdRange;
						var verts = faceInfo.GetFacetsVertices();
						var indices = faceInfo.GetFacetsIndices();
						int faceList_nTriangles = indices.Count / 3;
						faceIdRange += faceList_nTriangles;
						for (int j = 0, k = 0; j < faceList_nTriangles; j++)
						{
							var v0 = verts[indices[k++]];
							var v1 = verts[indices[k++]];
							var v2 = verts[indices[k++]];
							if (isIdentity)
							{
								vertices[ctrVert++] = v0.Position;
								vertices[ctrVert++] = v1.Position;
								vertices[ctrVert++] = v2.Position;
							}
							else
							{
								vertices[ctrVert++] = instanceTransform * v0.Position;
								vertices[ctrVert++] = instanceTransform * v1.Position;
								vertices[ctrVert++] = instanceTransform * v2.Position;
							}

						}
					}
					if (ctrVert > 0)
					{
						connectedMesh = ConnectedMesh.Create(vertices, 1, progressTracker, faceIdRanges);
					}
				}
				else
				{
					// The mapping and the range dictionary are passed on, so the solid-body path
					// fills them the same way.
					connectedMesh = ConvertSolidBody(actualBodyDisplay.SolidBody, instanceTransform, progressTracker, UserSettings.Default.MultiThreadedFaceting, tessellationInfo, nominalFaceToFaceRange, modelerToNominalMapping);
				}
			
			return connectedMesh;
		}

		/// <summary>
		/// Facets a modeler solid into separate triangles. Tessellation settings come from the
		/// user's mesh settings unless supplied. The two flags below are set on whichever settings
		/// object is used, including one the caller passed in.
		/// </summary>
		public static ConnectedMesh ConvertSolidBody(ISolidBody solidBody, Matrix trans, IProgressTrackerTask progressTracker, bool multiThreaded, TessellationInfo inTesselationInfo = null, Dictionary<INominalFace, int> nominalFaceToFaceRange = null, Dictionary<IFace, INominalFace> modelerToNominalMapping = null)
		{
			ConnectedMesh connectedMesh = null;
			MeshSettings mp = UserSettings.Default.MeshSettings;
			TessellationInfo tessellationInfo = inTesselationInfo == null ? new TessellationInfo(mp.Deviation, mp.Angle, mp.AspectRatio, mp.MaxEdgeLength, multiThreaded) : inTesselationInfo;
			tessellationInfo.NeedDegenerateTriangles = false;
			tessellationInfo.NoPolesOnSphere = true;

			// The global mesh carries no transform and no face ranges, so it is used only
			// when neither is needed.
			if(IncubatorOptions.MeshConvertACISGlobal && trans.IsIdentity && nominalFaceToFaceRange == null)
			{
				connectedMesh = ConnectedMesh.Create();
				// On failure the partly filled mesh is dropped and the per-face path below runs
				// instead.
				if (solidBody.GetGlobalMesh(connectedMesh, tessellationInfo))
				{
					return connectedMesh;
				}
				// just in case that for some reason global mesh does not work
				connectedMesh = null;
			}
			
			IBodyRendering bodyRendering = solidBody.GetFacetRendering(null, tessellationInfo);
			bool isIdentity = trans.IsIdentity;
			int count = 0;
			// Sizes the point array at three points per triangle across all strips of all rendered
			// faces.
			foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
			{
				foreach (IFacetStrip facetStrip in faceRendering.FacetStrips)
				{
					count += (facetStrip.GetFacets(FacetStripType.Triangles).Count) * 3;
				}
			}
			var aux = new Point3D[count];
			int ctrVerts = 0;
			int ctrFace = 0;
			int faceIdRange = 0;
			var faceIdRanges = new int[bodyRendering.FaceRendering.Values.Count];
			// Faces are walked in the solid's own order, so face ranges follow that order rather
			// than the rendering dictionary's.
			foreach (IFace face in solidBody.Faces)
			{
				if (nominalFaceToFaceRange != null)
				{
					nominalFaceToFaceRange.Add(modelerToNominalMapping[face], ctrFace);
				}
				IFaceRendering faceRendering = null;
				if (bodyRendering.FaceRendering.TryGetValue(face, out faceRendering))
				{
					faceIdRanges[ctrFace++] = faceIdRange;
					// FacetCount moves the start index on to the next face's first triangle.
					faceIdRange += faceRendering.FacetCount;
					var vertices = faceRendering.Vertices;
					foreach (IFacetStrip facetStrip in faceRendering.FacetStrips)
					{
						foreach (Facet facet in facetStrip.GetFacets(FacetStripType.Triangles))
						{
							var v0 = vertices[facet.Vertex0];
							var v1 = vertices[facet.Vertex1];
							var v2 = vertices[facet.Vertex2];
							if (isIdentity)
							{
								aux[ctrVerts++] = v0.Position;
								aux[ctrVerts++] = v1.Position;
								aux[ctrVerts++] = v2.Position;
							}
							else
							{   
								aux[ctrVerts++] = trans * v0.Position;
								aux[ctrVerts++] = trans * v1.Position;
								aux[ctrVerts++] = trans * v2.Position;
							}

						}
					}
				}

			}
			if (ctrVerts > 0)
			{
				connectedMesh = ConnectedMesh.Create(aux, 1, progressTracker, faceIdRanges);
			}
			return connectedMesh;
		}

	}
}
