/*
 * Keeps clipping-edge geometry for one drawing view and draws it as an overlay after the main
 * rendering. Update decides whether to rebuild by comparing what was captured at the last build
 * against current values: the rotation parts of the transforms, the quality, the thread display
 * standard, the clipping-edge line settings and a per-body fingerprint of the render list. A
 * rebuild gathers detail-view clipping surfaces and broken-out clipping edges from the visible
 * bodies and turns them into polylines and trimmed curves held in fields. Render reads those
 * fields, line-styles the detail edges into a cache, and then prints curves or draws annotation
 * lines. The transform fields start null, so IsTransformOrQualityChanged must only run after a
 * build or a Render has assigned them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Most interface members return fixed values: no polylines or curves, no partial clipping
	/// curves, an empty bounding box, a null plane and an identity view transform. Only the
	/// clipping-edge data built in Update and drawn in Render carries content.
	/// </summary>
	public class DrawingPostProcessingRenderingContext : IPostProcessingRenderingContext
	{
		IDrawingView view;
		/// <summary>
		/// Set only by Update, either after a finished build or when no rebuild is needed. It is
		/// cleared by Invalidate, by a failed check in IsValid(requiredQuality) and by an
		/// incomplete render list.
		/// </summary>
		bool isValid;
		double buildTime;
		Matrix modelTransform = null; //model transform
		Matrix viewTransform = null; //total view transform
		/// <summary>
		/// Starts true, so the first Update always rebuilds. It stays true until a build completes,
		/// which means an incomplete render list is retried on the next Update.
		/// </summary>
		bool buildHiddenLine = true;
		RenderingMode renderingMode; //set when rendering.
		RenderingModeQualityFlags qualityFlags; //mininum required quality of current HLR content
		ExtensibleEnum<ThreadDisplayStandard>? threadDisplayStandard; //display standard of hlr content (any thread)
		/// <summary>
		/// These four values are settings captured at the last build or the last change check. A
		/// null value counts as changed in IsTransformOrQualityChanged.
		/// </summary>
		protected SystemLineStyleId detailViewClippedEdgesLineStyle = null;
		protected DefaultLineWeightUsed? partialClippingLineWeight = null;
		protected DefaultLineWeightUsed? brokenOutClippingLineWeight = null;
		protected double? partialClippingExtent = null;
		protected internal RenderList renderList = null;
		/// <summary>
		/// Holds one fingerprint per body of the last build, in scene order. NeedsUpdate compares
		/// it position by position.
		/// </summary>
		SceneItem[] sceneItems;
		Point3D[][] detailViewClippingEdges;
		/// <summary>
		/// Holds one styled line-chain collection per detail clipping polyline. It is rebuilt in
		/// Render when it is null or when line weight settings change, and DisposeDxRendering drops
		/// it.
		/// </summary>
		ICollection<ICollection<Point3D[]>> linestyledClippingResults;
		ITrimmedCurve[] printingDetailViewClippingCurves;
		/// <summary>
		/// For each broken-out clipping plane, this holds either the processed polylines (plane
		/// parallel to the view plane) or the raw edge polylines (otherwise).
		/// </summary>
		Point3D[][] brokenOutClippingEdges;
		ITrimmedCurve[] brokenOutClippingCurves;
		/// <summary>
		/// Always holds the raw edge polylines of every broken-out clipping plane. It is drawn
		/// instead of the 2D set when the view has 3D rotation.
		/// </summary>
		Point3D[][] brokenOutClippingEdges3D;
		ITrimmedCurve[] printingBrokenOutClippingCurves;

		/// <summary>
		/// These are the line weight settings last seen by Render. A difference marks the styled
		/// detail edges for rebuilding.
		/// </summary>
		bool useLineWeight, useLineCaps;

		public IEnumerable<IRenderingPoly> Polylines
		{
			get { yield break; }
		}

		public IEnumerable<IRenderingCurve> Curves
		{
			get { yield break; }
		}

		public ICollection<ITrimmedCurve> PartialClippingCurves
		{
			get
			{
				return Collections.EmptyCollection<ITrimmedCurve>.Default;
			}
		}

		/// <summary>
		/// The field is null before a build, after DisposeRendering, and when no body has
		/// broken-out edges. In each of these cases the getter returns the shared empty collection.
		/// </summary>
		public ICollection<ITrimmedCurve> BrokenOutClippingCurves
		{
			get
			{
				if (brokenOutClippingCurves == null)
				{
					return Collections.EmptyCollection<ITrimmedCurve>.Default;
				}
				return brokenOutClippingCurves;
			}
		}

		public Box GetBoundingBox(Matrix trans)
		{
			return Box.Empty;
		}

		double thickLineWeight = -1;
		double thinLineWeight = -1;

		public DrawingPostProcessingRenderingContext(IDrawingView view)
		{
			this.view = view;
		}

		protected PersistentId PersistentId
		{
			get { return view.PersistentId; }
		}

		public IAbstractView View
		{
			get { return view; }
		}

		public IDetailSettings DetailSettings
		{
			// The settings are looked up on every access rather than stored here, so the change
			// checks compare against whatever the view currently reports.
			get { return DetailSettingsHelper.GetSettings(view); }
		}

		public string ClipEdgesSetting
		{
			get { return string.Empty; }
		}

		public System.Drawing.Color ClipEdgesColor
		{
			get { return System.Drawing.Color.Black; }
		}

		public ILayer PostProcessingLayer
		{
			get
			{
				IPresentation presentation = Presentation.GetPresentation(view);
				return presentation.DefaultLayer;
			}
		}

		public IRendering GetRendering(Visibility visibility)
		{
			// Returns a new wrapper around this context on each call.
			return new HiddenLineContext.Rendering(this, visibility);
		}

		public RenderList RenderList
		{
			get { return this.renderList; }
		}

		public IPlane Plane
		{
			get
			{
				return null;
			}
		}

		public Matrix ModelTransform
		{
			get
			{
				// This is the view's sheet transform. Render pushes it onto the scene when it is
				// not the identity.
				return ((IDrawingView)this.view).TransformToSheet;
			}
		}

		public Matrix ViewTransform
		{
			get
			{
				return Matrix.Identity;
			}
		}

		public virtual bool IsValid()
		{
			return isValid;
		}
		/// <summary>
		/// A new snapshot is built on each access. Comparing it with the stored one relies on
		/// RenderingUpdateState's equality.
		/// </summary>
		RenderingUpdateState CurrentRenderingUpdateState
		{
			get
			{
				return new RenderingUpdateState(this.view);
			}
		}

		/// <summary>
		/// True whenever the view's current state differs from the one recorded at the end of the
		/// last Update, including before any Update has recorded one.
		/// </summary>
		bool ViewSpecificGeometryNeedsUpdate
		{
			get
			{
				if (formerRenderingUpdateState != CurrentRenderingUpdateState)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Recorded at the end of every Update, including the early return for an incomplete render
		/// list.
		/// </summary>
		RenderingUpdateState formerRenderingUpdateState;

		/// <summary>
		/// Returns true when the cached geometry must be rebuilt. The checks run in this order:
		/// rotation of the model transform, rotation of the view transform, quality, thread
		/// standard, then clipping-edge settings. When the settings differ, the method also drops
		/// the styled cache and stores the new settings, so a second call with unchanged settings
		/// returns false.
		/// </summary>
		protected bool IsTransformOrQualityChanged(RenderingModeQualityFlags requiredQuality)
		{
			// Only RotationElement is compared, so a change to other parts of the sheet transform
			// does not count as a change here.
			if (modelTransform.RotationElement != ModelTransform.RotationElement)
			{
				return true;
			}

			if (viewTransform.RotationElement != ViewTransform.RotationElement)
			{
				return true;
			}

			if (!RenderingModeHelper.MeetsRequiredQuality(qualityFlags, requiredQuality))
			{
				return true;
			}
			ExtensibleEnum<ThreadDisplayStandard>? v;
			// A null value means the last build had no thread bodies, and then the thread standard
			// is ignored.
			if (threadDisplayStandard != null)
			{
				v = threadDisplayStandard;
				if (v != DetailSettings.ThreadDisplayStandard)
				{
					return true;
				}
			}

			IDocument document = null;
			IAbstractView v1 = View;
			if (v1 != null)
			{ 
				document= v1.Document;
			}

			LineStyleAssignmentPair edgeLineStylePair, clippingEdgeLineStylePair;
			// If the document is incomplete or either line style assignment is missing, the
			// settings are not compared and the method ends with false.
			if (document != null 
				&& document.IsComplete
				&& DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.BrokenViewClippingEdgesType, out edgeLineStylePair)
				&& DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.BrokenOutSectionClippingEdgesType, out clippingEdgeLineStylePair))
			{
				SystemLineStyleId cachedSystemLineStyleId = (SystemLineStyleId)edgeLineStylePair.GetLineStyleId();
				bool lineStyleChanged = detailViewClippedEdgesLineStyle == null || detailViewClippedEdgesLineStyle.Type != cachedSystemLineStyleId.Type;
				bool lineWeightChanged = !partialClippingLineWeight.HasValue || partialClippingLineWeight.Value != HiddenLineContext.GetLGWeight(edgeLineStylePair.LineWeight);
				lineWeightChanged = lineWeightChanged || !brokenOutClippingLineWeight.HasValue || brokenOutClippingLineWeight.Value != HiddenLineContext.GetLGWeight(clippingEdgeLineStylePair.LineWeight);
				double partialClippingSize = this.ClipEdgesExtent;
				bool extentChanged = !partialClippingExtent.HasValue || partialClippingExtent.Value != partialClippingSize;

				if (lineStyleChanged || lineWeightChanged || extentChanged)
				{
					// Need to early out to dispose of cached rendering data
					this.DisposeDxRendering();
					// This must be computed before the field is overwritten below. It is true when
					// the previous style was captured and was not solid.
					bool wasCached = detailViewClippedEdgesLineStyle != null && detailViewClippedEdgesLineStyle != SystemLineStyleId.SystemSolidId;
					detailViewClippedEdgesLineStyle = cachedSystemLineStyleId;
					partialClippingLineWeight = HiddenLineContext.GetLGWeight(edgeLineStylePair.LineWeight);
					brokenOutClippingLineWeight = HiddenLineContext.GetLGWeight(clippingEdgeLineStylePair.LineWeight);
					partialClippingExtent = partialClippingSize;

					// No need to rebuild when line weight changes
					if (extentChanged)
					{
						return true;
					}
					else if (lineStyleChanged)
					{
						// Example: solid changed to dashed gives wasCached false and a non-solid
						// new style, so the method returns true and rebuilds. Dashed changed to
						// dotted gives wasCached true and returns false; the styled cache was
						// already dropped, so Render restyles the existing polylines.
						if (cachedSystemLineStyleId == SystemLineStyleId.SystemSolidId || wasCached)
						{
							return false;
						}
						return true;
					}
					// Only the line weight changed
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// If the context is valid but the transforms or quality changed, it is marked for a
		/// rebuild. A view state change since the last Update also returns false, but it does not
		/// clear isValid. Calling this method can update the cached clipping settings as a side
		/// effect.
		/// </summary>
		public bool IsValid(RenderingModeQualityFlags requiredQuality)
		{
			if (IsValid())
			{
				if (IsTransformOrQualityChanged(requiredQuality))
				{
					buildHiddenLine = true;
					isValid = false;
				}
			}
			else
			{
				isValid = false;
			}

			if (!isValid)
			{
				return false;
			}

			if (ViewSpecificGeometryNeedsUpdate)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Without forceRebuild, the next Update may still reuse the cached geometry if nothing
		/// changed, and then it marks the context valid again.
		/// </summary>
		public void Invalidate(bool forceRebuild)
		{
			this.renderList = null;
			isValid = false;
			if (forceRebuild)
			{
				buildHiddenLine = true;
			}
		}

		/// <summary>
		/// Example: three bodies cached and three gathered, but with the second body's update state
		/// changed, gives a mismatch at the second position and returns true. The thread standard
		/// is checked only when every body matched and at least one is a thread.
		/// </summary>
		bool NeedsUpdate(IList<BodyClipInformation> sceneHLR)
		{
			bool hasThread = false;
			if (sceneItems == null || sceneItems.Length != sceneHLR.Count)
			{
				return true;
			}

			int index = 0;
			foreach (var sceneItem in sceneHLR)
			{
				if (!sceneItems[index++].Equals(sceneItem.Body))
				{
					return true;
				}
				if (sceneItem.Body.MasterNominalBody is INominalThread)
				{
					hasThread = true;
				}
			}
			if (hasThread)
			{
				if (threadDisplayStandard == null || threadDisplayStandard != DetailSettings.ThreadDisplayStandard)
				{
					return true;
				}
			}

			//Regenerate the viewSpecificTransform for body when layout/view changed,it could cause the any update in dependent followed.
			if (ViewSpecificGeometryNeedsUpdate)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Assigns rlist to renderList through the ref parameter. It then builds one entry for each
		/// visible body item that has a display and whose nominal body is null or not deleted. The
		/// stored Index is the position in VisibleBodyItems, not in sceneHLR.
		/// </summary>
		static bool GetHiddenLineScene(ref RenderList renderList, RenderList rlist, Matrix transFromMaster, out IList<BodyClipInformation> sceneHLR)
		{
			renderList = rlist;
			sceneHLR = new List<BodyClipInformation>();
			if (renderList.VisibleBodyItems.Count > 0)
			{
				int index = 0;
				RenderPartItem path = null;
				Matrix transform = null;
				IComponent[] components = null;
				do
				{
					RenderBodyItem bodyItem = renderList.VisibleBodyItems[index];
					if (bodyItem.IsVisible && bodyItem.BodyDisplay != null)
					{
						// Consecutive items that share the same part item reuse the components and
						// transform computed for the first of them.
						if (path != bodyItem.Item)
						{
							path = bodyItem.Item;
							transform = transFromMaster;
							components = Collections.EmptyArray<IComponent>.Default;
							if (path.Path.Length != 0)
							{
								int componentIndex = 0;
								// Components are the path entries after the build data's own path
								// prefix. Example: a build path of length 1 and an item path of
								// length 3 give path[1] and path[2], with transform =
								// transFromMaster * T1 * T2.
								components = new IComponent[path.Path.Length - renderList.BuildData.Path.Length];
								for (int pathIndex = renderList.BuildData.Path.Length; pathIndex < path.Path.Length; pathIndex++)
								{
									components[componentIndex++] = path.Path[pathIndex];
									transform *= ((ITransformInstance)path.Path[pathIndex]).Transform;
								}
							}
						}

						INominalBody nominalBody = bodyItem.Master.NominalBody;
						if (nominalBody == null || !nominalBody.IsDeleted)
						{
							ISolidBody master = null;
							ObjectId updateState;
							// The update state comes from the nominal body's definition when there
							// is one, otherwise from the display. It is converted to a persistent
							// id for the fingerprint.
							if (nominalBody != null)
							{
								master = nominalBody.Form.Body;
								updateState = nominalBody.Definition.UpdateState;
							}
							else
							{
								updateState = bodyItem.BodyDisplay.UpdateState;
							}

							PersistentId persistentUpdateState = path.Document.GetPersistentId(updateState);
							MasterNominalBodyWithTransformation newBody = new MasterNominalBodyWithTransformation(components, nominalBody, master, persistentUpdateState, transform, index);

							var hlrInfo = new Dictionary<ITrimmedCurve, ISurface>();
							IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> clippingEdgeMap = Collections.EmptyDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane>.Default;
							// Only clipped display proxies contribute clip data. Other bodies get
							// an empty curve map and the shared empty edge map.
							var clippedBodyDisplay = bodyItem.BodyDisplay as ClippedDesignDisplay.ClippedBodyDisplayProxy;
							if (clippedBodyDisplay != null)
							{
								var clipInfo = clippedBodyDisplay.DetailViewClippingSurface;
								if (clipInfo != null)
									foreach (var kvp in clipInfo)
										hlrInfo.Add(kvp.Key, kvp.Value);

								var clippingEdges = clippedBodyDisplay.BrokenOutClippingEdges;
								if (clippingEdges != null && clippingEdges.Count > 0)
								{
									clippingEdgeMap = new Dictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane>();
									foreach (KeyValuePair<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> kvp in clippingEdges)
										clippingEdgeMap.Add(kvp.Key, kvp.Value);
								}
							}

							sceneHLR.Add(new BodyClipInformation { Body = newBody, ClipInfo = hlrInfo, BrokenOutClippingEdges = clippingEdgeMap });
						}
					}
					++index;
				}
				while (index < renderList.VisibleBodyItems.Count);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Either reuses the cached geometry or rebuilds it from inputRenderList. The first time
		/// the rotation part of the model transform is used is as the base transform for gathering
		/// the scene.
		/// </summary>
		public virtual void Update(RenderList inputRenderList, RenderingModeQualityFlags requiredQuality)
		{
			using (new SetWaitCursor(true))
			{
				//model transform.
				Matrix rotM = this.ModelTransform.RotationElement;

				//update the buildHiddenLine to true if the model transform changes.
				IList<BodyClipInformation> sceneHLR = null;
				// When a rebuild is already pending, no checks run and the scene is not gathered
				// yet; sceneHLR stays null and is gathered during the rebuild.
				if (!buildHiddenLine)
				{
					if (IsTransformOrQualityChanged(requiredQuality))
					{
						buildHiddenLine = true;
					}
					else
					{
						// This gathered scene is reused by the rebuild below, which then only
						// reassigns renderList.
						GetHiddenLineScene(ref renderList, inputRenderList,rotM, out sceneHLR);
						var clippedBodyDisplayResult = SessionClippedBodyDisplayTable.Instance.DemandResult(view);
						// A dirty clipped-display result forces a rebuild even when every body
						// fingerprint matches.
						if (clippedBodyDisplayResult != null
							&& clippedBodyDisplayResult.IsDirty)
						{
							buildHiddenLine = true;
						}
						else
						{
							buildHiddenLine = NeedsUpdate(sceneHLR);
						}
					}
				}

				//rebuild scene.
				if (buildHiddenLine)
				{
					//dispose before calculating again.
					this.DisposeRendering();

					//directly return if input render list is not complete.
					if (!inputRenderList.IsComplete)
					{
						// The old geometry has already been disposed, and buildHiddenLine stays
						// true, so the next Update tries again. The state is recorded here because
						// the final assignment is skipped by this return.
						isValid = false;
						formerRenderingUpdateState = CurrentRenderingUpdateState;
						return;
					}

					//compute build CPU time.
					double buildStart = SwissClock.SecondsTick;

					//generate new sceen from hlr input.
					if (sceneHLR == null)
					{
						GetHiddenLineScene(ref renderList, inputRenderList, rotM, out sceneHLR);
					}
					else
					{
						renderList = inputRenderList;
					}

					// Check for thread in scene to setup additional tracked data
					bool buildingForThreads = false;
					// When the scene contains a thread body, the thread standard is recorded after
					// the build so that later checks compare it.
					foreach (BodyClipInformation sceneItem in sceneHLR)
					{
						if (sceneItem.Body.MasterNominalBody is INominalThread)
						{
							buildingForThreads = true;
							break;
						}
					}

					// cache settings
					LineStyleAssignmentPair edgeLineStylePair;
					LineStyleAssignmentPair clippingEdgeLineStylePair;
					// If either assignment is missing, the previously captured settings remain in
					// place.
					if (DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.BrokenViewClippingEdgesType, out edgeLineStylePair)
						&& DetailSettings.TryGetLineStyleAssignment(UserDetailSettings.BrokenOutSectionClippingEdgesType, out clippingEdgeLineStylePair))
					{
						detailViewClippedEdgesLineStyle = (SystemLineStyleId)edgeLineStylePair.GetLineStyleId();
						partialClippingLineWeight = HiddenLineContext.GetLGWeight(edgeLineStylePair.LineWeight);
						brokenOutClippingLineWeight = HiddenLineContext.GetLGWeight(clippingEdgeLineStylePair.LineWeight);
						partialClippingExtent = ClipEdgesExtent;
					}

					//partial trim clippling
					var detailSurfaces = new Dictionary<ITrimmedCurve, ISurface>();
					var trimSurfaces = new Dictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane>();
					foreach (var sceneItem in sceneHLR)
					{
						if (sceneItem.ClipInfo != null)
						{
							foreach (var item in sceneItem.ClipInfo)
							{
								// Dictionary.Add throws on a duplicate key, so the curve keys must
								// be unique across all bodies. The same holds for the broken-out
								// edge keys below.
								detailSurfaces.Add(item.Key, item.Value);
							}
						}
						if (sceneItem.BrokenOutClippingEdges != null)
						{
							if (sceneItem.BrokenOutClippingEdges.Count < 1)
							{
								continue;
							}

							foreach (var edge in sceneItem.BrokenOutClippingEdges)
							{
								trimSurfaces.Add(edge.Key, edge.Value);
							}
						}
					}

					// The XY plane mapped into model space. Its normal decides below how each
					// broken-out plane is drawn.
					IPlane viewPlane = Geometry.Plane.PlaneXY.CreateTransformedCopy(view.TransformToModel);
					if (detailSurfaces.Count > 0)
					{
						PolylineAccuracy edgeLineDefaultAccuracy = PolylineAccuracy.Highest;
						// The extent is divided by the view scale. Example: an extent of 2 with a
						// scale of 0.5 passes 4. With no broken view cuts the extent is 0.
						DrawingHiddenLineContext.ProcessDetailViewClippedEdges(this.ClipEdgesExtent * (1.0 / view.Scale), edgeLineDefaultAccuracy, viewPlane, detailSurfaces, Matrix.Identity, out ICollection<Point3D[]> clippingEdges, out ICollection<ITrimmedCurve> clippingEdgeCurves);
						detailViewClippingEdges = CollectionHelper.ToArray(clippingEdges);
						printingDetailViewClippingCurves = CollectionHelper.ToArray(clippingEdgeCurves);
					}
					else
					{
						detailViewClippingEdges = null;
						printingDetailViewClippingCurves = null;
					}

					//broken out clipping
					if (trimSurfaces.Count > 0)
					{
						PolylineAccuracy edgeLineDefaultAccuracy = PolylineAccuracy.Highest;
						// Groups the broken-out edges by their clipping plane, so each plane is
						// processed once with all its edges. Null planes are skipped below.
						var existingEdgeMap = new MultiValueDictionary<IPlane, KeyValuePair<ITrimmedCurve, ISurface>>();
						foreach (var edgeSurfaceSource in trimSurfaces)
						{
							existingEdgeMap.Add(edgeSurfaceSource.Value, edgeSurfaceSource.Key);
						}

						List<Point3D[]> allOutShapedClippingEdges = new List<Point3D[]>();
						List<Point3D[]> allOutShapedClippingEdges2D = new List<Point3D[]>();
						List<ITrimmedCurve> allOutShapedClippingCurves = new List<ITrimmedCurve>();
						List<ITrimmedCurve> allBrokenOutClippingCurves = new List<ITrimmedCurve>();

						foreach (var edgeSurfaceSource in existingEdgeMap.Keys)
						{
							if (edgeSurfaceSource == null)
							{
								continue;
							}
							var existingEdges = existingEdgeMap.GetValues(edgeSurfaceSource);
							if (existingEdges == null || existingEdges.Count == 0)
							{
								continue;
							}

							List<ITrimmedCurve> clippingEdges_curve = new List<ITrimmedCurve>();
							List<ITrimmedCurve> clippingEdges_render = new List<ITrimmedCurve>();
							List<Point3D[]> allOutShapedClippingEdgesForPlane = new List<Point3D[]>();
							foreach (var edge in existingEdges)
							{
								if (edge.Key == null)
								{
								continue;
								}
								allOutShapedClippingEdgesForPlane.Add(edge.Key.GetPolyline(edgeLineDefaultAccuracy));
								clippingEdges_curve.Add(TrimmedCurve.Create(edge.Key, Matrix.Identity));
							}
							allOutShapedClippingEdges.AddRange(allOutShapedClippingEdgesForPlane);

							// Need separate 2D and 3D lines because of the way they have to be rendered/printed
							Dictionary<ITrimmedCurve, ISurface> existingEdgeCurves = new Dictionary<ITrimmedCurve, ISurface>();
							foreach (var edge in existingEdges)
							{
								existingEdgeCurves.Add(edge.Key, edge.Value);
							}

							// Broken-out edges are processed against their own clipping plane with
							// zero extent.
							DrawingHiddenLineContext.ProcessDetailViewClippedEdges(0.0, edgeLineDefaultAccuracy, edgeSurfaceSource, existingEdgeCurves, Matrix.Identity, out ICollection<Point3D[]> clippingEdges2D, out ICollection<ITrimmedCurve> clippingEdgeCurves2D);

							foreach (var curve3d in clippingEdgeCurves2D)
							{
								// The curves exposed through BrokenOutClippingCurves are mapped by
								// the view orientation. The render copies keep the identity
								// transform.
								allOutShapedClippingCurves.Add(TrimmedCurve.Create(curve3d, this.view.OrientationTransformation));
								clippingEdges_render.Add(TrimmedCurve.Create(curve3d, Matrix.Identity));
							}

							// Dot product of 1 or -1 is parallel
							if (edgeSurfaceSource.DirZ.IsParallelTo(viewPlane.DirZ))
							{
								allOutShapedClippingEdges2D.AddRange(clippingEdges2D);
								allBrokenOutClippingCurves.AddRange(clippingEdges_render);
							}
							else
							{
								allOutShapedClippingEdges2D.AddRange(allOutShapedClippingEdgesForPlane);
								allBrokenOutClippingCurves.AddRange(clippingEdges_curve);
							}

						}
						brokenOutClippingEdges = allOutShapedClippingEdges2D.ToArray();
						brokenOutClippingEdges3D = allOutShapedClippingEdges.ToArray();
						brokenOutClippingCurves = allOutShapedClippingCurves.ToArray();
						printingBrokenOutClippingCurves = allBrokenOutClippingCurves.ToArray();
					}
					else
					{
						brokenOutClippingEdges = null;
						brokenOutClippingEdges3D = null;
						brokenOutClippingCurves = null;
						printingBrokenOutClippingCurves = null;
					}

					// Records the fingerprints that NeedsUpdate compares on later Updates.
					int count = 0;
					sceneItems = new SceneItem[sceneHLR.Count];
					foreach (var sceneItem in sceneHLR)
					{
						sceneItems[count++] = new SceneItem(sceneItem.Body.UpdateState, sceneItem.Body.Projection, sceneItem.Body.Index);
					}

					// Captures the transforms and quality that IsTransformOrQualityChanged
					// compares on later calls.
					modelTransform = ModelTransform;
					viewTransform = ViewTransform;

					qualityFlags = requiredQuality;

					if (buildingForThreads)
						threadDisplayStandard = DetailSettings.ThreadDisplayStandard;
					else
						threadDisplayStandard = null;

					isValid = true;
					buildHiddenLine = false;

					buildTime = SwissClock.SecondsTick - buildStart;
					if (Session.ShowDebugOptions)
					{
						System.Diagnostics.Trace.WriteLine(string.Format("ash: build hlr in {0} s.", SwissClock.FormatDebugTime(buildTime)));
					}
				}
				else
				{
					// Nothing changed, so the cached geometry stays and the context becomes valid
					// again.
					isValid = true;
				}
			}
			// After this assignment, ViewSpecificGeometryNeedsUpdate reports false until the view
			// state changes again.
			formerRenderingUpdateState = CurrentRenderingUpdateState;
		}

		public bool HasDetailViewClippedEdgeRendering
		{
			get { return false; }
		}

		/// <summary>
		/// Zero unless the view has broken view cuts, in which case it is the default extent from
		/// the detail settings.
		/// </summary>
		double ClipEdgesExtent
		{
			get
			{
				return view.HasBrokenViewCuts ? DetailSettings.DefaultBrokenViewClippedEdgeExtent : 0;
			}
		}

		/// <summary>
		/// Draws the cached clipping edges. Detail-view edges are drawn only in paper space, that
		/// is, when the filter is not ModelAndPaper and there is no 3D rotation. Broken-out edges
		/// are drawn as printed curves, as 2D polylines, or as 3D polylines when the view is
		/// rotated. The method also overwrites the captured transform fields.
		/// </summary>
		public void Render(GraphicsScene scene, RenderList renderList, RenderingMode renderingMode, RenderingFilter filter, bool has3Drotation)
		{
			this.renderingMode = renderingMode;
			//model transform
			this.modelTransform = this.ModelTransform;
			bool drawingSpaceModel = false;
			if (!this.modelTransform.IsIdentity)
				drawingSpaceModel = true;

			bool drawingPaperSpace = filter != RenderingFilter.ModelAndPaper && !has3Drotation;

			//view transform
			this.viewTransform = this.ViewTransform;

			//draw paper space outline layer
			if (this.detailViewClippingEdges != null && this.detailViewClippingEdges.Length != 0 && !has3Drotation
				|| this.brokenOutClippingEdges != null && this.brokenOutClippingEdges.Length > 0 && this.brokenOutClippingEdges3D != null)
			{
				LineWeightInfo lineWeightInfo;
				scene.GetLineWeightInfo(this, out lineWeightInfo);
				bool weightChanged = false;
				if (this.useLineWeight != lineWeightInfo.UseLineWeight
					|| this.useLineCaps != lineWeightInfo.UseLineCaps
					|| this.thickLineWeight != lineWeightInfo.ThickLineWeight
					|| this.thinLineWeight != lineWeightInfo.ThinLineWeight)
				{
					this.useLineWeight = lineWeightInfo.UseLineWeight;
					this.useLineCaps = lineWeightInfo.UseLineCaps;
					this.thickLineWeight = lineWeightInfo.ThickLineWeight;
					this.thinLineWeight = lineWeightInfo.ThinLineWeight;
					weightChanged = true;
				}

				DefaultLineWeightUsed partialClippingLineWeightUsed = DefaultLineWeightUsed.None;
				if (partialClippingLineWeight.HasValue)
				{
					partialClippingLineWeightUsed = partialClippingLineWeight.Value;
				}

				DefaultLineWeightUsed brokenOutClippingLineWeightUsed = DefaultLineWeightUsed.None;
				if (brokenOutClippingLineWeight.HasValue)
				{
					brokenOutClippingLineWeightUsed = brokenOutClippingLineWeight.Value;
				}

				double finalDetailViewClippingLineWidth = lineWeightInfo.GetLineWeight(partialClippingLineWeightUsed);
				double finalBrokenOutClippingLineWidth = lineWeightInfo.GetLineWeight(brokenOutClippingLineWeightUsed);
				// The detail edges are styled with DirZ mapped through the inverse model transform
				// and the current line width. The list is non-null even when there are no detail
				// edges, so this step runs again only after a weight change or a dispose.
				if (this.linestyledClippingResults == null || weightChanged)
				{
					List<ICollection<Point3D[]>> clippingResults = new List<ICollection<Point3D[]>>();
					if (this.detailViewClippingEdges != null)
					{
						foreach (var edges in this.detailViewClippingEdges)
						{
							var result = LineStyle.GetLineChainsBasic(this.modelTransform.Inverse * Direction.DirZ, detailViewClippedEdgesLineStyle, edges, true, finalDetailViewClippingLineWidth, DashedLineEndType.Auto, null);
							clippingResults.Add(result);
						}
					}
					this.linestyledClippingResults = clippingResults;
				}

				if ((drawingPaperSpace && this.linestyledClippingResults != null)
					|| (brokenOutClippingEdges != null && this.brokenOutClippingEdges.Length != 0 && this.brokenOutClippingEdges3D != null))
				{

					//set matrix.
					if (drawingSpaceModel)
					{
						scene.PushTransform();
						scene.AddTransform(this.modelTransform);
					}
					// The depth and blend states are switched for the overlay and restored after
					// drawing, so later drawing sees the previous states.
					int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
					int oldBlend = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

					//real trimmed curve drawing
					if (drawingPaperSpace && scene.PrinterGraphics != null && this.detailViewClippedEdgesLineStyle == SystemLineStyleId.SystemSolidId
						&& this.printingDetailViewClippingCurves != null)
					{
						scene.PrintCurve(lineWeightInfo, DetailSettings.BrokenViewClippedEdgesColor, partialClippingLineWeightUsed,
								 SystemLineStyleId.SystemSolidId, this.printingDetailViewClippingCurves);
					}
					else if (drawingPaperSpace && this.linestyledClippingResults != null)
					{
						foreach (var lineChain in this.linestyledClippingResults)
						{
							scene.DrawAnnotationLines((LineStyleId)SystemLineStyleId.SystemSolidId, new[] { CollectionHelper.ToArray(lineChain) }, false,
														lineWeightInfo.UseLineWeight, finalDetailViewClippingLineWidth, null, DetailSettings.BrokenViewClippedEdgesColor, SelectionStyle.None);
						}
					}
					// When printing, the broken-out curves are printed in black. On screen, the 2D
					// or 3D polyline set is chosen by has3Drotation.
					if (scene.PrinterGraphics != null && this.printingBrokenOutClippingCurves != null)
					{
						scene.PrintCurve(lineWeightInfo, System.Drawing.Color.Black, brokenOutClippingLineWeightUsed,
									 SystemLineStyleId.SystemSolidId, this.printingBrokenOutClippingCurves);
					}
					else if (!has3Drotation && this.brokenOutClippingEdges != null)
					{
						scene.DrawAnnotationLines((LineStyleId)SystemLineStyleId.SystemSolidId, new[] { CollectionHelper.ToArray(this.brokenOutClippingEdges) }, false,
												lineWeightInfo.UseLineWeight, finalBrokenOutClippingLineWidth, null, ClipEdgesColor, SelectionStyle.None);
					}
					else if (has3Drotation && this.brokenOutClippingEdges3D != null)
					{
						scene.DrawAnnotationLines((LineStyleId)SystemLineStyleId.SystemSolidId, new[] { CollectionHelper.ToArray(this.brokenOutClippingEdges3D) }, false,
													lineWeightInfo.UseLineWeight, finalBrokenOutClippingLineWidth, null, ClipEdgesColor, SelectionStyle.None);
					}

					//release matrix.
					DxWrapper.Gx.Device.SetBlendState(oldBlend);
					DxWrapper.Gx.Device.SetDepthState(oldDepthState);
					if (drawingSpaceModel)
					{
						scene.PopTransform();
					}
				}
			}
		}

		public void Dispose()
		{
			this.DisposeRendering();
		}

		/// <summary>
		/// Drops the geometry, the styled cache and the render list reference. Fingerprints and
		/// captured settings are kept for later comparisons.
		/// </summary>
		public void DisposeRendering()
		{
			DisposeDxRendering();

			renderList = null;
			if (detailViewClippingEdges != null)
			{
				detailViewClippingEdges = null;
			}
			if (brokenOutClippingEdges != null)
			{
				brokenOutClippingEdges = null;
			}
			if (brokenOutClippingEdges3D != null)
			{
				brokenOutClippingEdges3D = null;
			}
			brokenOutClippingCurves = null;
			printingBrokenOutClippingCurves = null;
			printingDetailViewClippingCurves = null;
		}

		/// <summary>
		/// Drops only the styled line chains. Render rebuilds them from the kept polylines on its
		/// next call.
		/// </summary>
		protected void DisposeDxRendering()
		{
			if (linestyledClippingResults != null)
			{
				linestyledClippingResults.Clear();
				linestyledClippingResults = null;
			}
		}

		/// <summary>
		/// A body fingerprint of update state, projection and scene index. Equals matches it using
		/// the == operators of those types.
		/// </summary>
		internal class SceneItem
		{
			internal PersistentId updateState;
			internal Matrix transform;
			internal int index;

			internal SceneItem(PersistentId updateState, Matrix transform, int index)
			{
				this.updateState = updateState;
				this.transform = transform;
				this.index = index;
			}

			internal bool Equals(BodyHlr body)
			{
				return this.updateState == body.UpdateState &&
					   this.transform == body.Projection &&
					   this.index == body.Index;
			}

		}

		/// <summary>
		/// One gathered body: the body with its transform, its detail clipping curve-to-surface
		/// map, and its broken-out edges keyed by curve and surface, each with its clipping plane.
		/// </summary>
		private struct BodyClipInformation
		{
			public MasterNominalBodyWithTransformation Body { get; set; }
			public IDictionary<ITrimmedCurve, ISurface> ClipInfo { get; set; }
			public IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> BrokenOutClippingEdges { get; set; }
		}
	}
}
