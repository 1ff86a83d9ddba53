/*
 * Rebuilds the GPU vertex and index pages and the draw runs that show a body's faces and edges
 * beside its melmedex face meshes, sorting them into groups by each face mesh's setting source and
 * state. One MeshBuildData value is passed by reference to every D3DHelper and MeshBuildInfo call,
 * so each build appends into the same pages and the same run lists. A first pass over the faces
 * writes triangles with a position-and-normal vertex layout and stores the finished pages in
 * surfSet. The builder is then reset, and a second pass writes line segments with a position-only
 * layout into edgeSet. Run arrays are copied into melmedexMesh fields, the COM reference is
 * released, and ready is set last.
 */
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
namespace OblaLio.UserInterface
{
	public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyDisplayBase, IBodyFaceting, ISelectable, IDisposable, IBounded
	{
		/// <summary>
		/// Reads melmedexBodyMesh, perFaceInfo and perEdgeInfo for this.Body. A face missing from
		/// perFaceInfo, or an edge missing from perEdgeInfo, adds no faceting and raises no error.
		/// </summary>
		protected virtual void TryUpdateMelmedexMeshGraphics()
		{
			// GetIUnknownForObject adds a COM reference, which the Marshal.Release at the end of
			// the method gives back. MeshBuildInfo is built around this pointer, and its
			// BuildMesh, BuildWire and slice calls are the ones that read the region mesh display.
			IntPtr iunknownForObject = Marshal.GetIUnknownForObject(this.melmedexBodyMesh.RegionMesh.RegionMeshDisplay);
			D3DHelper.MeshBuildInfo MeshInfo = new D3DHelper.MeshBuildInfo(iunknownForObject);
			D3DHelper.MeshBuildData meshBuildData = default(D3DHelper.MeshBuildData);
			// The triangle pass uses the position, normal and index vertex layout. The stride must
			// match the layout, because the vertex limit below is derived from it.
			meshBuildData.strideSize = CustomVertex.PositionNormalIndexed.StrideSize;
			meshBuildData.vbPagesList = new List<VertexBuffer>(32);
			meshBuildData.ibPagesList = new List<IndexBuffer>(32);
			meshBuildData.bodyDxRenderingList = new List<MeshRenderingRun>(32);
			meshBuildData.faceDxRenderingList = new List<MeshRenderingRun>(32);
			meshBuildData.edgesDxRenderingList = new List<MeshRenderingRun>(32);
			// Per-page limits kept in the build data. The index limit is the shared index buffer
			// length and the vertex limit is the shared graphics buffer byte size divided by the
			// stride, each lowered by three. For example, a 64000-byte buffer with a 32-byte
			// stride gives 2000 - 3 = 1997 vertices.
			meshBuildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
			meshBuildData.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / meshBuildData.strideSize - 3;
			List<MeshRenderingRun> bodyFaceRenderingList = new List<MeshRenderingRun>();
			// Naming of the run lists: faceSpec means the face mesh's SettingSource is Reference
			// and bodySpec means any other source. Mesh means runs built from the melmedex mesh
			// itself and Body means runs built from the body faceting. New, Old and Bad follow
			// Meshed, Dirty and Failed, and Def takes any other state.
			List<MeshRenderingRun> bodySpecMeshNewFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecMeshOldFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecMeshBadFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecMeshNewEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecMeshOldEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecMeshBadEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecMeshNewFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecMeshOldFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecMeshBadFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecMeshNewEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecMeshOldEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecMeshBadEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecBodyNewFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecBodyBadFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecBodyOldFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecBodyDefFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecBodyOldEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> bodySpecBodyDefEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecBodyNewFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecBodyBadFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecBodyOldFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecBodyDefFaceList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecBodyOldEdgeList = new List<MeshRenderingRun>();
			List<MeshRenderingRun> faceSpecBodyDefEdgeList = new List<MeshRenderingRun>();
			IDesignBody bodyToExtract = this.Body;
			// Edges are queued here and drawn only in the second pass. The int sets hold modeler
			// edge keys for perEdgeInfo lookups and the uint set holds mesh edge reference ids for
			// BuildWire. Using sets means an edge shared by two faces is drawn once.
			HashSet<int> bodyEdgeRenderingEdgeSet = new HashSet<int>();
			HashSet<uint> bodyEdgeRenderingRefIdSet = new HashSet<uint>();
			HashSet<int> bodySpecBodyNewEdgeSet = new HashSet<int>();
			HashSet<int> bodySpecBodyBadEdgeSet = new HashSet<int>();
			HashSet<int> bodySpecBodyOldEdgeSet = new HashSet<int>();
			HashSet<int> bodySpecBodyDefEdgeSet = new HashSet<int>();
			HashSet<int> faceSpecBodyNewEdgeSet = new HashSet<int>();
			HashSet<int> faceSpecBodyBadEdgeSet = new HashSet<int>();
			HashSet<int> faceSpecBodyOldEdgeSet = new HashSet<int>();
			HashSet<int> faceSpecBodyDefEdgeSet = new HashSet<int>();
			// The face map is rebuilt from empty on each call, so each face of the body is added
			// to it at most once below.
			this.melmedexMesh.faces.Clear();
			// FaceMeshGfx is a value type reused for every face, and each Add stores a copy of it.
			// Mesh and Rendering therefore have to be set again for each face so that no value
			// carries over from the previous face.
			AnalysisMesh.FaceMeshGfx newGfx = default(AnalysisMesh.FaceMeshGfx);
			foreach (IDesignFace face in bodyToExtract.Faces)
			{
				IFaceInfo faceInfo;
				IMelmedexFaceMesh facemesh;
				// Faces with no melmedex mesh, or whose state is None, skip this block. They can
				// still be drawn from the body faceting further down.
				if (this.melmedexBodyMesh.TryGetMesh(face, out facemesh) && ((IMelmedexMeshState)facemesh).MeshState != MelmedexMeshState.UnMeshed)
				{
					newGfx.Mesh = facemesh;
					newGfx.Rendering = null;
					List<MeshRenderingRun> facesList;
					HashSet<int> edgesRefList;
					// Picks the Body face list and Body edge set for this face's body faceting.
					// Reference-sourced meshes go to the faceSpec groups and all others to the
					// bodySpec groups. Within each, Dirty maps to Old, Meshed to New, Failed to
					// Bad, and anything else to Def.
					if (facemesh.SettingSource == MelmedexSettingSource.Reference)
					{
						if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Dirty)
						{
							facesList = faceSpecBodyOldFaceList;
							edgesRefList = faceSpecBodyOldEdgeSet;
						}
						else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Meshed)
						{
							facesList = faceSpecBodyNewFaceList;
							edgesRefList = faceSpecBodyNewEdgeSet;
						}
						else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Failed)
						{
							facesList = faceSpecBodyBadFaceList;
							edgesRefList = faceSpecBodyBadEdgeSet;
						}
						else
						{
							facesList = faceSpecBodyDefFaceList;
							edgesRefList = faceSpecBodyDefEdgeSet;
						}
					}
					else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Dirty)
					{
						facesList = bodySpecBodyOldFaceList;
						edgesRefList = bodySpecBodyOldEdgeSet;
					}
					else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Meshed)
					{
						facesList = bodySpecBodyNewFaceList;
						edgesRefList = bodySpecBodyNewEdgeSet;
					}
					else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Failed)
					{
						facesList = bodySpecBodyBadFaceList;
						edgesRefList = bodySpecBodyBadEdgeSet;
					}
					else
					{
						facesList = bodySpecBodyDefFaceList;
						edgesRefList = bodySpecBodyDefEdgeSet;
					}
					if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.UnMeshed)
					{
						if (this.perFaceInfo.TryGetValue(face.ModelerFace, out faceInfo))
						{
							FaceInfo facenfo = (FaceInfo)faceInfo;
							if (facenfo.FacetsVerticesCount > 0)
							{
								MeshInfo.BuildMesh(facenfo, ref meshBuildData);
								facesList.AddRange(meshBuildData.faceDxRenderingList);
								foreach (IEdge edge in face.ModelerFace.Edges)
								{
									edgesRefList.Add(edge.Key.Value);
								}
							}
						}
						this.melmedexMesh.faces.Add(face.ModelerFace, newGfx);
						continue;
					}
					// The mesh's own triangles are built from its ReferenceId. A false return
					// falls through to the fallback below, with newGfx.Mesh still set and
					// Rendering still null.
					uint reference = facemesh.ReferenceId;
					if (MeshInfo.BuildMesh(ref meshBuildData, reference))
					{
						// The runs are copied out before the next BuildMesh call writes into the
						// same faceDxRenderingList.
						newGfx.Rendering = meshBuildData.faceDxRenderingList.ToArray();
						// Picks the Mesh list for the mesh triangles. Unlike the Body lists,
						// Meshed and any state other than Failed or Dirty both land in New here.
						List<MeshRenderingRun> bodyFacesList;
						if (facemesh.SettingSource == MelmedexSettingSource.Reference)
						{
							if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Failed)
							{
								bodyFacesList = faceSpecMeshBadFaceList;
							}
							else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Dirty)
							{
								bodyFacesList = faceSpecMeshOldFaceList;
							}
							else
							{
								bodyFacesList = faceSpecMeshNewFaceList;
							}
						}
						else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Failed)
						{
							bodyFacesList = bodySpecMeshBadFaceList;
						}
						else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Dirty)
						{
							bodyFacesList = bodySpecMeshOldFaceList;
						}
						else
						{
							bodyFacesList = bodySpecMeshNewFaceList;
						}
						bodyFacesList.AddRange(meshBuildData.faceDxRenderingList);
						// A meshed face also draws its body faceting, into the Body list chosen
						// earlier, in the same pages. Its modeler edge keys are queued in the
						// matching Body edge set.
						if (this.perFaceInfo.TryGetValue(face.ModelerFace, out faceInfo))
						{
							FaceInfo faceInfoGfx = (FaceInfo)faceInfo;
							if (faceInfoGfx.FacetsVerticesCount > 0)
							{
								MeshInfo.BuildMesh(faceInfoGfx, ref meshBuildData);
								facesList.AddRange(meshBuildData.faceDxRenderingList);
								foreach (IEdge edge2 in face.ModelerFace.Edges)
								{
									edgesRefList.Add(edge2.Key.Value);
								}
							}
						}
						// continue skips the fallback, so a face whose mesh built successfully is
						// never also drawn into the general body list.
						this.melmedexMesh.faces.Add(face.ModelerFace, newGfx);
						continue;
					}
				}
				else
				{
					// Clears the Mesh left over from an earlier face. This branch is also taken
					// when a mesh exists but is UnMeshed, so such faces are stored with a null
					// Mesh.
					newGfx.Mesh = null;
				}
				// The body-faceting fallback runs only while displayState is below 3. With
				// displayState at 2, both this fallback and the slice geometry further down are
				// built.
				if (MeshInfo.displayState < 3 && this.perFaceInfo.TryGetValue(face.ModelerFace, out faceInfo))
				{
					FaceInfo faceInfoGfx2 = (FaceInfo)faceInfo;
					if (faceInfoGfx2.FacetsVerticesCount > 0)
					{
						MeshInfo.BuildMesh(faceInfoGfx2, ref meshBuildData);
						// Faces with no melmedex mesh draw into the general body face list. Faces
						// that have one are moved to a Bad or Def group only for Failed or
						// NotMeshed states, and otherwise stay in the general list.
						List<MeshRenderingRun> facesList2 = bodyFaceRenderingList;
						// A map entry is added here only when a melmedex mesh exists, so faces
						// without one never show up in melmedexMesh.faces.
						if (facemesh != null)
						{
							if (facemesh.SettingSource == MelmedexSettingSource.Reference)
							{
								if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Failed)
								{
									facesList2 = faceSpecMeshBadFaceList;
								}
								else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.UnMeshed)
								{
									facesList2 = faceSpecBodyDefFaceList;
								}
							}
							else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.Failed)
							{
								facesList2 = bodySpecMeshBadFaceList;
							}
							else if (((IMelmedexMeshState)facemesh).MeshState == MelmedexMeshState.UnMeshed)
							{
								facesList2 = bodySpecBodyDefFaceList;
							}
							// Here Rendering holds the body-faceting runs. Mesh holds the face
							// mesh when its reference build failed, or null when it is UnMeshed.
							newGfx.Rendering = meshBuildData.faceDxRenderingList.ToArray();
							this.melmedexMesh.faces.Add(face.ModelerFace, newGfx);
						}
						// Fallback faces queue their edges separately from the classified sets,
						// and these are drawn later as bodyEdgeRendering.
						foreach (IEdge edge3 in face.ModelerFace.Edges)
						{
							bodyEdgeRenderingEdgeSet.Add(edge3.Key.Value);
						}
						facesList2.AddRange(meshBuildData.faceDxRenderingList);
					}
				}
			}
			// Slice triangles are built only when displayState is 2 or more. They are stored only
			// when the build succeeds and yields at least one run.
			if (MeshInfo.displayState >= 2 && MeshInfo.BuildSliceMesh(ref meshBuildData) && meshBuildData.faceDxRenderingList.Count > 0)
			{
				this.melmedexMesh.partialFaceRendering = meshBuildData.faceDxRenderingList.ToArray();
			}
			// Any indices staged since the last page (ic above zero) are turned into a final page
			// before the page lists are copied.
			if (meshBuildData.ic > 0)
			{
				D3DHelper.AddPage(ref meshBuildData);
			}
			if (meshBuildData.vbPagesList.Count > 0)
			{
				// ToArray copies the page lists, so clearing the lists for the edge pass leaves
				// surfSet intact.
				this.melmedexMesh.surfSet.Vertices = meshBuildData.vbPagesList.ToArray();
				this.melmedexMesh.surfSet.Indices = meshBuildData.ibPagesList.ToArray();
			}
			// Each group is stored only when it has runs. An empty group leaves whatever value its
			// field already held.
			if (bodyFaceRenderingList.Count > 0)
			{
				this.melmedexMesh.bodyFaceRendering = bodyFaceRenderingList.ToArray();
			}
			if (bodySpecBodyNewFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyNewFaceRendering = bodySpecBodyNewFaceList.ToArray();
			}
			if (bodySpecBodyBadFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyBadFaceRendering = bodySpecBodyBadFaceList.ToArray();
			}
			if (bodySpecBodyOldFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyOldFaceRendering = bodySpecBodyOldFaceList.ToArray();
			}
			if (bodySpecBodyDefFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyDefFaceRendering = bodySpecBodyDefFaceList.ToArray();
			}
			if (bodySpecMeshNewFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.meshNewFaceRendering = bodySpecMeshNewFaceList.ToArray();
			}
			if (bodySpecMeshOldFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.meshOldFaceRendering = bodySpecMeshOldFaceList.ToArray();
			}
			if (bodySpecMeshBadFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.meshBadFaceRendering = bodySpecMeshBadFaceList.ToArray();
			}
			if (bodySpecBodyDefFaceList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyDefFaceRendering = bodySpecBodyDefFaceList.ToArray();
			}
			if (faceSpecBodyNewFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.bodyNewFaceRendering = faceSpecBodyNewFaceList.ToArray();
			}
			if (faceSpecBodyBadFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.bodyBadFaceRendering = faceSpecBodyBadFaceList.ToArray();
			}
			if (faceSpecBodyOldFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.bodyOldFaceRendering = faceSpecBodyOldFaceList.ToArray();
			}
			if (faceSpecMeshNewFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.meshNewFaceRendering = faceSpecMeshNewFaceList.ToArray();
			}
			if (faceSpecMeshOldFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.meshOldFaceRendering = faceSpecMeshOldFaceList.ToArray();
			}
			if (faceSpecMeshBadFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.meshBadFaceRendering = faceSpecMeshBadFaceList.ToArray();
			}
			if (faceSpecBodyDefFaceList.Count > 0)
			{
				this.melmedexMesh.faceSpec.bodyDefFaceRendering = faceSpecBodyDefFaceList.ToArray();
			}
			// Resets the counters and page lists for the edge pass, which fills a separate set of
			// pages. Edge runs from this point index into edgeSet, not surfSet.
			meshBuildData.vc = 0;
			meshBuildData.ic = 0;
			meshBuildData.vbPagesList.Clear();
			meshBuildData.ibPagesList.Clear();
			// Edges use the position-only layout, so the vertex limit is computed again from the
			// smaller stride, this time lowered by four.
			meshBuildData.strideSize = CustomVertex.PositionOnly.StrideSize;
			meshBuildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 4;
			meshBuildData.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / meshBuildData.strideSize - 4;
			// The second pass walks the same faces in the same order. It handles only faces whose
			// melmedex mesh exists and is not UnMeshed.
			foreach (IDesignFace face3 in bodyToExtract.Faces)
			{
				IMelmedexFaceMesh facemesh3;
				if (!this.melmedexBodyMesh.TryGetMesh(face3, out facemesh3) || ((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.UnMeshed)
				{
					continue;
				}
				if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.UnMeshed)
				{
					foreach (IEdge edge4 in face3.ModelerFace.Edges)
					{
						if (this.perEdgeInfo.TryGetValue(edge4.Key.Value, out var edgeinfo))
						{
							D3DHelper.BuildEdgeRendering(edgeinfo.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo.faceInfo, ref meshBuildData);
						}
					}
					if (meshBuildData.ic > meshBuildData.io2)
					{
						MeshRenderingRun seg = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
						meshBuildData.edgesDxRenderingList.Add(seg);
						meshBuildData.io2 = meshBuildData.ic;
					}
					if (meshBuildData.edgesDxRenderingList.Count > 0)
					{
						List<MeshRenderingRun> targetSegList;
						if (facemesh3.SettingSource == MelmedexSettingSource.Reference)
						{
							if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.Dirty)
							{
								targetSegList = faceSpecBodyOldEdgeList;
							}
							else
							{
								targetSegList = faceSpecBodyDefEdgeList;
							}
						}
						else if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.Dirty)
						{
							targetSegList = bodySpecBodyOldEdgeList;
						}
						else
						{
							targetSegList = bodySpecBodyDefEdgeList;
						}
						targetSegList.AddRange(meshBuildData.edgesDxRenderingList);
						meshBuildData.edgesDxRenderingList.Clear();
					}
					continue;
				}
				uint reference = facemesh3.ReferenceId;
				// When the mesh wire build fails, the face adds no runs and no edge reference ids.
				if (!MeshInfo.BuildWire(ref meshBuildData, reference))
				{
					continue;
				}
				// Closes the open run of two-index segments. For example, with io2 at 120 and ic
				// at 180, the run starts at index 120 on page pc2 and holds (180 - 120) / 2 = 30
				// segments. io2 then moves to 180 so the next run starts after it.
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg2 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg2);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					// Picks the Mesh edge list. For Reference sources, Dirty maps to Old and
					// Failed to Bad; for other sources, Failed maps to Bad and Dirty to Old. Every
					// other state maps to New.
					List<MeshRenderingRun> targetSegList2;
					if (facemesh3.SettingSource == MelmedexSettingSource.Reference)
					{
						if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.Dirty)
						{
							targetSegList2 = faceSpecMeshOldEdgeList;
						}
						else if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.Failed)
						{
							targetSegList2 = faceSpecMeshBadEdgeList;
						}
						else
						{
							targetSegList2 = faceSpecMeshNewEdgeList;
						}
					}
					else if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.Failed)
					{
						targetSegList2 = bodySpecMeshBadEdgeList;
					}
					else if (((IMelmedexMeshState)facemesh3).MeshState == MelmedexMeshState.Dirty)
					{
						targetSegList2 = bodySpecMeshOldEdgeList;
					}
					else
					{
						targetSegList2 = bodySpecMeshNewEdgeList;
					}
					targetSegList2.AddRange(meshBuildData.edgesDxRenderingList);
					// Clearing lets the next face start with an empty run list, while its runs
					// keep indexing into the shared pages.
					meshBuildData.edgesDxRenderingList.Clear();
				}
				// Records the mesh's edge reference ids. Edges shared by several faces' meshes are
				// rebuilt only once in the meshEdgeRendering step below.
				foreach (ModelerEdgeKeyEdgeRefIdPair dir in facemesh3.Edges)
				{
					bodyEdgeRenderingRefIdSet.Add(dir.EdgeRefId);
				}
			}
			// Slice wires follow the same displayState 2-or-more rule as slice triangles. Their
			// runs go to partialEdgeRendering.
			if (MeshInfo.displayState >= 2 && MeshInfo.BuildSliceWire(ref meshBuildData))
			{
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg3 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg3);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.partialEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			// Each recorded reference id is wired into one combined run group. A BuildWire that
			// returns false here adds nothing and does not stop the loop.
			if (bodyEdgeRenderingRefIdSet.Count > 0)
			{
				foreach (uint key in bodyEdgeRenderingRefIdSet)
				{
					MeshInfo.BuildWire(ref meshBuildData, key);
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg4 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg4);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.meshEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			// Draws the body-faceting edges queued in the first pass. Each key is looked up in
			// perEdgeInfo, and the edge is built from its index into the owning face's edge table.
			// Keys with no entry are skipped, and the same pattern repeats for each Body edge set
			// below.
			if (bodySpecBodyNewEdgeSet.Count > 0)
			{
				EdgeInfo edgeinfo2;
				foreach (int key2 in bodySpecBodyNewEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key2, out edgeinfo2))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo2.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo2.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg5 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg5);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					// The runs are copied and the list is cleared so the next edge set's runs
					// start empty. io2 has already advanced past these indices.
					this.melmedexMesh.bodySpec.bodyNewEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (bodySpecBodyBadEdgeSet.Count > 0)
			{
				foreach (int key3 in bodySpecBodyBadEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key3, out var edgeinfo3))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo3.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo3.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg6 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg6);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.bodySpec.bodyBadEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (bodySpecBodyOldEdgeSet.Count > 0)
			{
				foreach (int key4 in bodySpecBodyOldEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key4, out var edgeinfo4))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo4.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo4.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg7 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg7);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.bodySpec.bodyOldEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (bodySpecBodyDefEdgeSet.Count > 0)
			{
				foreach (int key5 in bodySpecBodyDefEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key5, out var edgeinfo5))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo5.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo5.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg8 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg8);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.bodySpec.bodyDefEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (faceSpecBodyNewEdgeSet.Count > 0)
			{
				foreach (int key6 in faceSpecBodyNewEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key6, out var edgeinfo6))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo6.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo6.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg9 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg9);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.faceSpec.bodyNewEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (faceSpecBodyBadEdgeSet.Count > 0)
			{
				foreach (int key7 in faceSpecBodyBadEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key7, out var edgeinfo7))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo7.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo7.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg10 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg10);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.faceSpec.bodyBadEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (faceSpecBodyOldEdgeSet.Count > 0)
			{
				foreach (int key8 in faceSpecBodyOldEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key8, out var edgeinfo8))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo8.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo8.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg11 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg11);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.faceSpec.bodyOldEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			if (faceSpecBodyDefEdgeSet.Count > 0)
			{
				foreach (int key9 in faceSpecBodyDefEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key9, out var edgeinfo9))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo9.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo9.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg12 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg12);
					meshBuildData.io2 = meshBuildData.ic;
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.faceSpec.bodyDefEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
					meshBuildData.edgesDxRenderingList.Clear();
				}
			}
			// The fallback edges are the last group written before the final page. Their runs are
			// copied without clearing the list or advancing io2.
			if (bodyEdgeRenderingEdgeSet.Count > 0)
			{
				foreach (int key10 in bodyEdgeRenderingEdgeSet)
				{
					if (this.perEdgeInfo.TryGetValue(key10, out var edgeinfo10))
					{
						D3DHelper.BuildEdgeRendering(edgeinfo10.faceEdgeTableIndex, (FaceInfoInternal)edgeinfo10.faceInfo, ref meshBuildData);
					}
				}
				if (meshBuildData.ic > meshBuildData.io2)
				{
					MeshRenderingRun seg13 = new MeshRenderingRun(meshBuildData.pc2, meshBuildData.io2, (meshBuildData.ic - meshBuildData.io2) / 2);
					meshBuildData.edgesDxRenderingList.Add(seg13);
				}
				if (meshBuildData.edgesDxRenderingList.Count > 0)
				{
					this.melmedexMesh.bodyEdgeRendering = meshBuildData.edgesDxRenderingList.ToArray();
				}
			}
			// Flushes the remaining staged edge indices into a last page, in the same way as the
			// triangle pass.
			if (meshBuildData.ic > 0)
			{
				D3DHelper.AddPage(ref meshBuildData);
			}
			if (meshBuildData.vbPagesList.Count > 0)
			{
				this.melmedexMesh.edgeSet.Vertices = meshBuildData.vbPagesList.ToArray();
				this.melmedexMesh.edgeSet.Indices = meshBuildData.ibPagesList.ToArray();
			}
			// These per-face wire lists were filled during the second loop. Their runs index into
			// the edgeSet pages stored just above.
			if (bodySpecMeshNewEdgeList.Count > 0)
			{
				this.melmedexMesh.bodySpec.meshNewEdgeRendering = bodySpecMeshNewEdgeList.ToArray();
			}
			if (bodySpecBodyOldEdgeList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyOldEdgeRendering = bodySpecBodyOldEdgeList.ToArray();
			}
			if (bodySpecMeshBadEdgeList.Count > 0)
			{
				this.melmedexMesh.bodySpec.meshBadEdgeRendering = bodySpecMeshBadEdgeList.ToArray();
			}
			if (bodySpecMeshOldEdgeList.Count > 0)
			{
				this.melmedexMesh.bodySpec.meshOldEdgeRendering = bodySpecMeshOldEdgeList.ToArray();
			}
			if (bodySpecBodyDefEdgeList.Count > 0)
			{
				this.melmedexMesh.bodySpec.bodyDefEdgeRendering = bodySpecBodyDefEdgeList.ToArray();
			}
			if (faceSpecMeshNewEdgeList.Count > 0)
			{
				this.melmedexMesh.faceSpec.meshNewEdgeRendering = faceSpecMeshNewEdgeList.ToArray();
			}
			if (faceSpecBodyOldEdgeList.Count > 0)
			{
				this.melmedexMesh.faceSpec.bodyOldEdgeRendering = faceSpecBodyOldEdgeList.ToArray();
			}
			if (faceSpecMeshBadEdgeList.Count > 0)
			{
				this.melmedexMesh.faceSpec.meshBadEdgeRendering = faceSpecMeshBadEdgeList.ToArray();
			}
			if (faceSpecMeshOldEdgeList.Count > 0)
			{
				this.melmedexMesh.faceSpec.meshOldEdgeRendering = faceSpecMeshOldEdgeList.ToArray();
			}
			if (faceSpecBodyDefEdgeList.Count > 0)
			{
				this.melmedexMesh.faceSpec.bodyDefEdgeRendering = faceSpecBodyDefEdgeList.ToArray();
			}
			// Gives back the COM reference taken at the start. This happens only after every
			// MeshBuildInfo call has finished.
			Marshal.Release(iunknownForObject);
			// ready is set only after every field above has been assigned, so a reader that checks
			// it sees the whole rebuilt set.
			this.melmedexMesh.ready = true;
		}
	}
}
