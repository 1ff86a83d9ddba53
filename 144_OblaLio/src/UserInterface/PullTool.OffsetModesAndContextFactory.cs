/*
 * Decides, from the tool's selection cache and pull options, which pull behaviour applies and
 * which hint to show, and supplies the interaction context the pull tool works in. Each
 * PullModeManager check runs through an ordered series of early exits, so earlier tests take
 * precedence over later ones. PullToolContextFactory prefers the selection cache's preselection
 * context. When there is none, it falls back to the tool's base context factory or to the cache's
 * own conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Modeler;
using EndPoint=OblaLio.Geometry.EndPoint;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
	{
		private partial class PullModeManager
		{
			/// <summary>
			/// True when a selected or preselected edge, with no faces, should be pulled as an
			/// edge. Blends, deleted edges and edges without modeler geometry never qualify. The
			/// explicit edge pull modes are tested before the sweep, unusual-fillet and 2D
			/// vertex-fillet exclusions, so they win over them.
			/// </summary>
			private bool IsExtrudeEdge
			{
				get
				{
					while (true)
					{
						var selectedOrPreselectedFaces = SelectionCache.HasSelectedOrPreselectedFaces;
						var noFaces = !selectedOrPreselectedFaces;
						if (noFaces)
						{
							var hasSelectedOrPreselectedEdges = SelectionCache.HasSelectedOrPreselectedEdges;
							var hasEdges = hasSelectedOrPreselectedEdges;
							if (hasEdges)
							{
								INominalEdge nominalEdge = SelectionCache.FirstSelectedEdge;
								var isBlend = IsBlend;
								if (isBlend)
								{
									return false;
								}
								var edgeGone = nominalEdge == null || nominalEdge.IsDeleted;
								if (edgeGone)
								{
									return false;
								}
								IEdge modelerEdge = nominalEdge.ModelerEdge;
								var noModelerEdge = modelerEdge == null;
								if (noModelerEdge)
								{
									return false;
								}
								var pullMode = tool.Options.PullMode;
								var edgePullMode = pullMode == PullMode.ExtrudeEdge || pullMode == PullMode.CopyEdge || pullMode == PullMode.PivotEdge;
								if (edgePullMode)
								{
									return true;
								}
								var sweepOrUnusualFillet = IsSweep || tool.Options.UnusualPullFillet;
								if (sweepOrUnusualFillet)
								{
									return false;
								}
								var vertexFillet2D = tool.PossibleVertexFillet2D();
								if (vertexFillet2D)
								{
									return false;
								}
								var pointOnEdge = false;
								var adjacentFace = ConnectivityHelper.GetAdjacentFace(nominalEdge, 0);
								var otherAdjacentFace = ConnectivityHelper.GetAdjacentFace(nominalEdge, 1);
								// An edge whose two adjacent faces are the same face qualifies
								// without the normal test.
								var sameFaceBothSides = adjacentFace == otherAdjacentFace;
								if (sameFaceBothSides)
								{
									return true;
								}
								// Only the leading run of secondary items that yield a point is
								// scanned, because the first item without a point stops the
								// search. Within that run, only an undeleted EdgePoint lying on
								// the edge counts.
								var enumerator = SelectionCache.SecondarySelection.GetEnumerator();
								while (enumerator.MoveNext())
								{
									var evaluation = enumerator.Current;
									var hasPoint = PlaneFactory.GetPointFromObject(evaluation).HasValue;
									var notAPoint = !hasPoint;
									if (notAPoint)
									{
										break;
									}
									var edgePoint = evaluation as EdgePoint;
									var isEdgePoint = edgePoint != null;
									if (isEdgePoint)
									{
										var pointDeleted = edgePoint.IsDeleted;
										if (!pointDeleted)
										{
											var edgeContainsPoint = modelerEdge.ContainsPoint(edgePoint.Point);
											if (edgeContainsPoint)
											{
												pointOnEdge = true;
												break;
											}
										}
									}
								}
								var hasPointOnEdge = pointOnEdge;
								if (hasPointOnEdge)
								{
									return true;
								}
								var smoothCrossSectionEdge = EdgeHelper.EdgeIsSmooth(modelerEdge) && Fillet3DHelper.IsCrossSectionEdge(nominalEdge);
								if (smoothCrossSectionEdge)
								{
									return false;
								}
								// Compares the two face normals at the edge midpoint, and only
								// parallel normals pointing the same way give true. For example,
								// (0,0,1) and (0,0,1) give a dot product of 1 and true, (0,0,1)
								// and (1,0,0) are not parallel and give false, and (0,0,1) and
								// (0,0,-1) give -1 and false.
								Point3D midPoint = modelerEdge.MidPoint;
								IFace modelerFace = adjacentFace.ModelerFace;
								IFace otherModelerFace = otherAdjacentFace.ModelerFace;
								Direction direction = FaceGeometry.Normal(modelerFace, midPoint);
								Direction otherNormal = FaceGeometry.Normal(otherModelerFace, midPoint);
								var normalsParallel = direction.IsParallelTo(otherNormal);
								if (normalsParallel)
								{
									var normalsOpposite = Vector.Dot(direction, otherNormal) < 0.0;
									if (normalsOpposite)
									{
										return false;
									}
								}
								return normalsParallel;
							}
						}
						return false;
					}
				}
			}

			/// <summary>
			/// Returns whether the selection is offset under the given transform. A transform
			/// without translation and an empty selection give false, and any selected edge rules
			/// offset out. A multi-face solid body, or a face that is a pattern member or has a
			/// composite relationship, forces offset. A coincident planar set, axes or face points
			/// without faces, or one normal shared by all faces then rule it out, and anything left
			/// is offset.
			/// </summary>
			public bool IsOffsetMode(Matrix trans)
			{
				while (true)
				{
					Direction direction = trans.Translation.Direction;
					// A transform that is not the identity yet has no translation direction, such
					// as a pure rotation, is never offset; the identity itself passes this test.
					var noTranslation = direction.IsZero && !trans.IsIdentity;
					if (noTranslation)
					{
						return false;
					}
					ICollection<INominalFace> selectedOrPreselectedFaces = SelectionCache.SelectedOrPreselectedFaces;
					var nothingSelected = SelectionCache.Selection.Count == 0 && selectedOrPreselectedFaces.Count == 0;
					if (nothingSelected)
					{
						return false;
					}
					var hasEdges = tool.SelectionCache.SelectedOrPreselectedEdges.Count > 0;
					if (hasEdges)
					{
						return false;
					}
					var hasBodies = SelectionCache.SelectedBodies.Count > 0;
					if (hasBodies)
					{
						// Only the first selected body is inspected.
						var nominalBody = CollectionHelper.GetFirstMember<INominalBody>(SelectionCache.SelectedBodies);
						var multiFaceSolid = nominalBody.Type == DesignBodyType.Solid && nominalBody.Faces.Count > 1;
						if (multiFaceSolid)
						{
							return true;
						}
					}
					foreach (INominalFace face in selectedOrPreselectedFaces)
					{
						IPatternMember patternMember;
						int memberIndex;
						var isPatternMember = Pattern.TryGetMember(face.GetParent<IPart>(), face, out patternMember, out memberIndex);
						if (isPatternMember)
						{
							return true;
						}
						var relation = CompositeRelationshipHelper.FindFaceRelationship(face);
						var hasRelation = relation != null;
						if (hasRelation)
						{
							return true;
						}
					}
					var canExtrudeSolidAndSurfaces = PullModeManager.CanExtrudeSolidAndSurfaces(selectedOrPreselectedFaces);
					if (canExtrudeSolidAndSurfaces)
					{
						return false;
					}
					var onlyAxes = SelectionCache.SelectedAxes.Count > 0 && !SelectionCache.HasSelectedFaces;
					if (onlyAxes)
					{
						return false;
					}
					var onlyFacePoints = SelectionCache.SelectedFacePoints.Count > 0 && !SelectionCache.HasSelectedFaces;
					if (onlyFacePoints)
					{
						return false;
					}
					Direction commonNormal;
					// Each face's normal is taken from its modeler face after a cast to
					// IDesignFace. For example, a top face with normal (0,0,1) and a side face
					// with (1,0,0) share no normal, so the result is true, while two faces both
					// facing (0,0,1) give false.
					var hasCommonNormal = CollectionHelper.TryGetCommonValue<INominalFace, Direction>(selectedOrPreselectedFaces, (INominalFace nomFace) => FaceGeometry.Normal(((IDesignFace)nomFace).ModelerFace), out commonNormal);
					var allShareNormal = hasCommonNormal;
					if (allShareNormal)
					{
						return false;
					}
					return true;
				}
			}

			/// <summary>
			/// Requires at least two faces, all planar; any non-planar face returns false at once,
			/// and otherwise the answer comes from IsCoincidentPlanarSet.
			/// </summary>
			private static bool CanExtrudeSolidAndSurfaces(ICollection<INominalFace> nomFaces)
			{
				while (true)
				{
					var count = nomFaces.Count;
					var tooFew = count < 2;
					if (tooFew)
					{
						return false;
					}
					var closedBodyFaces = 0;
					var enumerator = nomFaces.GetEnumerator();
					while (enumerator.MoveNext())
					{
						INominalFace face = enumerator.Current;
						IFace modelerFace = face.ModelerFace;
						var notPlanar = modelerFace.SurfaceType != SurfaceType.Plane;
						if (notPlanar)
						{
							return false;
						}
						var body = face.Parent.Form.Body;
						var isClosed = body.IsClosedBody;
						if (isClosed)
						{
							closedBodyFaces++;
						}
					}
					return NominalFaceHelper.IsCoincidentPlanarSet(nomFaces);
				}
			}

			/// <summary>
			/// True when a thin face is selected with MaintainThin on and an offset relationship is
			/// found for it. The master is the master occurrence of the first face. On a solid part
			/// it is replaced by the first selected face that has an offset relationship of its
			/// own, but the part type is always taken from the original master.
			/// </summary>
			public bool IsOffsetThinMode
			{
				get
				{
					while (true)
					{
						var thinFaceMaintained = SelectionCache.IsThinFaceSelected && tool.Options.MaintainThin && SelectionCache.SelectedOrPreselectedFaces.Count > 0;
						if (thinFaceMaintained)
						{
							INominalFace master = Occurrence.GetMaster(CollectionHelper.GetFirstMember<INominalFace>(SelectionCache.SelectedOrPreselectedFaces));
							IOffsetRelationship offsetRelation = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(master, null);
							IPart parent = master.GetParent<IPart>();
							var noRelationOnSolid = offsetRelation == null && parent != null && parent.Type == PartType.Solid;
							if (noRelationOnSolid)
							{
								var enumerator = SelectionCache.SelectedOrPreselectedFaces.GetEnumerator();
								while (enumerator.MoveNext())
								{
									INominalFace face = enumerator.Current;
									offsetRelation = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(face, null);
									var hasRelation = offsetRelation != null;
									if (hasRelation)
									{
										master = face;
										break;
									}
								}
							}
							var noRelation = offsetRelation == null;
							if (noRelation)
							{
								return false;
							}
							var onSolidPart = parent != null && parent.Type == PartType.Solid;
							if (onSolidPart)
							{
								var faceEnumerator = SelectionCache.SelectedOrPreselectedFaces.GetEnumerator();
								while (faceEnumerator.MoveNext())
								{
									INominalFace face = faceEnumerator.Current;
									ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(parent);
									// On a sheet-metal part the offset magnitude must match the
									// thickness within LengthAccuracy. Thickness 2.0 with offset
									// -2.0 gives a difference of 0 and passes, while offset 1.5
									// gives 0.5 and returns false.
									var thicknessDiffers = behavior != null && Math.Abs(behavior.Thickness - Math.Abs(offsetRelation.Offset)) > Accuracy.LengthAccuracy;
									if (thicknessDiffers)
									{
										return false;
									}
								}
							}
							else
							{
								// Outside a solid part, exactly one face may be selected.
								var notSingleFace = SelectionCache.SelectedOrPreselectedFaces.Count != 1;
								if (notSingleFace)
								{
									return false;
								}
							}
							return PullModeManager.CanOffsetFaceIndividually(master, SelectionCache.SelectedOrPreselectedFaces);
						}
						return false;
					}
				}
			}

			/// <summary>
			/// True only for a non-empty selection or preselection in which every item is a curve
			/// point whose evaluation is an EndPoint; an empty selection gives false.
			/// </summary>
			public bool AllIsCurvePoints
			{
				get
				{
					while (true)
					{
						var result = false;
						using (IEnumerator<IEvaluation> enumerator = SelectionCache.SelectionOrPreselection.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								var curvePoint = enumerator.Current as OblaLio.Sketch.ICurvePoint;
								var notCurvePoint = curvePoint == null;
								if (notCurvePoint)
								{
									return false;
								}
								var notEndPoint = !(curvePoint.Evaluation is EndPoint);
								if (notEndPoint)
								{
									return false;
								}
								result = true;
							}
						}
						return result;
					}
				}
			}

			/// <summary>
			/// Fails when any neighbour outside the selection has a form coincident with the face;
			/// selected neighbours are not tested.
			/// </summary>
			private static bool CanOffsetFaceIndividually(INominalFace nomFace, ICollection<INominalFace> selectedNomFaces)
			{
				while (true)
				{
					using (IEnumerator<INominalFace> enumerator = nomFace.AdjacentFaces.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							INominalFace neighbour = enumerator.Current;
							var coincidentNeighbour = !selectedNomFaces.Contains(neighbour) && GeometryComparisonHelper.CoincidentForms(nomFace.ModelerFace, neighbour.ModelerFace);
							if (coincidentNeighbour)
							{
								return false;
							}
						}
					}
					return true;
				}
			}

			/// <summary>
			/// Picks the hint in priority order: first up-to mode (revolve, sweep or body), then
			/// the scale guide, then the pick-target hint for a single secondary point with no
			/// selected body, and otherwise the plain select hint.
			/// </summary>
			public string GetText()
			{
				while (true)
				{
					var isUpTo = this.tool != null && this.tool.PullSelectMode == PullSelectMode.UpTo;
					if (isUpTo)
					{
						var action = this.tool.Action;
						var isRevolve = action == PullAction.Revolve;
						if (isRevolve)
						{
							return HintResources.PullRotateUpToBody;
						}
						var isSweep = action == PullAction.Sweep;
						if (isSweep)
						{
							return HintResources.PullSweepUpTo;
						}
						return HintResources.PullUpToBody;
					}
					var scaleGuide = this.tool != null && this.tool.IsScaleToolGuideChecked;
					if (scaleGuide)
					{
						return HintResources.PullScalePickAnchor;
					}
					var pickTargetOverBody = this.SelectionCache.SecondarySelectedPoints.Count == 1 && this.SelectionCache.SelectedBodies.Count < 1 && this.SelectionCache.PreselectionContext.Preselection != null && this.SelectionCache.PreselectionContext.Preselection is INominalBody;
					if (pickTargetOverBody)
					{
						return HintResources.PullScalePickTarget;
					}
					var pickTarget = this.SelectionCache.SecondarySelectedPoints.Count == 1 && this.SelectionCache.SelectedBodies.Count < 1;
					if (pickTarget)
					{
						return HintResources.PullScalePickTarget;
					}
					return HintResources.PullSelect;
				}
			}
		}

		private class PullToolContextFactory : IContextFactory
		{
			private readonly PullTool tool;

			public PullToolContextFactory(PullTool tool)
			{
				this.tool = tool;
			}

			/// <summary>
			/// Ignores the window, and returns null when the cache has no preselection context.
			/// </summary>
			private IInteractionContext GetPreferredContext(IInteractionWindow window)
			{
				return this.tool.SelectionCache.PreselectionContext;
			}

			public IInteractionContext GetCurrentContext(IInteractionWindow window)
			{
				return this.GetPreferredContext(window) ?? this.tool.GetBaseCurrentContextFactory().GetCurrentContext(window);
			}

			/// <summary>
			/// With a preferred context, the out context is set to it even when conversion yields
			/// null and the method returns false. Without one, a missing tool window fails through
			/// TryGetHelper.Failed. A present window delegates to the selection cache, using the
			/// tool's window rather than the one passed in.
			/// </summary>
			public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
			{
				while (true)
				{
					IInteractionContext preferredContext = this.GetPreferredContext(window);
					var hasPreferred = preferredContext != null;
					if (hasPreferred)
					{
						contextObj = preferredContext.ConvertToContext(windowObj);
						context = preferredContext;
						var converted = contextObj != null;
						return converted;
					}
					var noWindow = this.tool.Window == null;
					if (noWindow)
					{
						return TryGetHelper.Failed<IEvaluation, IInteractionContext>(out contextObj, out context);
					}
					return this.tool.SelectionCache.TryConvertToPreferredContext(tool.Window, windowObj, out contextObj, out context);
				}
			}
		}
	}
}
