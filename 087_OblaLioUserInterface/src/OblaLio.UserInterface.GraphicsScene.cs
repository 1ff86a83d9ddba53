/*
 * Draws shared-topology highlighting for beams, edges, vertices and faces, builds the GPU buffers
 * and per-window run lists that highlighting uses, and renders boundary-condition markers.
 * DrawSharedTopo colours each beam or vertex by its shared count, batches thick lines and regroups
 * them whenever the occurrence transform changes. The context-level Update methods fill shared
 * vertex pages and rendering runs once per SharedTopoContextInfo, while the overloads taking
 * SharedTopoWindowInfo keep only bodies in that window's selection and reuse each body display's
 * own runs. RenderBoundaryConditions sets up depth buffer and transforms, then Draw renders
 * sprites, instanced arrow meshes and spheres.
 */
#define TRACE
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Geometry;

using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
	{
		private void DrawSharedTopo(SharedTopoContextInfo sharedTopo)
		{
			// Beam highlighting needs both the data and a positive connectivity setting on the
			// host window; each device state changed below is saved and put back before the block
			// ends.
			if (sharedTopo.sharedBeams != null && hostWindow.ShareTopoShowFreeBeamConnectivity > 0)
			{
				DxWrapper.Gx.Device.BeginThickLine(true, IsClipping, hostWindow.IsClipViewSet);

				int depthState = DxWrapper.Gx.Device.DepthState;
				int blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

				int drawn = 0;
				bool pushed = false;
				// Tracks the transform currently pushed, so the push and pop happen only when
				// consecutive beams come from differently transformed occurrences.
				var sharedTransform = Matrix.Identity;

				// With obscured-edge display on, every beam is drawn twice: first under
				// DepthState0 with colour alpha forced to 80, then again under DepthState2 at full
				// colour.
				if (hostWindow.ShareTopoObscuredEdgeDisplay)
				{
					DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

					foreach (var kv in sharedTopo.sharedBeams)
					{
						int sharedCount = kv.Value.sharedCount;
						Color glowColor;
						// Shared count picks the colour: 0 single beam, -1 one-point, -2 or lower
						// two-point, 2 double, 3 triple, and any other value (1 or 4 and up) the
						// multiple colour; a disabled category is skipped.
						if (sharedCount == 0)
						{
							if (!hostWindow.ShareTopoShowSingleBeamConnectivity) continue;
							glowColor = UserSettings.Default.FreeBeamCurveColor;
						}
						else if (sharedCount == -1)
						{
							if (!hostWindow.ShareTopoShowOnePointBeamConnectivity) continue;
							glowColor = UserSettings.Default.OnePointBeamCurveColor;
						}
						else if (sharedCount <= -2)
						{
							if (!hostWindow.ShareTopoShowTwoPointBeamConnectivity) continue;
							glowColor = UserSettings.Default.TwoPointBeamCurveColor;
						}
						else if (sharedCount == 2)
						{
							if (!hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity) continue;
							glowColor = UserSettings.Default.DoubleSharedEdgeColor;
						}
						else if (sharedCount == 3)
						{
							if (!hostWindow.ShareTopoShowTripleSharedEdgeConnectivity) continue;
							glowColor = UserSettings.Default.TripleSharedEdgeColor;
						}
						else
						{
							if (!hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity) continue;
							glowColor = UserSettings.Default.MultiSharedEdgeColor;
						}
						glowColor = Color.FromArgb(80, glowColor);
						// Non-occurrence keys use the identity, which matches the starting value,
						// so plain beams cause no push.
						var transform = kv.Key is ITransformOcc t ? t.TransformFromMaster : Matrix.Identity;
						if (sharedTransform != transform)
						{
							sharedTransform = transform;
							// Queued lines are flushed before the transform changes so they are
							// drawn under the transform they were queued with.
							if (drawn > 0)
							{
								DxWrapper.Gx.Device.FlushThickLine();
								drawn = 0;
							}
							if (pushed)
							{
								PopTransform();
								pushed = false;
							}
							// An identity transform is never pushed, so after popping the previous
							// one the beam draws in the current space.
							if (!sharedTransform.IsIdentity)
							{
								PushTransform();
								AddTransform(sharedTransform);
								pushed = true;
							}
						}
						DxWrapper.Gx.Device.DrawThickPolyLine(kv.Value.poly, -5, glowColor);
						++drawn;
					}

					// The first pass is flushed and its state reset so the second pass starts with
					// identity and nothing queued.
					DxWrapper.Gx.Device.FlushThickLine();
					if (pushed) PopTransform();
					drawn = 0;
					pushed = false;
					sharedTransform = Matrix.Identity;
				}

				DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);

				foreach (var kv in sharedTopo.sharedBeams)
				{
					int sharedCount = kv.Value.sharedCount;
					Color glowColor;
					if (sharedCount == 0)
					{
						if (!hostWindow.ShareTopoShowSingleBeamConnectivity) continue;
						glowColor = UserSettings.Default.FreeBeamCurveColor;
					}
					else if (sharedCount == -1)
					{
						if (!hostWindow.ShareTopoShowOnePointBeamConnectivity) continue;
						glowColor = UserSettings.Default.OnePointBeamCurveColor;
					}
					else if (sharedCount <= -2)
					{
						if (!hostWindow.ShareTopoShowTwoPointBeamConnectivity) continue;
						glowColor = UserSettings.Default.TwoPointBeamCurveColor;
					}
					else if (sharedCount == 2)
					{
						if (!hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity) continue;
						glowColor = UserSettings.Default.DoubleSharedEdgeColor;
					}
					else if (sharedCount == 3)
					{
						if (!hostWindow.ShareTopoShowTripleSharedEdgeConnectivity) continue;
						glowColor = UserSettings.Default.TripleSharedEdgeColor;
					}
					else
					{
						if (!hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity) continue;
						glowColor = UserSettings.Default.MultiSharedEdgeColor;
					}
					var transform = kv.Key is ITransformOcc t ? t.TransformFromMaster : Matrix.Identity;
					if (sharedTransform != transform)
					{
						sharedTransform = transform;
						if (drawn > 0)
						{
							DxWrapper.Gx.Device.FlushThickLine();
							drawn = 0;
						}
						if (pushed)
						{
							PopTransform();
							pushed = false;
						}
						if (!sharedTransform.IsIdentity)
						{
							PushTransform();
							AddTransform(sharedTransform);
							pushed = true;
						}
					}

					DxWrapper.Gx.Device.DrawThickPolyLine(kv.Value.poly, -5, glowColor);
					++drawn;
				}

				// Ending the thick-line batch draws whatever the last transform group queued,
				// which is why the final pop comes after it.
				DxWrapper.Gx.Device.EndThickLine();

				if (pushed) PopTransform();

				DxWrapper.Gx.Device.SetDepthState(depthState);
				DxWrapper.Gx.Device.SetBlendState(blendState);
			}

			// Vertex highlighting draws each shared vertex as a coloured point through the sphere
			// shader variant matching the clipping and clip-view flags.
			if (sharedTopo.sharedVertices != null && hostWindow.ShareTopoShowVertex)
			{
				int depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
				int blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

				EffectHandle shader = IsClipping
					? (hostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipClipView : Device.ShaderSphereColoredClip)
					: (hostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipView : Device.ShaderSphereColored);
				// SetProgram hands back the shader that was active, kept here and reinstated after
				// EndProgram.
				shader = Gx.Device.SetProgram(shader);

				GraphicsBufferPositionColored vb = Gx.Device.DynamicPositionColored;
				// The dynamic buffer is locked for at most 500 points; when full it is unlocked,
				// drawn and relocked, so for 1,200 vertices the draws hold 500, 500 and 200
				// points.
				int maxv = 500;
				Gx.Device.Dynamic.Lock(maxv, vb);

				Gx.Device.SetLineWidth(3.5f);
				Gx.Device.BeginProgram();

				int nv = 0;

				foreach (var kv in sharedTopo.sharedVertices)
				{
					int sharedCount = kv.Value.sharedCount;
					Color glowColor;
					// Vertices use only the shared-edge colours: 2 double, 3 triple, anything else
					// multiple, with no per-category visibility switch.
					if (sharedCount == 2)
					{
						glowColor = UserSettings.Default.DoubleSharedEdgeColor;
					}
					else if (sharedCount == 3)
					{
						glowColor = UserSettings.Default.TripleSharedEdgeColor;
					}
					else
					{
						glowColor = UserSettings.Default.MultiSharedEdgeColor;
					}

					vb[nv++] = new CustomVertex.PositionColored(kv.Key.Location, glowColor.ToArgb());

					if (nv >= maxv)
					{
						Gx.Device.Dynamic.Unlock();
						Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
						Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, nv);
						Gx.Device.Dynamic.Lock(maxv, vb);
						nv = 0;
					}
				}

				Gx.Device.Dynamic.Unlock();

				// The buffer is always unlocked, but a final draw happens only if points remain
				// after the last full batch.
				if (nv > 0)
				{
					Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, nv);
				}

				Gx.Device.EndProgram();
				Gx.Device.SetProgram(shader);

				DxWrapper.Gx.Device.SetDepthState(depthState);
				DxWrapper.Gx.Device.SetBlendState(blendState);
			}
		}

		/// <summary>
		/// Builds one flat position-only mesh covering every shared face of the context and stores
		/// its pages and rendering run in info.
		/// </summary>
		private void UpdateSharedFacesGraphics(SharedTopoContextInfo info)
		{
			info.updateFacesGx = false;

			// The face-info array is built only once per context and reused on later rebuilds;
			// each slot lines up with the face at the same position in sharedFaces.
			if (info.sharedFacesInfo == null)
			{
				Matrix trans = null;
				INominalBody prevBody = null;
				IBodyDisplay display = null;
				int ic = 0;

				info.sharedFacesInfo = new D3DHelper.MeshBuildInfo.FaceInfoWithTransform[info.sharedFaces.Count];

				foreach (var face in info.sharedFaces)
				{
					// Body display and transform are looked up again only when the parent body
					// changes, so faces grouped by body cost one lookup per group.
					if (ReferenceEquals(prevBody, face.Parent) == false)
					{
						prevBody = face.Parent;
						display = GraphicsSceneContext.GetBodyDisplay((IDesignBody)prevBody);
						trans = prevBody is ITransformOcc t ? t.TransformFromMaster : null;
					}

					// A face with no per-face info in its body display leaves its slot untouched.
					if (display.PerFaceInfo.TryGetValue(((IDesignFace)Occurrence.GetMaster(face)).ModelerFace, out var info2) == true)
					{
						info.sharedFacesInfo[ic] = new D3DHelper.MeshBuildInfo.FaceInfoWithTransform(
							(FaceInfoInternal)info2, trans);
					}

					ic++;
				}
			}

			D3DHelper.MeshBuildData bd = new D3DHelper.MeshBuildData();
			D3DHelper.MeshBuildInfo fm = new D3DHelper.MeshBuildInfo();

			bd.strideSize = CustomVertex.PositionOnly.StrideSize;
			bd.vbPagesList = new List<VertexBuffer>();
			bd.ibPagesList = new List<IndexBuffer>();
			// Buffer sizes keep three entries of headroom, enough for one more triangle before a
			// page must be closed.
			bd.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
			bd.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / bd.strideSize - 3;

			fm.BuildFlatMesh(info.sharedFacesInfo, ref bd);

			if (bd.vbPagesList.Count > 0)
			{
				info.sharedFacesRun = bd.faceRun;
				info.sharedFacesSet.Vertices = bd.vbPagesList.ToArray();
				info.sharedFacesSet.Indices = bd.ibPagesList.ToArray();
			}
			else
			{
				info.sharedFacesRun = new RenderingRun();
			}
		}

		/// <summary>
		/// Collects, for one window, the existing rendering runs of shared faces whose body is in
		/// that window's selection, reusing each body display's per-face renderings instead of
		/// building new geometry.
		/// </summary>
		private void UpdateSharedFacesGraphics(SharedTopoContextInfo info, SharedTopoWindowInfo stWindowInfo)
		{
			stWindowInfo.facesReady = true;

			INominalBody prevBody = null;
			BodyDisplay prevBodyDisplay = null;
			SharedTopoWindowInfo.FaceRun facerun = new SharedTopoWindowInfo.FaceRun();
			List<MeshRenderingRun[]> faceruns = new List<MeshRenderingRun[]>();
			List<SharedTopoWindowInfo.FaceRun> faceinfo = new List<SharedTopoWindowInfo.FaceRun>();

			foreach (var face in info.sharedFaces)
			{
				var body = face.Parent;
				if (stWindowInfo.Selection.Contains(body))
				{
					if (ReferenceEquals(prevBody, body) == false)
					{
						if (facerun.count > 0) faceinfo.Add(facerun);
						facerun.count = 0;

						prevBody = body;

						// If the body has no actual display, prevBodyDisplay becomes null and that
						// body's faces are skipped until another body appears.
						if (GraphicsSceneContext.TryGetActualBodyDisplay(prevBody, out prevBodyDisplay))
						{
							// Identity transforms are stored as null so the consumer can tell
							// untransformed bodies apart.
							var trans = prevBody is ITransformOcc t && !t.TransformFromMaster.IsIdentity ? t.TransformFromMaster : null;
							facerun.count = 0;
							facerun.display = prevBodyDisplay;
							facerun.trans = trans;
							facerun.start = faceruns.Count;
						}
					}

					if (prevBodyDisplay != null)
					{
						if (prevBodyDisplay.PerFaceInfo.TryGetValue(((IDesignFace)Occurrence.GetMaster(face)).ModelerFace, out var facedata))
						{
							facerun.count++;
							faceruns.Add(((FaceInfoInternal)facedata).FaceRendering);
						}
					}
				}
			}

			// With no matching faces the window's previous face arrays stay as they were, though
			// facesReady is already true.
			if (faceruns.Count > 0)
			{
				if (facerun.count > 0) faceinfo.Add(facerun);

				stWindowInfo.faceRuns = faceinfo.ToArray();
				stWindowInfo.faceAllRuns = faceruns.ToArray();
			}
		}

		/// <summary>
		/// Builds line-list vertex pages for all five shared-edge categories in one pass, each
		/// category recording its own RenderingRun into the shared pages, and stores the pages in
		/// info.edgesVb.
		/// </summary>
		private unsafe void UpdateSharedEdgesGraphics(SharedTopoContextInfo info)
		{
			var sw = GraphicsScene.Stopwatch.ElapsedMilliseconds;

			info.updateEdgesGx = false;

			BuildEdgeInfo build = new BuildEdgeInfo();

			// Every segment adds two vertices and two indices; sizes keep two entries of headroom
			// for one more segment.
			build.vrun = 2;
			build.irun = 2;
			build.vBlist = new List<VertexBuffer>();
			build.ibSize = D3DHelper.IndexBuffer.Length - 2;
			build.vbSize = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionOnly.StrideSize - 2;

			// Categories are appended in the order s, n, d, t, m, so a run's page and offset
			// depend on the categories built before it.
			if (info.sSharedEdge != null) BuildSharedEdgesGraphics(info.sSharedEdge, ref info.sSharedEdgeRun, ref build);
			if (info.nSharedEdge != null) BuildSharedEdgesGraphics(info.nSharedEdge, ref info.nSharedEdgeRun, ref build);
			if (info.dSharedEdge != null) BuildSharedEdgesGraphics(info.dSharedEdge, ref info.dSharedEdgeRun, ref build);
			if (info.tSharedEdge != null) BuildSharedEdgesGraphics(info.tSharedEdge, ref info.tSharedEdgeRun, ref build);
			if (info.mSharedEdge != null) BuildSharedEdgesGraphics(info.mSharedEdge, ref info.mSharedEdgeRun, ref build);

			// The last, partly filled page still sits in the staging buffer and becomes a vertex
			// buffer here; vc vertices are copied.
			if (build.ic > 0)
			{
				VertexBuffer vb = Gx.Device.CreateVertexBuffer(build.vc * CustomVertex.PositionOnly.StrideSize, D3DHelper.GraphicsBuffer.Data);
				build.vBlist.Add(vb);
			}

			if (build.vBlist.Count > 0)
			{
				info.edgesVb = build.vBlist.ToArray();
			}

			// Elapsed time is in milliseconds and is printed as seconds, so 1,250 ms shows as
			// 1.250.
			sw = GraphicsScene.Stopwatch.ElapsedMilliseconds - sw;

			if (Session.ShowDebugOptions)
			{
				Trace.WriteLine($"ash> update shared edges graphics: {(sw / 1000.0):F3}");
			}
		}

		/// <summary>
		/// Groups per-window edge rendering runs by body, one EdgeRun per selected body with one
		/// list per edge category.
		/// </summary>
		private void UpdateSharedEdgesGraphics(SharedTopoContextInfo info, SharedTopoWindowInfo stWindowInfo)
		{
			stWindowInfo.edgesReady = true;

			Dictionary<INominalBody, SharedTopoWindowInfo.EdgeRun> allRuns = new Dictionary<INominalBody, SharedTopoWindowInfo.EdgeRun>();

			// Category index passed below: n 0, s 1, d 2, t 3, m 4; the inner method picks the
			// matching list from it.
			if (info.nSharedEdge != null)
			{
				UpdateSharedEdgesGraphics(info.nSharedEdge, stWindowInfo, allRuns, 0);
			}

			if (info.sSharedEdge != null)
			{
				UpdateSharedEdgesGraphics(info.sSharedEdge, stWindowInfo, allRuns, 1);
			}

			if (info.dSharedEdge != null)
			{
				UpdateSharedEdgesGraphics(info.dSharedEdge, stWindowInfo, allRuns, 2);
			}

			if (info.tSharedEdge != null)
			{
				UpdateSharedEdgesGraphics(info.tSharedEdge, stWindowInfo, allRuns, 3);
			}

			if (info.mSharedEdge != null)
			{
				UpdateSharedEdgesGraphics(info.mSharedEdge, stWindowInfo, allRuns, 4);
			}

			// Runs come out in the dictionary's enumeration order; with no selected edges edgeRuns
			// is left as it was.
			if (allRuns.Count > 0)
			{
				stWindowInfo.edgeRuns = new SharedTopoWindowInfo.EdgeRun[allRuns.Count];
				allRuns.Values.CopyTo(stWindowInfo.edgeRuns, 0);
			}
		}

		/// <summary>
		/// Appends each selected edge's existing rendering run to the list for category t on its
		/// body's EdgeRun, creating EdgeRun and list on first use.
		/// </summary>
		private void UpdateSharedEdgesGraphics(List<INominalEdge> edges, SharedTopoWindowInfo stWindowInfo, Dictionary<INominalBody, SharedTopoWindowInfo.EdgeRun> allRuns, int t)
		{
			INominalBody prevBody = null;
			Dictionary<int, EdgeInfo> prevBodyInfo = null;
			List<RenderingRun> targetRuns = null;

			foreach (var edge in edges)
			{
				var body = edge.Parent;

				if (stWindowInfo.Selection.Contains(body))
				{
					// Per-body lookups run only when the parent changes; without an actual display
					// or perEdgeInfo, prevBodyInfo stays null and that body's edges add nothing.
					if (ReferenceEquals(prevBody, body) == false)
					{
						prevBody = body;
						prevBodyInfo = null;

						if (GraphicsSceneContext.TryGetActualBodyDisplay(prevBody, out var prevBodyDisplay))
						{
							if (prevBodyDisplay.perEdgeInfo != null)
							{
								prevBodyInfo = prevBodyDisplay.perEdgeInfo;
							}

							// As for faces, an identity transform is stored as null.
							var trans = prevBody is ITransformOcc occ && !occ.TransformFromMaster.IsIdentity ? occ.TransformFromMaster : null;

							if (!allRuns.TryGetValue(prevBody, out var runs))
							{
								runs = new SharedTopoWindowInfo.EdgeRun
								{
									display = prevBodyDisplay,
									trans = trans
								};

								allRuns.Add(prevBody, runs);
							}

							if (t == 0)
							{
								if (runs.nRuns == null)
									runs.nRuns = new List<RenderingRun>();
								targetRuns = runs.nRuns;
							}
							else if (t == 1)
							{
								if (runs.sRuns == null)
									runs.sRuns = new List<RenderingRun>();
								targetRuns = runs.sRuns;
							}
							else if (t == 2)
							{
								if (runs.dRuns == null)
									runs.dRuns = new List<RenderingRun>();
								targetRuns = runs.dRuns;
							}
							else if (t == 3)
							{
								if (runs.tRuns == null)
									runs.tRuns = new List<RenderingRun>();
								targetRuns = runs.tRuns;
							}
							else if (t == 4)
							{
								if (runs.mRuns == null)
									runs.mRuns = new List<RenderingRun>();
								targetRuns = runs.mRuns;
							}
							else
							{
								prevBodyInfo = null;
							}
						}
					}

					if (prevBodyInfo != null)
					{
						var master = (IDesignEdge)Occurrence.GetMaster(edge);
						// Edges are found by modeler edge key; edges without a matching entry are
						// skipped.
						if (prevBodyInfo.TryGetValue(master.ModelerEdge.Key.Value, out var edgeInfo))
						{
							targetRuns.Add(edgeInfo.renderingRun);
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the rendering points of the given edges into the staging buffer as line segments,
		/// closing a vertex page whenever either limit is near, and sets run to start at the
		/// current page and index count.
		/// </summary>
		private unsafe void BuildSharedEdgesGraphics(List<INominalEdge> edges, ref RenderingRun run, ref BuildEdgeInfo bi)
		{
			INominalBody lastbody = null;
			IBodyDisplay lastbodydisp = null;

			int drawn = 0;
			Matrix trans = null;
			run = new RenderingRun(bi.vBlist.Count, bi.ic, 0);

			foreach (var edge in edges)
			{
				// Deleted edges are skipped, and display lookups use the master edge's body so
				// occurrences of one master share its display.
				if (edge.IsDeleted) continue;

				var med = Occurrence.GetMaster(edge);

				if (ReferenceEquals(lastbody, med.Parent) == false)
				{
					lastbody = med.Parent;
					lastbodydisp = GraphicsSceneContext.GetBodyDisplay((IDesignBody)lastbody);
				}

				if (lastbodydisp.TryGetEdgeRendering(((IDesignEdge)med).ModelerEdge, out var points) == true)
				{
					var transform = edge as ITransformOcc;
					// The occurrence's transform maps master points into occurrence space; edges
					// that are not occurrences keep their master coordinates.
					if (transform != null) trans = transform.TransformFromMaster;

					// Points are read in pairs, each pair one segment; the test against Length - 1
					// drops an unpaired last point, so 5 points give 2 segments.
					for (int i = 0; i < points.Length - 1; )
					{
						Point3D p0 = points[i++];
						Point3D p1 = points[i++];

						if (transform != null)
						{
							p0 = trans * p0;
							p1 = trans * p1;
						}

						D3DHelper.GraphicsBuffer.SetData(bi.vc++, new CustomVertex.PositionOnly(p0.X, p0.Y, p0.Z));
						D3DHelper.GraphicsBuffer.SetData(bi.vc++, new CustomVertex.PositionOnly(p1.X, p1.Y, p1.Z));

						bi.ic += bi.irun;
						drawn += bi.vrun;

						// Page closes before the next segment would overrun: with vbSize 1000 this
						// happens once vc reaches 998; vc and ic then restart at 0.
						if (bi.vc + bi.vrun >= bi.vbSize || bi.ic + bi.irun >= bi.ibSize)
						{
							VertexBuffer vb = Gx.Device.CreateVertexBuffer(bi.vc * CustomVertex.PositionOnly.StrideSize, D3DHelper.GraphicsBuffer.Data);
							bi.vBlist.Add(vb);
							bi.vc = 0;
							bi.ic = 0;
						}
					}
				}
			}

			// entryCount counts vertices over all pages this category touched, two per segment,
			// not segments.
			run.entryCount = drawn;
		}
		public bool IsInDummyWindow => HostWindow.IsDummyWindow;



		/// <summary>
		/// Draws boundary-condition markers from the view's render list onto the model depth
		/// buffer, then clears that depth and restores the buffer used before.
		/// </summary>
		protected void RenderBoundaryConditions(IAbstractView iView, OblaLio.IComponent[] basePath, OblaLio.IPart rootPart, OblaLio.Geometry.Matrix trans)
		{
			if (HostWindow.DrawBoundaryConditions)
			{
				var renderList = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans,HostWindow));

				if (renderList.boundaryConditionCnt == 0) return;

				DepthBuffer db = SetDepthBuffer(DepthBuffer.Model);

				PushTransform();

				bool pushed = false;

				int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
				int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

				foreach (var iten in renderList.boundaryConditionItems)
				{
					// Items with their own transform set it outright; going back to an identity
					// item resets to the device coordinate system only if a transform was set
					// before.
					if (!iten.TransformIsIdentity)
					{
						pushed = true;
						SetTransform(iten.Transform);
					}
					else if (pushed)
					{
						pushed = false;
						SetTransform(DxWrapper.Gx.CoordinateSystem.Device);
					}

					Draw(iten.boundaryConditions);
				}

				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetBlendState(blendState);

				// The outer PushTransform is always balanced here, and pushed tells the pop
				// whether the last item left a transform set.
				PopTransform(pushed);

				// Depth is cleared while the model buffer is still bound, so later drawing is not
				// occluded by these markers.
				ClearDepthBuffer();

				SetDepthBuffer(db);
			}
		}

		/// <summary>
		/// Draws the markers of each item in three steps: textured sprites, instanced arrow meshes,
		/// then spheres.
		/// </summary>
		private void Draw(BoundaryConditionRenderItem[] items)
		{
			Color bccolor = Color.FromArgb(125, Color.White);

			foreach (var bd in items)
			{
				if (bd.graphics.textured != null)
				{
					foreach (var ic in bd.graphics.textured)
					{
						DrawSpecialResultsSprite(ic.Anchor, bccolor, ic.Texture, 12, 12);
					}
				}
			}

			// Marker size stops growing with zoom beyond a limit of 2 in perspective or 5
			// otherwise; for example an orthographic Zoom of 10 gives pixelScale 0.5, so length is
			// 4 pixels and radius 40.
			double pixelScale = 1.0;
			int zfc = IsPerspectiveView ? 2 : 5;
			if (Zoom > zfc) pixelScale = (zfc / Zoom);

			double pixel = (pixelScale * PixelSize);
			double length = pixel * 4 * 2;
			float radius = (float)(pixel * 40 * 2);

			int depthState = Gx.Device.SetDepthState(Device.DepthState3);
			int blendState;
			int renderState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
			EffectHandle shader = Gx.Device.SetProgram(Device.ShaderPhongColoredInstanced);

			blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);

			SetBodyMaterial(Color.White, FinishStyle.Shiny, 50);
			Gx.Device.SetMaterial(material);

			Gx.Device.BeginProgram();

			int maxv = 500;
			GraphicsBufferPosDixDiyClrFlipSize vb = Gx.Device.DynamicPositionNormalColorColorFlipSize;

			// Arrows are drawn twice: pass 0 under BlendStateNoBlendNoWrite, then pass 1 under
			// BlendStateDoBlendDoWrite, which is set at the end of pass 0.
			for (int pass = 0; pass < 2; pass++)
			{
				Gx.Device.Dynamic.Lock(maxv, vb);

				int nv = 0;
				int mv = maxv;
				CustomVertex.PosDixDiyClrFlipSize wv = default;
				wv.Size = radius;
				DxWrapper.Mesh mesh = null;

				foreach (var iten in items)
				{
					if (iten.graphics.arrows != null)
					{
						DxWrapper.Mesh m = GraphicsSceneContext.GetBcShape(iten.graphics.ShapeId, false);
						if (m != null)
						{
							// Instances are drawn in batches sharing one mesh; a change of mesh
							// flushes pending instances with the old mesh before switching.
							if (ReferenceEquals(mesh, m) == false)
							{
								if (nv > 0)
								{
									Gx.Device.Dynamic.Unlock();
									Gx.Device.SetVertexBuffer(0, mesh.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
									Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
									Gx.Device.SetIndexBuffer(mesh.IndexBuffer);
									Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, nv);
									Gx.Device.Dynamic.Lock(maxv, vb);
									nv = 0;
								}

								mesh = m;
							}

							// All arrows of one item share its colour; each instance carries its
							// own anchor, two direction vectors and flip flag.
							wv.Argb = iten.color.Value;

							foreach (var arrr in iten.graphics.arrows)
							{
								// A full buffer of 500 instances is drawn and relocked before
								// adding more; mv always equals maxv here, so exactly the full
								// batch is drawn.
								if (nv >= maxv)
								{
									Gx.Device.Dynamic.Unlock();
									Gx.Device.SetVertexBuffer(0, mesh.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
									Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
									Gx.Device.SetIndexBuffer(mesh.IndexBuffer);
									Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, mv);
									Gx.Device.Dynamic.Lock(maxv, vb);
									nv = 0;
								}

								wv.Pos = new Vector3(arrr.Anchor);
								wv.DiX = new Vector3(arrr.DirX);
								wv.DiY = new Vector3(arrr.DirY);
								wv.Flip = arrr.Flip;

								vb[nv++] = wv;
							}
						}
					}
				}

				Gx.Device.Dynamic.Unlock();

				// A mesh exists whenever nv is positive, because instances are only added after
				// one is chosen.
				if (nv > 0)
				{
					Gx.Device.SetVertexBuffer(0, mesh.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
					Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
					Gx.Device.SetIndexBuffer(mesh.IndexBuffer);
					Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, nv);
				}

				Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			}

			Gx.Device.EndProgram();

			Gx.Device.SetProgram(shader);
			Gx.Device.SetRenderState(renderState);

			// Spheres use the item's colour and the length computed above as their size, drawn
			// after the instanced program and render state are restored.
			foreach (var bd in items)
			{
				if (bd.graphics.spheres != null)
				{
					foreach (var ic in bd.graphics.spheres)
					{
						DrawSphere(ic.Anchor, length, bd.color.Color, DepthBuffer.Model, false, false, true);
					}
				}
			}

			Gx.Device.SetDepthState(depthState);
			Gx.Device.SetBlendState(blendState);
		}
	}
}
