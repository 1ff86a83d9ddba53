/*
 * Hit-tests the cursor ray against the items of a render list (solid bodies, sheet metal text
 * glyphs, meshes, mesh sections and bodies without an evaluation) and turns each intersection into
 * a selection hit. Each method walks renderList.parts, gets a ray in the part's master frame from
 * ComputeMasterRay, tests that part's items, and mostly maps hits back through the part's path and
 * transform with ConvertToOccurrenceHit. GetHitTestClipInfo gathers the window's cut planes and
 * clip view so mesh intersections honour them. SelectMeshes carries state between calls in the
 * host window's MeshHitTable, which it replaces at the end of every call. SelectMeshSections picks
 * the fitted-curve or standard section test from the section manager's EnableFitCurves flag.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Gathers hits for every visible body that has an evaluated master and a body display.
		/// Each hit is mapped to its occurrence; edge hits may add their loops, and a whole-body
		/// hit may be added at the nearest hit. Returns an empty list when nothing is hit.
		/// </summary>
		protected SelectionHitList SelectBodies(RenderList renderList, ICursorRay cursorRay)
		{
			// Loops are selected when the user setting asks for it, or during an active touch when
			// multi-touch and the multi-touch loop setting are both enabled.
			bool selectLoops=UserSettings.Default.QuerySelectLoopEdges || (GraphicsSceneContext.IsMultiTouchEnabled && UserSettings.Default.SelectEdgeLoopsMultiTouch && IsTouchActive);
			// IsSelectionAllowed returns a nullable bool; null counts as not allowed.
			bool selectFaceEdgePoints=(IsSelectionAllowed(CustomSelectionType.SelectFaceEdgePoints)).GetValueOrDefault() == true;
			SelectionHitList selectionHitList=new SelectionHitList();
			Matrix matrix=Matrix.Identity;
			Matrix masterTransform=Matrix.Identity;
			IAbstractView viewMasterOcc=null;
			Matrix viewTransform=Matrix.Identity;
			Matrix screenToWorld=Matrix.Identity;
			CursorRay cursorRay2=(CursorRay)cursorRay;
			// Starts from the active tool's choice. The scan below can switch it on, and once true
			// it stays true for every later body and part in this call.
			bool addBodyToHitList=HostWindow.ActiveTool.AddBodyToHitList;
			// Controls whether the scan below may switch addBodyToHitList on; the number is passed
			// to LegacyBehavior.IsCurrent as it stands.
			bool convertHits=LegacyBehavior.IsCurrent(1.331);
			foreach (RenderPartItem part in renderList.parts)
			{
				// Reset for each part, because each part has its own transform. It is computed
				// only when the part's first testable body is reached, so parts with no testable
				// bodies never pay for it.
				CursorRay masterRay=null;
				for (int i=0; i < part.bodies.Length; i++)
				{
					RenderBodyItem renderBodyItem=part.bodies[i];
					if (!renderBodyItem.IsVisible || renderBodyItem.master.eval == null)
					{
						continue;
					}
					IBodyDisplay bodyDisplay=renderBodyItem.bodyDisplay;
					if (bodyDisplay == null)
					{
						continue;
					}
					if (masterRay == null)
					{
						// The matrices and view are declared outside the part loop and passed by
						// ref, so whatever ComputeMasterRay leaves in them carries over to later
						// parts.
						masterRay = part.ComputeMasterRay(cursorRay2, ref matrix, ref viewTransform, ref masterTransform, ref viewMasterOcc, ref screenToWorld);
					}
					// The result may be null or empty; it is only cast and enumerated after
					// SelectionHitList.IsEmptyList has ruled that out.
					SelectionHitList bodyHits = ((ISelectable)bodyDisplay).GetHitListOrNull(this, masterRay);
					if (selectFaceEdgePoints)
					{
						// bodyHits is passed by ref, so this call may add to the list or replace
						// it, including a null one.
						bodyDisplay.SelectFaceEdgePoints(masterRay, ref bodyHits);
					}
					if (convertHits && !SelectionHitList.IsEmptyList(bodyHits))
					{
						foreach (SelectionHit hit in (List<SelectionHit>)bodyHits)
						{
							SelectionHit selectionHit=hit.ConvertToOccurrenceHit(part.path, part.Transform);
							if (selectionHit.TargetEvaluation is INominalFace || selectionHit.TargetEvaluation is INominalEdge)
							{
								addBodyToHitList=true;
								break;
							}
						}
					}
					if (SelectionHitList.IsEmptyList(bodyHits))
					{
						continue;
					}
					// nearestIndex tracks the index of the nearest hit and nearestDistance its distance along the
					// ray. The comparison uses the unconverted hit, so the distance is measured
					// in the master ray's frame. For example, hits at 5.0, 2.5 and 3.0 give nearestIndex =
					// 1 and nearestDistance = 2.5.
					int hitIndex=0;
					int nearestIndex=0;
					double nearestDistance=double.MaxValue;
					foreach (SelectionHit hit in (List<SelectionHit>)bodyHits)
					{
						SelectionHit occurrenceHit=hit.ConvertToOccurrenceHit(part.path, part.Transform);
						// Subdivision displays never get loop selection. For other displays each
						// edge hit adds its loops before the edge hit itself is added.
						if (selectLoops && !(bodyDisplay is SubDivBodyDisplay))
						{
							if (occurrenceHit.TargetEvaluation is INominalEdge nominalEdge)
							{
								AddLoops(selectionHitList, nominalEdge, occurrenceHit.ApproximatePoint, occurrenceHit.DistanceAlong);
							}
						}
						selectionHitList.Add(occurrenceHit);
						// Strict less-than keeps the earlier hit on a tie.
						if (hit.DistanceAlong < nearestDistance)
						{
							nearestIndex = hitIndex;
							nearestDistance = hit.DistanceAlong;
						}
						hitIndex++;
					}
					// The body hit reuses the nearest hit's point and distance, so it ranks with
					// the closest face or edge of that body.
					if (addBodyToHitList)
					{
						SelectionHit item = new SelectionHit(renderBodyItem.master.eval, ((List<SelectionHit>)bodyHits)[nearestIndex].ApproximatePoint, nearestDistance);
						selectionHitList.Add(item.ConvertToOccurrenceHit(part.path, part.Transform));
					}
				}
			}
			return selectionHitList;
		}

		/// <summary>
		/// Wraps obj in an occurrence for each path component, from index start down to 0,
		/// innermost first. With path [A, B, C] and start 2, obj becomes C's occurrence, then B's
		/// occurrence of that, then A's. start must be below path.Length; a start of -1 returns obj
		/// unchanged.
		/// </summary>
		private static TEvaluation GetEquivalentOccurrence<TEvaluation>(IComponent[] path, int start, TEvaluation obj) where TEvaluation : class, IEvaluation
		{
			for (int index=start; index >= 0; index--)
			{
				obj = path[index].GetOccurrence(obj);
			}
			return obj;
		}

		/// <summary>
		/// Hit-tests the folded glyph sheet bodies of sheet metal text notes. Only sheet metal
		/// parts whose root is not a modeling scene are tested. For each glyph body it adds one
		/// hit, at the geometry whose point lies nearest along the master ray.
		/// </summary>
		private SelectionHitList SelectSheetMetalText(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList=new SelectionHitList();
			Matrix matrix=Matrix.Identity;
			Matrix masterTransform=Matrix.Identity;
			IAbstractView viewMasterOcc=null;
			Matrix viewTransform=Matrix.Identity;
			Matrix screenToWorld=Matrix.Identity;
			CursorRay cursorRay2=(CursorRay)cursorRay;
			foreach (RenderPartItem part in renderList.parts)
			{
				if (part.part.Type != PartType.SheetMetal || part.rootPart.Type == PartType.ModelingScene)
				{
					continue;
				}
				// Unlike SelectBodies, the ray is computed as soon as a part qualifies, even if
				// the part has no text children.
				CursorRay masterRay=part.ComputeMasterRay(cursorRay2, ref matrix, ref viewTransform, ref screenToWorld, ref viewMasterOcc, ref masterTransform);
				IPart part2=part.part;
				// Every path entry is walked. For an empty path, lastIndex is -1 and the master body is
				// checked for visibility as it is.
				int lastIndex=part.path.Length - 1;
				foreach (ISheetMetalText child in part2.GetChildren<ISheetMetalText>())
				{
					INominalBody foldedMasterBody=child.GetFoldedMasterBody();
					if (foldedMasterBody == null)
					{
						continue;
					}
					INominalBody equivalentOccurrence=((lastIndex >= 0) ? GetEquivalentOccurrence(part.path, lastIndex, foldedMasterBody) : foldedMasterBody);
					if (!equivalentOccurrence.IsVisible(HostWindow.VisualOverrides))
					{
						continue;
					}
					IPart parent=foldedMasterBody.Parent;
					// Only texts whose folded master body lies in a folded sheet metal part, and
					// whose display is a BodyDisplay with trySheetMetalText set, are tested.
					if (parent.Type != PartType.SheetMetalFolded || !(GraphicsSceneContext.GetBodyDisplay((IDesignBody)foldedMasterBody) is BodyDisplay bodyDisplay && bodyDisplay.trySheetMetalText))
					{
						continue;
					}
					// Glyphs are built on first use. When FoldedGlyphs is null, WrapText is tried
					// and, on success, the results are stored on the text. If it fails nothing is
					// stored, and a null FoldedGlyphsSheet below skips the text.
					if (child.FoldedGlyphs == null && new SheetMetalTextHelper().WrapText(parent, child, true, out var data))
					{
						child.SetGlyphs(data.FoldedNoteSheet, data.FoldedGlyphs, data.FlatGlyphs);
					}
					IDictionary<IEvaluation, ISolidBody> foldedGlyphsSheet=child.FoldedGlyphsSheet;
					if (foldedGlyphsSheet == null)
					{
						continue;
					}
					foreach (KeyValuePair<IEvaluation, ISolidBody> item in foldedGlyphsSheet)
					{
						if (item.Value == null)
						{
							continue;
						}
						// The glyph body is tested with the master-space ray and the cursor's hit
						// radius, so the returned points are in master space.
						IList<ISelectedGeometry> list=((IBodyWithFacesInternal)item.Value).SelectGeometry(masterRay.Ray, null, cursorRay.HitRadius, false);
						if (list.Count <= 0)
						{
							continue;
						}
						ISelectedGeometry selectedGeometry=null;
						double nearestParam=double.MaxValue;
						foreach (ISelectedGeometry geometry in list)
						{
							if (geometry != null)
							{
								// The parameter is projected onto the master-space ray
								// masterRay.Ray, the same ray the hit test above used.
								double param=((IHasCurve)masterRay.Ray).ProjectPoint(geometry.Point).Param;
								// The first non-null candidate is always taken. A later one
								// replaces it only when it is nearer by more than the length
								// tolerance: with params 4.0 then 3.9, 3.9 wins only if 0.1
								// exceeds the tolerance.
								if (selectedGeometry == null || Accuracy.LengthIsNegative(param - nearestParam))
								{
									selectedGeometry = geometry;
									nearestParam = param;
								}
							}
						}
						if (selectedGeometry != null)
						{
							// The ray parameter of the nearest point fills both numeric arguments
							// of the hit.
							SelectionHit glyphHit = new SelectionHit(item.Key, selectedGeometry.Point, nearestParam, nearestParam);
							selectionHitList.Add(glyphHit.ConvertToOccurrenceHit(part.path, part.Transform));
						}
					}
				}
			}
			return selectionHitList;
		}

		/// <summary>
		/// The clip data of the window without a cursor ray (autoflip planes keep their direction);
		/// the section plane counts when the window shows the section.
		/// </summary>
		public static HitTestClipInfo GetHitTestClipInfo(IHostWindow hostWindow)
		{
			return GetHitTestClipInfo(hostWindow, hostWindow.ShowSection, null);
		}

		/// <summary>
		/// Returns null when the window has neither cut planes nor a clip view; otherwise it fills
		/// the plane array, the clip view fields, or both. Each plane's normal starts as its DirZ
		/// and is then flipped by the rules below.
		/// </summary>
		public static HitTestClipInfo GetHitTestClipInfo(IHostWindow hostWindow, bool addSectionPlane, ILine ray)
		{
			HitTestClipInfo hitTestClipInfo=null;
			if (hostWindow.GetCutPlanes(addSectionPlane, out IList<ClipDatumPlane> cutPlanes))
			{
				hitTestClipInfo=new HitTestClipInfo();
				HitTestClipInfo.ClipPlane[] clipPlanes=new HitTestClipInfo.ClipPlane[cutPlanes.Count];
				for (int i=0; i < clipPlanes.Length; i++)
				{
					ClipDatumPlane clipDatumPlane=cutPlanes[i];
					IPlane plane=clipDatumPlane.Plane;
					Direction direction=plane.DirZ;
					if (clipDatumPlane.Autoflip)
					{
						// An autoflip plane's normal is reversed when it points against the ray.
						// Example: DirZ (0,0,1) and a ray direction of (0,0,-1) give a dot of -1,
						// so the direction becomes (0,0,-1). With no ray the normal is kept.
						if (ray != null && Accuracy.LengthIsNegative(Vector.Dot(direction, ray.Direction)))
						{
							direction = -direction;
						}
					}
					else if (clipDatumPlane.Inverse)
					{
						direction = -direction;
					}
					clipPlanes[i]=new HitTestClipInfo.ClipPlane
					{
						Origin=plane.Origin,
						Direction=direction,
						Union=clipDatumPlane.Union
					};
				}
				hitTestClipInfo.ClipPlanes=clipPlanes;
			}
			// A clip view can be set without any cut planes, so the info object is created here if
			// needed.
			if (hostWindow.IsClipViewSet)
			{
				if (hitTestClipInfo == null)
				{
					hitTestClipInfo=new HitTestClipInfo();
				}
				IFrame clipViewFrame=hostWindow.ClipViewFrame;
				hitTestClipInfo.ClipViewCenter=clipViewFrame.Origin;
				hitTestClipInfo.ClipViewRadius=hostWindow.ClipViewRadius;
				hitTestClipInfo.ClipViewShape=hostWindow.ClipViewShape;
				if (hitTestClipInfo.ClipViewShape == ClipViewShape.Box)
				{
					// Only the box shape gets a box; other shapes rely on the center and the
					// radius.
					hitTestClipInfo.ClipViewBox=new ClipBox(clipViewFrame, hitTestClipInfo.ClipViewRadius);
				}
			}
			return hitTestClipInfo;
		}

		/// <summary>
		/// Intersects the display meshes of body items and returns hits whose target is the raw
		/// mesh hit info itself, not a model object. Returns at once when the render list has no
		/// visible body items.
		/// </summary>
		internal SelectionHitList DebugSelectFacets(RenderList renderList, ICursorRay cursorRay, SelectedByEvalType selectedmeshPoints)
		{
			SelectionHitList selectionHitList=new SelectionHitList();
			if (renderList.visibleBodyItems.Length == 0)
			{
				return selectionHitList;
			}
			IHostWindow hostWindow=HostWindow;
			CursorRay cursorRay2=(CursorRay)cursorRay;
			HitTestClipInfo hitTestClipInfo=GetHitTestClipInfo(hostWindow, hostWindow.ShowSection && !ShowFullBody, cursorRay2.Ray);
			IAbstractView viewMasterOcc=null;
			Matrix viewTransform=Matrix.Identity;
			Matrix screenToWorld=Matrix.Identity;
			Matrix masterTransform=Matrix.Identity;
			Matrix matrix=Matrix.Identity;
			foreach (RenderPartItem part in renderList.parts)
			{
				if (part.bodies == null)
				{
					continue;
				}
				CursorRay masterRay=null;
				for (int i=0; i < part.bodies.Length; i++)
				{
					// Only hidden items that have an evaluated master are skipped; items without a
					// master evaluation are tested whether visible or not.
					if (part.bodies[i].master.eval != null && !part.bodies[i].IsVisible)
					{
						continue;
					}
					if (masterRay == null)
					{
						masterRay = part.ComputeMasterRay(cursorRay2, ref viewTransform, ref matrix, ref masterTransform, ref viewMasterOcc, ref screenToWorld);
					}
					RenderBodyItem renderBodyItem=part.bodies[i];
					BodyDisplay body=renderBodyItem.actualBodyDisplay;
					// The bounding-box quick reject runs before the costlier mesh intersection.
					if (body != null && !masterRay.QuickReject(body.BoundingBox) && body.TryGetMeshIntersection(masterRay.Ray, masterRay.HitRadius, hitTestClipInfo, part.transform, true, true, out var hitInfo))
					{
						// Only occurrence bodies have their hit info moved by the part transform.
						if (renderBodyItem.eval.eval is IOccurrence)
						{
							hitInfo = hitInfo.TransformedCopy(part.Transform);
						}
						SelectionHit item=new SelectionHit(hitInfo, hitInfo.HitPoint, hitInfo.Distance);
						selectionHitList.Add(item);
					}
				}
			}
			return selectionHitList;
		}

		/// <summary>
		/// For each visible mesh the ray hits, adds one hit per matching persistent mesh point
		/// child, plus one main hit. The main hit's mesh point is reused from a matching selected
		/// point or from the previous call, or else newly created. Each mesh and its hit target go
		/// into a new table that replaces the window's MeshHitTable at the end, so the next call
		/// can reuse those points.
		/// </summary>
		protected SelectionHitList SelectMeshes(RenderList renderList, ICursorRay cursorRay, SelectedByEvalType selectedmeshPoints)
		{
			SelectionHitList selectionHitList=new SelectionHitList();
			if (renderList.visibleMeshItems.Length == 0)
			{
				return selectionHitList;
			}
			IHostWindow hostWindow=HostWindow;
			Dictionary<IEvaluation, IMeshPoint> meshHitTable=hostWindow.MeshHitTable;
			// Filled with one entry per mesh hit in this call; Dictionary.Add throws if the same
			// mesh is added twice.
			Dictionary<IEvaluation, IMeshPoint> dictionary=new Dictionary<IEvaluation, IMeshPoint>();
			CursorRay cursorRay2=(CursorRay)cursorRay;
			HitTestClipInfo hitTestClipInfo=GetHitTestClipInfo(hostWindow, hostWindow.ShowSection && !ShowFullBody, cursorRay2.Ray);
			// While a sketch curve tool is active, no matching against selected or persistent mesh
			// points is done.
			bool matchMeshPoints=!(hostWindow.ActiveTool is ISketchCurveTool);
			IAbstractView viewMasterOcc=null;
			Matrix matrix=Matrix.Identity;
			Matrix matrix2=Matrix.Identity;
			Matrix screenToWorld=Matrix.Identity;
			Matrix masterTransform=Matrix.Identity;
			// Soft granularity is passed on to TryGetMeshIntersection.
			bool hitsoft=UserSettings.Default.MeshSelectionGranularity == MeshSelectionGranularity.Soft;
			foreach (RenderPartItem part in renderList.parts)
			{
				if (part.meshes == null)
				{
					continue;
				}
				CursorRay masterRay=null;
				for (int i=0; i < part.meshes.Length; i++)
				{
					RenderBodyItem renderBodyItem=part.meshes[i];
					if (!renderBodyItem.IsVisible)
					{
						continue;
					}
					if (masterRay == null)
					{
						masterRay = part.ComputeMasterRay(cursorRay2, ref matrix, ref masterTransform, ref matrix2, ref viewMasterOcc, ref screenToWorld);
					}
					CursorRay bodyRay=masterRay;
					IMesh mesh=renderBodyItem.eval.mesh;
					Matrix bodyTransform=part.transform;
					Matrix meshTransform=mesh.MasterTransform;
					// A mesh with a master transform is tested in its own frame: the ray is moved
					// by the inverse, and the transform is folded into the body transform. The hit
					// point and distance are later multiplied by meshTransform to return them to
					// the part frame.
					if (!meshTransform.IsIdentity)
					{
						bodyRay = meshTransform.Inverse * bodyRay;
						bodyTransform *= meshTransform;
					}
					BodyDisplay body=renderBodyItem.actualBodyDisplay;
					if (body == null || bodyRay.QuickReject(body.BoundingBox) || !body.TryGetMeshIntersection(bodyRay.Ray, bodyRay.HitRadius, hitTestClipInfo, bodyTransform, true, hitsoft, out var hitInfo))
					{
						continue;
					}
					ITrimmedCurve trimmedCurve=TrimmedCurve.Create(new PointGeometryCurve(hitInfo.HitPoint));
					// needsUpdate becomes false when an already selected point matches the hit. That
					// point is then reused without Update, which keeps the selected object as it
					// is.
					bool needsUpdate=true;
					IMeshPoint meshPoint=null;
					IMeshPoint hitMeshPoint=null;
					// Parts with an empty path keep their hits in master form; others are
					// converted to occurrence hits.
					bool tryGetOccurrence=part.path.Length != 0;
					if (matchMeshPoints)
					{
						if (selectedmeshPoints != null)
						{
							// The point recorded for this mesh by the previous call becomes
							// meshPoint; it is dropped if it has been deleted.
							if (meshHitTable != null && meshHitTable.TryGetValue(mesh, out meshPoint) && meshPoint.IsDeleted)
							{
								meshPoint = null;
							}
							foreach (IMeshPoint key in selectedmeshPoints.Keys)
							{
								// Only selected points whose parent is this mesh are considered.
								if (!(key.Parent == mesh))
								{
									continue;
								}
								// A polygon point matches when the hit is also a polygon with the
								// same first edge. Its master is then reused as is.
								if (key.Code == MeshPointCode.Polygon)
								{
									if (hitInfo.Code != MeshPointCode.Polygon || key.MeshHitInfoInternal.Edges[0] != hitInfo.Edges[0])
									{
										continue;
									}
									hitMeshPoint = key is IMeshPointOcc meshPointOcc ? meshPointOcc.Master : key;
									needsUpdate = false;
									break;
								}
								// A facet point whose facet set holds exactly one of the hit facet
								// and the previous point's facet clears the local meshHitTable.
								// That stops reuse of earlier points for this and every later mesh
								// in this call, though the window's table is still replaced at the
								// end. When both facets or neither are held, the search goes on.
								if (key.Code == MeshPointCode.Facet)
								{
									if (meshPoint == null)
									{
										continue;
									}
									if (key.Facets.Contains(hitInfo.FacetIndex))
									{
										if (key.Facets.Contains(meshPoint.FacetIndex))
										{
											continue;
										}
										meshHitTable = null;
										break;
									}
									if (key.Facets.Contains(meshPoint.FacetIndex))
									{
										meshHitTable = null;
										break;
									}
									continue;
								}
								// Any other point code matches on a single facet index.
								if (key.FacetIndex == hitInfo.FacetIndex)
								{
									hitMeshPoint = key is IMeshPointOcc meshPointOcc2 ? meshPointOcc2.Master : key;
									needsUpdate = false;
									break;
								}
							}
						}
						// Persistent mesh points stored under the master mesh each add their own
						// hit when they match the hit's polygon, facet set or facet. These hits
						// come in addition to the main hit below.
						IList<IPersistentMeshPoint> children=renderBodyItem.master.eval.GetChildren<IPersistentMeshPoint>();
						if (children.Count > 0)
						{
							foreach (IPersistentMeshPoint item in children)
							{
								SelectionHit selectionHit;
								if (((IMeshPoint)item).Code == MeshPointCode.Polygon)
								{
									if (hitInfo.Code == MeshPointCode.Polygon && ((IMeshPoint)item).MeshHitInfoInternal.Edges[0] == hitInfo.Edges[0])
									{
										selectionHit=new SelectionHit(item, meshTransform*hitInfo.HitPoint, meshTransform*hitInfo.Distance);
										if (tryGetOccurrence)
										{
											selectionHit=selectionHit.ConvertToOccurrenceHit(part.path, part.Transform);
										}
										selectionHitList.Add(selectionHit);
									}
								}
								else if (((IMeshPoint)item).Code == MeshPointCode.Facet)
								{
									if (((IMeshPoint)item).Facets.Contains(hitInfo.FacetIndex))
									{
										selectionHit=new SelectionHit(item, meshTransform*hitInfo.HitPoint, meshTransform*hitInfo.Distance);
										if (tryGetOccurrence)
										{
											selectionHit=selectionHit.ConvertToOccurrenceHit(part.path, part.Transform);
										}
										selectionHitList.Add(selectionHit);
									}
								}
								else if (((IMeshPoint)item).FacetIndex == hitInfo.FacetIndex)
								{
									selectionHit=new SelectionHit(item, meshTransform*hitInfo.HitPoint, meshTransform*hitInfo.Distance);
									if (tryGetOccurrence)
									{
										selectionHit=selectionHit.ConvertToOccurrenceHit(part.path, part.Transform);
									}
									selectionHitList.Add(selectionHit);
								}
							}
						}
					}
					// Falls back to the point the previous call recorded for this mesh, unless it
					// was deleted or is already selected.
					if (hitMeshPoint == null && meshHitTable != null && meshHitTable.TryGetValue(mesh, out meshPoint) && !meshPoint.IsDeleted && (selectedmeshPoints == null || !selectedmeshPoints.ContainsKey(meshPoint)))
					{
						hitMeshPoint = meshPoint is IMeshPointOcc meshPointOcc3 ? meshPointOcc3.Master : meshPoint;
					}
					// A new point is created when nothing was reused. A reused point is updated
					// only when it did not come from a selected-point match.
					if (hitMeshPoint == null)
					{
						hitMeshPoint = MeshPoint.Create(renderBodyItem.master.eval, hitInfo, trimmedCurve);
					}
					else if (needsUpdate)
					{
						hitMeshPoint.Update(renderBodyItem.master.eval, hitInfo, trimmedCurve);
					}
					SelectionHit meshHit=new SelectionHit(hitMeshPoint, meshTransform*hitInfo.HitPoint, meshTransform*hitInfo.Distance);
					if (tryGetOccurrence)
					{
						meshHit=meshHit.ConvertToOccurrenceHit(part.path, part.Transform);
					}
					selectionHitList.Add(meshHit);
					// The stored value is the hit target after conversion, so it is an occurrence
					// whenever the part has a path.
					dictionary.Add(mesh, (IMeshPoint)meshHit.TargetEvaluation);
				}
			}
			// The table is replaced as a whole, so meshes not hit in this call lose their entries.
			hostWindow.MeshHitTable=dictionary;
			return selectionHitList;
		}

		protected SelectionHitList SelectMeshSections(RenderList renderList, ICursorRay cursorRay, SelectedByEvalType selectedmeshPoints)
		{
			if (HostWindow.MeshSectionManager.EnableFitCurves)
			{
				return SelectMeshSectionsCurveFitter(renderList, cursorRay, selectedmeshPoints);
			}
			return SelectMeshSectionsStandard(renderList, cursorRay, selectedmeshPoints);
		}

		/// <summary>
		/// Hit-tests the section displays of visible meshes with the cursor ray as given. One mesh
		/// point is shared by every hit in the call. It starts as the master of the preselected
		/// mesh point, unless that point is selected, or else the first selected point with the
		/// same Poly. Only when neither exists is a new point created; later hits update that same
		/// point.
		/// </summary>
		protected SelectionHitList SelectMeshSectionsStandard(RenderList renderList, ICursorRay cursorRay, SelectedByEvalType selectedmeshPoints)
		{
			SelectionHitList selectionHitList=new SelectionHitList();
			MeshSectionManager meshSectionManager=HostWindow.MeshSectionManager;
			if (!meshSectionManager.IsSet || renderList.visibleMeshItems.Length == 0)
			{
				return selectionHitList;
			}
			IMeshPoint meshPoint=null;
			SelectionHit selectionHit=HostWindow.PreselectionHit;
			// The as-cast leaves meshPoint null when the master is not a MeshPoint; the
			// selected-point search below can then supply one.
			if (!selectionHit.IsEmpty && selectionHit.TargetEvaluation is IMeshPoint meshPoint2 && (selectedmeshPoints == null || !selectedmeshPoints.ContainsKey(meshPoint2)))
			{
				meshPoint=Occurrence.GetMaster(meshPoint2) as MeshPoint;
			}
			// The section displays are brought up to date before any of them are looked up.
			meshSectionManager.CheckUpdate(renderList);
			ICursorRay cursorRay2=cursorRay;
			foreach (RenderPartItem part in renderList.parts)
			{
                if (part.meshes == null)
                {
                    continue;
                }
				for (int i=0; i < part.meshes.Length; i++)
				{
					if (!part.meshes[i].IsVisible)
					{
						continue;
					}
					RenderBodyItem item=part.meshes[i];
					// The intersection uses the unconverted cursor ray, so the hit point is moved
					// back by the inverse part transform and then by the inverse mesh master
					// transform; the distance is left as it is.
					if (meshSectionManager.TryGetMeshSectionDisplay(item.eval.eval, out var display) && display.TryGetMeshIntersection(cursorRay2.Ray, cursorRay2.HitRadius, true, out var hitInfo))
					{
						Point3D hitPoint=hitInfo.HitPoint;
						if (!part.TransformIsIdentity)
						{
							hitPoint = part.Transform.Inverse*hitPoint;
						}
						Matrix matrix=((IMesh)item.master.eval).MasterTransform;
						if (!matrix.IsIdentity)
						{
							hitPoint = matrix.Inverse*hitPoint;
						}
						ITrimmedCurve trimmedCurve=TrimmedCurve.Create(new PointGeometryCurve(hitPoint));
						// The selected points are searched only while no mesh point has been
						// chosen yet.
						if (meshPoint == null && selectedmeshPoints != null)
						{
							foreach (IEvaluation key in selectedmeshPoints.Keys)
							{
								IMeshPoint master=Occurrence.GetMaster((IMeshPoint)key);
								if (master.Poly == hitInfo.Poly)
								{
									meshPoint = master;
									break;
								}
							}
						}
						if (meshPoint == null)
						{
							meshPoint = MeshPoint.Create(item.master.eval, hitInfo, trimmedCurve);
						}
						else
						{
							meshPoint.Update(item.master.eval, hitInfo, trimmedCurve);
						}
						selectionHit = new SelectionHit(meshPoint, hitPoint, hitInfo.Distance);
						if (item.eval.eval is IMeshOcc)
						{
							selectionHit = selectionHit.ConvertToOccurrenceHit(part.path, part.Transform);
						}
						selectionHitList.Add(selectionHit);
					}
                }
			}
			return selectionHitList;
		}

		/// <summary>
		/// Hit-tests fitted section curves. For each visible mesh whose fitted curve is hit, it
		/// adds a curve-point hit when the conditions below hold, then always a hit on the section
		/// curve itself. Hit points and parameters are used as the display returns them.
		/// </summary>
		protected SelectionHitList SelectMeshSectionsCurveFitter(RenderList renderList, ICursorRay cursorRay, SelectedByEvalType selectedmeshPoints)
		{
			SelectionHitList selectionHitList=new SelectionHitList();
			MeshSectionManager meshSectionManager=HostWindow.MeshSectionManager;
			if (!meshSectionManager.IsSet || renderList.visibleMeshItems.Length == 0)
			{
				return selectionHitList;
			}
			SelectionHit selectionHit=HostWindow.PreselectionHit;
			if (!selectionHit.IsEmpty && selectionHit.TargetEvaluation is IMeshPoint master && (selectedmeshPoints == null || !selectedmeshPoints.ContainsKey(master)))
			{
				Occurrence.GetMaster(master);
			}
			meshSectionManager.CheckUpdate(renderList);
			ICursorRay cursorRay2=cursorRay;
			foreach (RenderPartItem part in renderList.parts)
			{
                if (part.meshes == null)
                {
                    continue;
                }
				for (int i=0; i < part.meshes.Length; i++)
				{
					if (!part.meshes[i].IsVisible)
					{
						continue;
					}
					RenderBodyItem item=part.meshes[i];
					if (!meshSectionManager.TryGetMeshSectionDisplay(item.eval.eval, out var display) || !display.TryGetFitCurveIntersection(cursorRay2, cursorRay2.HitRadius, true, out var hitCurve, out var whichPoint, out var hitPoint, out var param))
					{
						continue;
					}
					IPlane sectionPlane=HostWindow.MeshSectionManager.SectionPlane;
					IMesh mesh=item.eval.eval as IMesh;
					// The section curve is built on the master mesh's sketch for the current
					// section plane. The hit curve is trimmed with the inverse of the occurrence's
					// transform from master, which places it in the master frame.
					IMeshSectionSketch meshSectionSketch=MeshSectionSketch.DemandMasterSketch(Occurrence.GetMaster(mesh as IMesh), sectionPlane);
					Matrix inverse=TransformOcc.GetTransformFromMaster((IEvaluation)mesh).Inverse;
					MeshSectionCurve meshSectionCurve=new MeshSectionCurve(meshSectionSketch, Occurrence.GetMaster(item.eval.eval as IMesh), TrimmedCurve.Create(hitCurve, inverse));
					ICollection<ICurvePoint> endPoints=meshSectionCurve.GetEndPoints();
					// With exactly two end points and a whichPoint other than zero, Start takes
					// the first end point, End the last, and any other value gives a null target.
					if (endPoints.Count == 2 && whichPoint != 0)
					{
						ICurvePoint target;
						if (whichPoint == MeshSectionDisplay.WhichPoint.Start)
						{
							target=endPoints.GetFirstMember();
						}
						else if (whichPoint == MeshSectionDisplay.WhichPoint.End)
						{
							target=endPoints.GetLastMember();
						}
						else
						{
							target=null;
						}
						selectionHit=new SelectionHit(target, hitPoint, param);
						if (item.eval.eval is IMeshOcc)
						{
							selectionHit=selectionHit.ConvertToOccurrenceHit(part.path, part.Transform);
						}
						selectionHitList.Add(selectionHit);
					}
					selectionHit=new SelectionHit(meshSectionCurve, hitPoint, param);
					if (item.eval.eval is IMeshOcc)
					{
						selectionHit=selectionHit.ConvertToOccurrenceHit(part.path, part.Transform);
					}
					selectionHitList.Add(selectionHit);
				}
			}
			return selectionHitList;
		}

		/// <summary>
		/// Hit-tests visible body items that have no evaluation, using their display meshes. Each
		/// hit targets the part itself, or the occurrence built from the part's path.
		/// </summary>
		protected SelectionHitList GetUnloadedPartsHitList(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList=new SelectionHitList();
			CursorRay cursorRay2=(CursorRay)cursorRay;
			HitTestClipInfo hitTestClipInfo=GetHitTestClipInfo(hostWindow, hostWindow.ShowSection && !ShowFullBody, cursorRay2.Ray);
			IAbstractView viewMasterOcc=null;
			Matrix viewTransform=Matrix.Identity;
			Matrix screenToWorld=Matrix.Identity;
			Matrix masterTransform=Matrix.Identity;
			Matrix matrix=Matrix.Identity;
			foreach (RenderPartItem part in renderList.parts)
			{
				CursorRay masterRay=null;
				for (int i=0; i < part.bodies.Length; i++)
				{
					RenderBodyItem renderBodyItem=part.bodies[i];
					// This is the reverse of SelectBodies: items that have an evaluation are
					// skipped.
					if (!renderBodyItem.IsVisible || renderBodyItem.eval.eval != null)
					{
						continue;
					}
					if (masterRay == null)
					{
						masterRay = part.ComputeMasterRay(cursorRay2, ref viewTransform, ref matrix, ref masterTransform, ref viewMasterOcc, ref screenToWorld);
					}
					CursorRay bodyRay=masterRay;
					Matrix bodyTransform=part.transform;
					// A per-item transform is handled like a mesh master transform: the ray is
					// moved by its inverse and the transform is folded into the body transform.
					if (renderBodyItem.transform != null)
					{
						bodyRay = renderBodyItem.transform.Inverse*bodyRay;
						bodyTransform *= renderBodyItem.transform;
					}
					BodyDisplay body=renderBodyItem.actualBodyDisplay;
					if (body == null || bodyRay.QuickReject(body.BoundingBox) || !body.TryGetMeshIntersection(bodyRay.Ray, bodyRay.HitRadius, hitTestClipInfo, bodyTransform, true, true, out var hitInfo))
					{
						continue;
					}
					Point3D hitPoint=hitInfo.HitPoint;
					double distance=hitInfo.Distance;
					IEvaluation target;
					// An empty path targets the part, and a one-entry path targets that component.
					// A longer path wraps the last component in the occurrences of the earlier
					// ones: with [A, B, C] the target is A's occurrence of B's occurrence of C.
					if (part.path.Length == 0)
					{
						target=part.part;
					}
					else if (part.path.Length == 1)
					{
						target=part.path[0];
					}
					else
					{
						int index=part.path.Length - 1;
						target=part.path[index];
						index--;
						for (; index >= 0; index--)
						{
							target=part.path[index].GetOccurrence(target);
						}
					}
					// The hit point is mapped by viewTransform, as left by ComputeMasterRay, and
					// then by the item transform; the distance is not transformed.
					Matrix hitPointTransform=viewTransform;
					if (renderBodyItem.transform != null)
					{
						hitPointTransform *= renderBodyItem.transform;
					}
					SelectionHit item=new SelectionHit(target, hitPointTransform*hitPoint, distance);
					selectionHitList.Add(item);
				}
			}
			return selectionHitList;
		}
	}
}
