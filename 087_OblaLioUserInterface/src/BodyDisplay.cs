/*
 * Part of a body's display object: it holds the body's tessellation settings, mesh and
 * edge-rendering state, and it answers selection queries against the body. A selection query first
 * checks the body's bounding box. It then asks the modeler body for the geometry a cursor ray
 * picks and maps each modeler edge or face to its design edge or face. It also derives extra hits
 * for edge points, for straight edges parallel to the ray and for faces seen edge-on. UpdateHit
 * re-resolves one earlier hit against a new ray. Edge and face centre points are cached lazily
 * with their own bounding box. A static helper estimates arc length per unit of surface parameter.
 */
namespace OblaLio.UserInterface
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using DxWrapper;
	using Matrix = OblaLio.Geometry.Matrix;
	using Box = OblaLio.Geometry.Box;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;

	public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyDisplayBase, IBodyFaceting, ISelectable, IDisposable, IBounded
	{
		private static int nextId;
		protected uint createMeshTime;

		/// <summary>
		/// Custom tessellation tolerances, read back by CustomTessQuality and, when the quality
		/// equals TessellationInfo.CustomTessellationQuality, by TessellationInfo; aspectRatio goes
		/// only into TessellationInfo.
		/// </summary>
		internal double surfaceTol;
		internal double normalTol;
		internal double maxEdgeLength;
		internal double aspectRatio;

		private bool isInContext;
		protected internal bool buildEdgeRendering;
		/// <summary>
		/// Raised by SetOverrideTransform together with pendingTransform and reported by
		/// IsTransformPending; nothing in this code clears it.
		/// </summary>
		internal bool isTransformPending;
		internal bool isBuildBodyWireReady;
		internal bool isUVReady;
		internal bool isFacetingReady;
		internal bool isMesh;
		internal bool unfolded;
		internal double diameter;

		internal PartDisplay partDisplay;
		internal IEvaluation body;
		/// <summary>
		/// Set by ForceRemovalOnUpdate; while the body is non-null it makes IsDeletedOrRemoved
		/// report true.
		/// </summary>
		private bool forceRemoval;

		/// <summary>
		/// IsEmpty is true exactly when this box is empty.
		/// </summary>
		internal Box meshBox;
		protected internal int meshVertexCount;
		protected internal int meshFacetCount;
		internal int regularEdgesCount;
		internal int laminarEdgesCount;
		internal int tangentEdgesCount;
		internal int softEdgesCount;
		internal int otherEdgesCount;
		internal int flatBendEdgesCount;

		internal Point3D[] vertex;
		internal int[] vertexIndex;

		internal IRenderingPoly[] poly;
		internal IRenderingCurve[] curve;

		internal WireRenderingSet visibleRegular;
		internal WireRenderingSet visibleThinRegular;
		internal WireRenderingSet visibleLaminar;
		internal WireRenderingSet visibleThinLaminar;
		internal WireRenderingSet visibleTangent;
		internal WireRenderingSet visibleFlatBend;
		internal WireRenderingSet visibleThinTangent;
		internal WireRenderingSet visibleThinFlatBend;
		internal WireRenderingSet[] renderingSet;

		private BodyWireRendering renderingThin;
		private BodyWireRendering renderingThick;
		private BodyWireRendering renderingThickRound;
		/// <summary>
		/// Bounds every point in edgeAndFaceCenters, so SelectFaceEdgePoints can reject a ray with
		/// one test before it checks each point.
		/// </summary>
		private Box edgeAndFaceCenterBox;
		/// <summary>
		/// Null means not built yet; an empty array means it was built and the body has nothing to
		/// offer, which stops SelectFaceEdgePoints from rebuilding on every call.
		/// </summary>
		private PointAndEval[] edgeAndFaceCenters;

		internal Dictionary<IFace, PunchCapDisplay> punchCapDisplays;
		internal PunchWallDisplay punchWallDisplay;
		internal SheetMetalTextDisplay metalTextDisplay;

		internal Dictionary<int, EdgeInfo> perEdgeInfo;
		internal Dictionary<int, ObjectId> perEdgeInfoIncomplete;
		internal Dictionary<IFace, IFaceInfo> perFaceInfo;
		/// <summary>
		/// When non-null, FaceInfoValues takes its values in preference to perFaceInfo.
		/// </summary>
		internal Dictionary<ObjectId, IFaceInfo> perFaceInfoIncomplete;

		protected internal ObjectId updateState;
		protected internal ChangeState changeState;

		protected VertexBuffer boxVB;
		internal VertexBuffer bodyVertexGraphics;
		internal MeshRenderingRun[] bodyRendering;
		internal MeshRenderingRun[] regularEdgesRange;
		internal MeshRenderingRun[] laminarEdgesRange;
		internal MeshRenderingRun[] tangentEdgesRange;
		internal MeshRenderingRun[] softEdgesRange;
		internal MeshRenderingRun[] otherEdgesRange;
		internal MeshRenderingRun[] flatBendEdgesRange;
		internal MeshRenderingRun[] nonManifoldEdgesRange;

		public ConnectedMesh ConnectedMesh;
		public ConnectedLattice lattice;

		internal IMelmedexRegionMesh melmedexBodyMesh;
		/// <summary>
		/// When present and the renderer is not showing the periscope, hit testing drops faces the
		/// mesh reports as hidden, and edges whose faces are all hidden.
		/// </summary>
		internal AnalysisMesh melmedexMesh;
		internal int melmedexMeshUpdateState;
		/// <summary>
		/// IsModified compares this by reference with the shared empty list, so any other list
		/// instance counts as a change, even an empty one.
		/// </summary>
		internal IList<IFace> newFaces;

		/// <summary>
		/// Wraps the single modeler edge that the form returns for the design edge in a collection.
		/// </summary>
		private ICollection<IEdge> GetModelerEdges(IDesignEdge designEdge)
		{
			return CollectionHelper.Create<IEdge>(Form.GetModelerEdge(designEdge));
		}

		private IDesignEdge GetSelectionTarget(IEdge edge)
		{
			return this.DoGetSelectionTarget(edge);
		}

		/// <summary>
		/// Returns null when the form yields nothing for the edge or yields an object that is not
		/// an IDesignEdge.
		/// </summary>
		private IDesignEdge DoGetSelectionTarget(IEdge edge)
		{
			if (!(this.Form.GetDesignEdge(edge) is IDesignEdge designEdge))
			{
				return null;
			}
			return designEdge;
		}

		SelectionHit ISelectable.GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			if (cursorRay.QuickReject(this.BoundingBox))
			{
				return SelectionHit.Empty;
			}
			return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
		}

		/// <summary>
		/// Re-resolves an earlier hit against a new ray. A body target takes the picked geometry
		/// nearest along the ray. An edge point is resolved through the curve-point draw methods. A
		/// face or edge target needs picked geometry whose target is that same modeler object, or
		/// an edge whose derived hits include the original target. Deleted targets give an empty
		/// hit.
		/// </summary>
		public virtual SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
		{
			if (hit.TargetEvaluation is IDesignBody designBody)
			{
				if (designBody.IsDeleted)
				{
					return SelectionHit.Empty;
				}
				// For a body target any picked geometry counts, so the nearest one along the ray
				// wins.
				IList<ISelectedGeometry> selectedGeometries = ((IBodyWithFacesInternal)this.Form.Body).SelectGeometry(cursorRay.Ray, (ICollection<IFace>)null, cursorRay.HitRadius, false);
				if (selectedGeometries.Count > 0)
				{
					ISelectedGeometry selectedGeometry = (ISelectedGeometry)null;
					double nearestParam = double.MaxValue;
					foreach (ISelectedGeometry candidate in selectedGeometries)
					{
						if (candidate != null)
						{
							double param = ((IHasCurve)cursorRay.Ray).ProjectPoint(candidate.Point).Param;
							// The candidate replaces the current one only if it is nearer by more
							// than the length tolerance; with parameters 5.0 then 3.0, 3.0 − 5.0 =
							// −2 is negative and 3.0 wins, while near ties keep the earlier
							// candidate.
							if (selectedGeometry == null || Geometry.Accuracy.LengthIsNegative(param - nearestParam))
							{
								selectedGeometry = candidate;
								nearestParam = param;
							}
						}
					}
					if (selectedGeometry != null)
					{
						return new SelectionHit(hit, selectedGeometry.Point, ((IHasCurve)cursorRay.Ray).ProjectPoint(selectedGeometry.Point).Param);
					}
					// Reached when every candidate in the list was null.
					return SelectionHit.Empty;
				}
			}
			else
			{
				// Holds the modeler face or edge behind a non-deleted design face or edge; it
				// stays null for other targets, which then fall through to an empty hit.
				object modelerTarget = null;
				if (hit.TargetEvaluation is IDesignFace designFace && !designFace.IsDeleted)
				{
					modelerTarget = designFace.ModelerFace;
				}
				if (hit.TargetEvaluation is IDesignEdge targetEdge && !targetEdge.IsDeleted)
				{
					modelerTarget = targetEdge.ModelerEdge;
				}
				if (hit.TargetEvaluation is IEdgePoint edgePoint && !((IDeleteStateProvider)edgePoint).IsDeleted)
				{
					SelectionHit selectionHit = CurvePointDrawMethods.Instance.GetSelectionHit(edgePoint, cursorRay);
					if (selectionHit != null)
					{
						return new SelectionHit(hit, selectionHit.ApproximatePoint, selectionHit.DistanceAlong);
					}
					return SelectionHit.Empty;
				}
				else if (modelerTarget != null)
				{
					using (IEnumerator<ISelectedGeometry> enumerator = ((IBodyWithFacesInternal)this.Form.Body).SelectGeometry(cursorRay.Ray, (ICollection<IFace>)null, cursorRay.HitRadius, false).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ISelectedGeometry current = enumerator.Current;
							if (current.Target == modelerTarget)
							{
								return new SelectionHit(hit, current.Point, ((IHasCurve)cursorRay.Ray).ProjectPoint(current.Point).Param);
							}
							// An edge that is not the target itself can still confirm the hit when
							// the target is one of the edge points, end-on edges or edge-on faces
							// derived from it.
							if (current.Target is IEdge edge)
							{
								SelectionHitList hitList = new SelectionHitList();
								this.PostprocessEdgeSelection(current, edge, cursorRay, hitList, renderer);
								foreach (SelectionHit edgeHit in (List<OblaLio.UserInterface.SelectionHit>)hitList)
								{
									if (edgeHit.Target == hit.Target)
									{
										return new SelectionHit(hit, edgeHit.ApproximatePoint, edgeHit.DistanceAlong);
									}
								}
							}
						}
					}
				}
			}
			// Reached when a body target picked nothing, or when no picked geometry matched the
			// target.
			return SelectionHit.Empty;
		}

		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay ray)
		{
			// Unlike GetHitListOrNull, this never returns null.
			return this.GetHitListOrNull(renderer, ray) ?? new SelectionHitList();
		}

		/// <summary>
		/// Resets both cache fields before rebuilding them, so a failure part-way never leaves a
		/// stale box with new points. Each edge contributes the design edge point for its first
		/// origin curve point, and each nominal face contributes its face point.
		/// </summary>
		private void FindEdgeAndFaceCenters()
		{
			this.edgeAndFaceCenterBox = Box.Empty;
			this.edgeAndFaceCenters = null;
			INominalBody nominalBody = this.Body as INominalBody;
			// Non-nominal, subdivision and stride bodies get an empty array, which also leaves the
			// box empty.
			if (nominalBody == null || this.Form.Body is ISubDivBody || this.Form.Body is IStrideBody)
			{
				this.edgeAndFaceCenters = EmptyArray<PointAndEval>.Default;
				return;
			}
			LazyList<PointAndEval> lazyList = default(LazyList<PointAndEval>);
			foreach (IEdge edge in ((IBodyWithEdgesInternal)this.Form.Body).Edges)
			{
				IEnumerable<ITrimmedCurveEvaluation> curvePoints = OriginPoint.GetCurvePoints(edge);
				if (curvePoints != null)
				{
					ITrimmedCurveEvaluation trimmedCurveEvaluation = curvePoints.FirstOrDefault<ITrimmedCurveEvaluation>();
					if (trimmedCurveEvaluation != null)
					{
						IDesignEdge selectionTarget = this.GetSelectionTarget(edge);
						if (selectionTarget != null)
						{
							IEdgePoint curvePoint = selectionTarget.GetCurvePoint(trimmedCurveEvaluation);
							if (curvePoint != null)
							{
								PointAndEval pointAndEval = new BodyDisplay.PointAndEval
								{
									point = curvePoint.Point,
									eval = curvePoint
								};
								lazyList.Add(pointAndEval);
								this.edgeAndFaceCenterBox += pointAndEval.point;
							}
						}
					}
				}
			}
			foreach (INominalFace nominalFace in nominalBody.Faces)
			{
				IFacePoint facePoint = nominalFace.GetFacePoint();
				if (facePoint != null)
				{
					PointAndEval pointAndEval = new BodyDisplay.PointAndEval
					{
						point = facePoint.Point,
						eval = facePoint
					};
					lazyList.Add(pointAndEval);
					this.edgeAndFaceCenterBox += pointAndEval.point;
				}
			}
			this.edgeAndFaceCenters = lazyList.ToArray();
		}

		public void SelectFaceEdgePoints(ICursorRay cursorRay, ref SelectionHitList hitListOrNull)
		{
			// Does nothing unless LegacyBehavior.IsCurrent(1.234) holds; the cache is then built
			// on first use.
			if (!LegacyBehavior.IsCurrent(1.234))
			{
				return;
			}
			if (this.edgeAndFaceCenters == null)
			{
				this.FindEdgeAndFaceCenters();
			}
			if (cursorRay.QuickReject(this.edgeAndFaceCenterBox))
			{
				return;
			}
			for (int i = 0; i < this.edgeAndFaceCenters.Length; i++)
			{
				ref BodyDisplay.PointAndEval ptr = ref this.edgeAndFaceCenters[i];
				if (CursorRay.IsSelectPoint(cursorRay, ptr.point))
				{
					// The hit's distance along the ray is the ray parameter of the point's
					// projection onto the ray.
					SelectionHitList.AddHit(ref hitListOrNull, new SelectionHit(ptr.eval, ptr.point, ((IHasCurve)cursorRay.Ray).ProjectPoint(ptr.point).Param));
				}
			}
		}

		/// <summary>
		/// Returns null when the box check rejects the ray. Directly picked edges and faces become
		/// hits at once. Straight edges meeting a picked edge point and parallel to the ray, and
		/// faces next to a picked edge whose normal there is perpendicular to the ray, are
		/// collected first. Each of these is added once after the loop, at its nearest distance.
		/// </summary>
		public virtual SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
		{
			bool checkMeshVisibility = this.melmedexMesh != null && !renderer.ShowPeriscope;
			SelectionHitList selectionHitList = null;
			if (cursorRay.QuickReject(this.BoundingBox))
			{
				return selectionHitList;
			}
			// A key mapped to SelectionHit.Empty marks an edge or face that was picked directly,
			// which blocks a later derived hit for it. Any other value is the nearest derived hit
			// seen so far.
			Dictionary<IDesignEdge, SelectionHit> edgeHits = new Dictionary<IDesignEdge, SelectionHit>();
			Dictionary<IDesignFace, SelectionHit> faceHits = new Dictionary<IDesignFace, SelectionHit>();
			try
			{
				foreach (ISelectedGeometry selectedGeometry in ((IBodyWithFacesInternal)this.Form.Body).SelectGeometry(cursorRay.Ray, (ICollection<IFace>)null, cursorRay.HitRadius, false))
				{
					IEvaluation evaluation = null;
					// This ray parameter becomes the DistanceAlong of every hit derived from this
					// picked geometry.
					ICurveEvaluation curveEvaluation = ((IHasCurve)cursorRay.Ray).ProjectPoint(selectedGeometry.Point);
					if (selectedGeometry.Target is IEdge edge)
					{
						evaluation = this.GetSelectionTarget(edge);
						if (evaluation != null)
						{
							IDesignEdge designEdge = evaluation as IDesignEdge;
							if (checkMeshVisibility)
							{
								bool anyFaceVisible = false;
								foreach (IDesignFace face in designEdge.Faces)
								{
									if (this.melmedexMesh.IsFaceVisible(face.ModelerFace))
									{
										anyFaceVisible = true;
										break;
									}
								}
								if (!anyFaceVisible)
								{
									// The edge yields no hit at all, not even its points, when
									// every one of its faces is hidden in the mesh.
									continue;
								}
							}
							edgeHits[designEdge] = SelectionHit.Empty;
							foreach (SelectionHit selectionHit in BodyDisplay.SelectEdgePoints(designEdge, edge, cursorRay, renderer))
							{
								SelectionHitList.AddHit(ref selectionHitList, selectionHit);
								// When LegacyBehavior.IsLegacy(1.175) holds, only the edge point
								// hits are added.
								if (LegacyBehavior.IsLegacy(1.175))
								{
									continue;
								}
								// Hits from SelectEdgePoints always target an IEdgePoint; only end
								// points lead on to the adjacent edges.
								EndPoint endPoint = ((IEdgePoint)selectionHit.Target).Evaluation as EndPoint;
								if (endPoint == null)
								{
									continue;
								}
								// A straight edge at this vertex that runs parallel to the ray
								// projects to the picked point, so it is recorded as a derived hit
								// there.
								foreach (IEdge adjacentEdge in edge.GetEdgesAtVertex(endPoint.IsStart ? EdgeVertex.Start : EdgeVertex.End))
								{
									ILine curve = adjacentEdge.GetCurve<ILine>();
									if (curve != null && curve.Direction.IsParallelTo(((IHasDirection)cursorRay.Ray).Direction))
									{
										IDesignEdge adjacentDesignEdge = designEdge.Parent.Form.GetDesignEdge(adjacentEdge);
										SelectionHit storedHit;
										// Replaces the stored hit only if it is not a direct-pick
										// marker and lies farther along the ray; a stored 8.0
										// against a new 6.0 gives 8.0 − 6.0 = 2, which is
										// positive, so 6.0 is kept.
										if (!edgeHits.TryGetValue(adjacentDesignEdge, out storedHit) || (!storedHit.IsEmpty && Geometry.Accuracy.LengthIsPositive(storedHit.DistanceAlong - curveEvaluation.Param)))
										{
											edgeHits[adjacentDesignEdge] = new SelectionHit(adjacentDesignEdge, selectedGeometry.Point, curveEvaluation.Param);
										}
									}
								}
							}
							foreach (IDesignFace designFace in designEdge.Faces)
							{
								if (!LegacyBehavior.IsLegacy(1.175))
								{
									// A face whose normal at the picked point is perpendicular to
									// the ray is seen edge-on along this edge.
									ISurfaceEvaluation surfaceEvaluation = ((IHasSurface)designFace.ModelerFace).ProjectPointToSurface(selectedGeometry.Point);
									if (surfaceEvaluation != null && surfaceEvaluation.Normal.IsPerpendicularTo(((IHasDirection)cursorRay.Ray).Direction) && (!checkMeshVisibility || this.melmedexMesh.IsFaceVisible(designFace.ModelerFace)))
									{
										SelectionHit storedHit;
										if (!faceHits.TryGetValue(designFace, out storedHit) || (!storedHit.IsEmpty && Geometry.Accuracy.LengthIsPositive(storedHit.DistanceAlong - curveEvaluation.Param)))
										{
											faceHits[designFace] = new SelectionHit(designFace, selectedGeometry.Point, curveEvaluation.Param);
										}
									}
								}
							}
						}
					}
					if (selectedGeometry.Target is IFace hitFace)
					{
						if (checkMeshVisibility && !this.melmedexMesh.IsFaceVisible(hitFace))
						{
							continue;
						}
						evaluation = this.Form.GetDesignFace(hitFace);
						IDesignFace key = evaluation as IDesignFace;
						if (key != null)
						{
							// A directly picked face overrides any derived hit recorded for it
							// earlier.
							faceHits[key] = SelectionHit.Empty;
						}
					}
					// Picked geometry that maps to no design edge or face adds no direct hit.
					if (evaluation != null)
					{
						SelectionHitList.AddHit(ref selectionHitList, new SelectionHit(evaluation, selectedGeometry.Point, curveEvaluation.Param));
					}
				}
				// Derived edge hits are added only for edges that were not picked directly.
				foreach (KeyValuePair<IDesignEdge, SelectionHit> keyValuePair in edgeHits)
				{
					if (!keyValuePair.Value.IsEmpty)
					{
						SelectionHitList.AddHit(ref selectionHitList, keyValuePair.Value);
					}
				}
				foreach (KeyValuePair<IDesignFace, SelectionHit> kvp in faceHits)
				{
					// Derived face hits must also pass CheckFaceHit for a line through the hit
					// point along the ray.
					if (!kvp.Value.IsEmpty && BodyDisplay.CheckFaceHit(kvp.Key, TrimmedCurve.Create(new Line(kvp.Value.ApproximatePoint, ((IHasDirection)cursorRay.Ray).Direction)), ((IHasDirection)cursorRay.Ray).Direction))
					{
						SelectionHitList.AddHit(ref selectionHitList, kvp.Value);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return selectionHitList;
		}

		/// <summary>
		/// Never lets a failure in the body's members escape: implicit bodies print their moniker,
		/// other bodies print their id and a deleted marker, and any exception falls back to the
		/// body's type name.
		/// </summary>
		internal static string SafeToString(IDesignBody body)
		{
			if (body == null)
			{
				return "null";
			}
			try
			{
				if (body.IsImplicit)
				{
					return body.Moniker.ToString();
				}
				return string.Format("{0} {1}", body.Id, body.IsDeleted ? " Deleted" : string.Empty);
			}
			catch (Exception)
			{
				return body.GetType().ToString();
			}
		}

		/// <summary>
		/// Handles nominal edges only. For each selectable edge point it adds the straight edges
		/// that end there parallel to the ray, then the point itself, then the faces seen edge-on
		/// at the picked point. It applies no visibility filter and no nearest-distance merging.
		/// </summary>
		private void PostprocessEdgeSelection(ISelectedGeometry selected, IEdge edge, ICursorRay cursorRay, SelectionHitList hitList, IGraphics renderer)
		{
			if (this.GetSelectionTarget(edge) is INominalEdge nominalEdge)
			{
				foreach (SelectionHit selectionHit in BodyDisplay.SelectEdgePoints(nominalEdge, edge, cursorRay, renderer))
				{
					BodyDisplay.SelectEdgesEndOn((IEdgePoint)selectionHit.Target, cursorRay, hitList);
					hitList.Add(selectionHit);
				}
				BodyDisplay.SelectFacesEdgeOn(nominalEdge, selected.Point, cursorRay, hitList);
			}
		}

		/// <summary>
		/// A lazy iterator, so nothing is evaluated until the caller enumerates it. Only the first
		/// origin curve point is used. The perpendicular flag is true when that point coincides
		/// with the ray's start point, and it is null when LegacyBehavior.IsLegacy(1.175) holds.
		/// </summary>
		internal static IEnumerable<SelectionHit> SelectEdgePoints(IDesignEdge desEdge, IEdge edge, ICursorRay cursorRay, IGraphics renderer)
		{
			using (IEnumerator<ITrimmedCurveEvaluation> enumerator = OriginPoint.GetCurvePoints(edge).GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					ITrimmedCurveEvaluation origin = enumerator.Current;
					bool? perpendicular = new bool?(OblaLio.Geometry.Accuracy.LengthIsZero(((ICurveEvaluation)origin).Point.DistanceTo(cursorRay.Ray.StartPoint())));
					if (LegacyBehavior.IsLegacy(1.175))
					{
						perpendicular = null;
					}
					foreach (IEdgePoint point in CurvePointDrawMethods.Instance.GetSelectablePoints(renderer, desEdge, origin, perpendicular))
					{
						ICurveEvaluation projection = ((IHasCurve)cursorRay.Ray).ProjectPoint(((ICurveEvaluation)point).Point);
						yield return new SelectionHit(point, projection.Point, projection.Param);
					}
				}
			}
			yield break;
		}

		private static void SelectFacesEdgeOn(INominalEdge selectedEdge, Point3D edgeHit, ICursorRay cursorRay, SelectionHitList list)
		{
			// Snaps the pick onto the edge curve first, so the test line runs exactly through the
			// edge.
			edgeHit = ((IHasCurve)selectedEdge.TrimmedCurve).ProjectPoint(edgeHit).Point;
			ITrimmedCurve rayOnFace = TrimmedCurve.Create(new Line(edgeHit, ((IHasDirection)cursorRay.Ray).Direction));
			foreach (INominalFace face in selectedEdge.Faces)
			{
				if (((IHasSurface)face.ModelerFace).ProjectPointToSurface(edgeHit).Normal.IsPerpendicularTo(((IHasDirection)cursorRay.Ray).Direction) && BodyDisplay.CheckFaceHit(face, rayOnFace, ((IHasDirection)cursorRay.Ray).Direction))
				{
					ICurveEvaluation curveEvaluation = ((IHasCurve)cursorRay.Ray).ProjectPoint(edgeHit);
					list.Add(new SelectionHit(face, curveEvaluation.Point, curveEvaluation.Param));
				}
			}
		}

		/// <summary>
		/// Always false when LegacyBehavior.IsLegacy(1.175) holds. Callers have already required
		/// the face normal to be perpendicular to the ray. A plane then passes at once. A cylinder
		/// passes only when its axis is parallel to the ray. Any other surface must contain the
		/// line through the hit point.
		/// </summary>
		private static bool CheckFaceHit(IDesignFace face, ITrimmedCurve rayOnFace, Direction rayDirection)
		{
			if (LegacyBehavior.IsLegacy(1.175))
			{
				return false;
			}
			if (((IHasSurface)face.ModelerFace).GetSurface<IPlane>() != null)
			{
				return true;
			}
			ICylinder surface = ((IHasSurface)face.ModelerFace).GetSurface<ICylinder>();
			if (surface != null)
			{
				return ((IHasDirection)((IHasAxis)surface).Axis).Direction.IsParallelTo(rayDirection);
			}
			return face.ModelerFace.ContainsCurve(rayOnFace, true);
		}

		/// <summary>
		/// Adds each straight edge that meets the selected end point and runs parallel to the ray,
		/// at the end point's own position; non-end points add nothing.
		/// </summary>
		private static void SelectEdgesEndOn(IEdgePoint selectedPoint, ICursorRay cursorRay, SelectionHitList list)
		{
			if (LegacyBehavior.IsLegacy(1.175))
			{
				return;
			}
			EndPoint endPoint;
			if ((endPoint = ((ISegmentPoint)selectedPoint).Evaluation as EndPoint) == null)
			{
				return;
			}
			foreach (IEdge edge in selectedPoint.Parent.ModelerEdge.GetEdgesAtVertex(endPoint.IsStart ? EdgeVertex.Start : EdgeVertex.End))
			{
				ILine curve = edge.GetCurve<ILine>();
				if (curve != null && curve.Direction.IsParallelTo(((IHasDirection)cursorRay.Ray).Direction))
				{
					IDesignEdge designEdge = selectedPoint.Parent.Parent.Form.GetDesignEdge(edge);
					list.Add(new SelectionHit(designEdge, selectedPoint.Point, ((IHasCurve)cursorRay.Ray).ProjectPoint(selectedPoint.Point).Param));
				}
			}
		}

		bool IBodyDisplay.IsInContext
		{
			get
			{
				return this.isInContext;
			}
			set
			{
				this.isInContext = value;
			}
		}

		public int RuntimeID()
		{
			return this.runtimeId;
		}

		public int TessellationQuality
		{
			get
			{
				return this.tessellationQuality;
			}
		}

		public CustomTessQuality CustomTessQuality
		{
			get
			{
				return new CustomTessQuality(this.surfaceTol, this.normalTol, this.maxEdgeLength);
			}
		}

		/// <summary>
		/// Both branches read the multi-threaded faceting user setting each time the property is
		/// read.
		/// </summary>
		public TessellationInfo TessellationInfo
		{
			get
			{
				if (this.tessellationQuality == TessellationInfo.CustomTessellationQuality)
				{
					return new TessellationInfo(this.surfaceTol, this.normalTol, this.aspectRatio, this.maxEdgeLength, UserSettings.Default.MultiThreadedFaceting);
				}
				return new TessellationInfo(this.tessellationQuality, UserSettings.Default.MultiThreadedFaceting);
			}
		}

		internal bool IsModified
		{
			get
			{
				return this.newFaces != EmptyList<IFace>.Default || !(this.oldFaces == EmptyList<ObjectId>.Default);
			}
		}

		public bool IsTransformPending
		{
			get
			{
				return this.isTransformPending;
			}
		}

		public Matrix PendingTransform
		{
			get
			{
				return this.pendingTransform;
			}
		}

		/// <summary>
		/// Stores the matrix and raises the pending flag.
		/// </summary>
		public void SetOverrideTransform(Matrix trans)
		{
			this.pendingTransform = trans;
			this.isTransformPending = true;
		}

		public IDesignBody Body
		{
			get
			{
				return this.body as IDesignBody;
			}
		}

		/// <summary>
		/// A null body is never reported as removed. Otherwise the checks are: forced removal, a
		/// removed document, a deleted body, a body no longer under this display's part, and a body
		/// kind that does not match the display kind.
		/// </summary>
		public bool IsDeletedOrRemoved
		{
			get
			{
				if (this.body != null)
				{
					if (this.forceRemoval)
					{
						return true;
					}
					if (this.body.Context.Document.IsRemoved)
					{
						return true;
					}
					if (this.body.IsDeleted || (this.partDisplay != null && this.body.Parent != this.partDisplay.part))
					{
						return true;
					}
					ISolidBody solidBody = this.SolidBody;
					// True when a stride body is shown by a display that is not a
					// StrideBodyDisplay, or the reverse.
					if (solidBody != null && solidBody is IStrideBody != this is StrideBodyDisplay)
					{
						return true;
					}
				}
				return false;
			}
		}

		public virtual bool IsEmpty
		{
			get
			{
				return this.meshBox.IsEmpty;
			}
		}

		/// <summary>
		/// Calling it again has no effect; the update state is reset to 0 together with the
		/// disposal.
		/// </summary>
		internal virtual void DeleteMelmedexMesh()
		{
			if (this.melmedexMesh != null)
			{
				this.melmedexMesh.Dispose();
				this.melmedexMesh = null;
				this.melmedexMeshUpdateState = 0;
			}
		}

		public void ForceRemovalOnUpdate()
		{
			this.forceRemoval = true;
		}

		public IRenderingPoly[] Poly
		{
			get
			{
				return this.poly;
			}
		}

		/// <summary>
		/// Lazy; poly is read only when enumeration starts, and only entries visible under the
		/// filter are yielded.
		/// </summary>
		public IEnumerable<IRenderingPoly> WalkPoly(Visibility filter)
		{
			for (int i = 0; i < this.poly.Length; i++)
			{
				if (this.poly[i].IsVisible(filter))
				{
					yield return this.poly[i];
				}
			}
			yield break;
		}

		public IRenderingCurve[] Curve
		{
			get
			{
				return this.curve;
			}
		}

		public IEnumerable<IRenderingCurve> WalkCurve(Visibility filter)
		{
			for (int i = 0; i < this.curve.Length; i++)
			{
				if (this.curve[i].IsVisible(filter))
				{
					yield return this.curve[i];
				}
			}
			yield break;
		}

		public Dictionary<int, ObjectId> PerEdgeInfoIncomplete
		{
			get
			{
				return this.perEdgeInfoIncomplete;
			}
		}

		public Dictionary<IFace, IFaceInfo> PerFaceInfo
		{
			get
			{
				return this.perFaceInfo;
			}
		}

		public bool TryGetFaceMeshBox(IFace face, out Box box)
		{
			// Faceting is ensured first so that perFaceInfo holds the face entries; an unknown
			// face gives false and Box.Empty.
			this.EnsureBodyFaceting();
			IFaceInfo faceInfo;
			if (this.perFaceInfo.TryGetValue(face, out faceInfo))
			{
				box = faceInfo.MeshBox;
				return true;
			}
			box = Box.Empty;
			return false;
		}

		public Dictionary<ObjectId, IFaceInfo> PerFaceInfoIncomplete
		{
			get
			{
				return this.perFaceInfoIncomplete;
			}
		}

		internal ICollection<IFaceInfo> FaceInfoValues
		{
			get
			{
				if (this.perFaceInfoIncomplete != null)
				{
					return this.perFaceInfoIncomplete.Values;
				}
				if (this.perFaceInfo != null)
				{
					return this.perFaceInfo.Values;
				}
				return EmptyCollection<IFaceInfo>.Default;
			}
		}

		public bool IsUVReady
		{
			get
			{
				return this.isUVReady;
			}
		}

		/// <summary>
		/// Arc length per unit of surface parameter along u and v, measured on the iso-lines through
		/// the middle of the face's uv box (16 chords each); a direction with no span or no length
		/// keeps a scale of 1.
		/// </summary>
		public static void CalculateUVToArcLengthScales(IFace face, out double uScale, out double vScale)
		{
			const int segments = 16;
			BoxUV box = face.BoxUV;
			ISurface surface = face.Surface;
			// The u scale walks along u at the middle of the v range, and the v scale walks along
			// v at the middle of the u range. For a cylinder of radius 2 whose u is an angle from
			// 0 to π, the 16 chords add up to just under 2π, so uScale comes out just under 2.
			uScale = ArcLengthScale(surface, box.IntervalU, box.IntervalV, true, segments);
			vScale = ArcLengthScale(surface, box.IntervalV, box.IntervalU, false, segments);
		}

		private static double ArcLengthScale(ISurface surface, Interval along, Interval across, bool alongU, int segments)
		{
			double span = along.Span;
			// The negated comparison also returns 1 for a NaN span.
			if (!(span > 0))
				return 1;
			double mid = (across.Low + across.High) / 2;
			double length = 0;
			Point3D previous = surface.Evaluate(alongU ? new ParamUV(along.Low, mid) : new ParamUV(mid, along.Low)).Point;
			for (int i = 1; i <= segments; i++)
			{
				// Each sample is computed from i rather than by adding steps, so the last one
				// lands on the high end of the interval.
				double t = along.Low + span * i / segments;
				Point3D point = surface.Evaluate(alongU ? new ParamUV(t, mid) : new ParamUV(mid, t)).Point;
				length += (point - previous).Magnitude;
				previous = point;
			}
			// A zero length, as on a direction that collapses to a point, falls back to 1 instead
			// of 0.
			return length > 0 ? length / span : 1;
		}
	}
}
