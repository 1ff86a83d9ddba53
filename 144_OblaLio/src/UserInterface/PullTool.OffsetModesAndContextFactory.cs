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
			/// True only when edges but no faces are selected or preselected; blend mode, a missing
			/// or deleted first edge, or an edge without a modeler edge all give false.
			/// </summary>
			private bool IsExtrudeEdge
			{
				get
				{
					while (true)
					{
						var selectedOrPreselectedFaces = SelectionCache.HasSelectedOrPreselectedFaces;
						var flag = !selectedOrPreselectedFaces;
						if (flag)
						{
							var hasSelectedOrPreselectedEdges = SelectionCache.HasSelectedOrPreselectedEdges;
							var flag2 = hasSelectedOrPreselectedEdges;
							if (flag2)
							{
								INominalEdge nominalEdge = SelectionCache.FirstSelectedEdge;
								var flag3 = IsBlend;
								if (flag3)
								{
									var result = false;
									return result;
								}
								var flag4 = nominalEdge == null || nominalEdge.IsDeleted;
								if (flag4)
								{
									var result = false;
									return result;
								}
								IEdge modelerEdge = nominalEdge.ModelerEdge;
								var flag5 = modelerEdge == null;
								if (flag5)
								{
									var result = false;
									return result;
								}
								var pullMode = tool.Options.PullMode;
								// An explicit edge pull mode decides at once, before any geometry
								// test below is run.
								var flag6 = pullMode == PullMode.ExtrudeEdge || pullMode == PullMode.CopyEdge || pullMode == PullMode.PivotEdge;
								bool result2;
								if (flag6)
								{
									result2 = true;
									return result2;
								}
								var flag7 = IsSweep || tool.Options.UnusualPullFillet;
								if (flag7)
								{
									result2 = false;
									return result2;
								}
								// A possible 2D vertex fillet takes precedence over extruding the
								// edge.
								var flag8 = tool.PossibleVertexFillet2D();
								if (flag8)
								{
									result2 = false;
									return result2;
								}
								var flag9 = false;
								var adjacentFace = ConnectivityHelper.GetAdjacentFace(nominalEdge, 0);
								var adjacentFace2 = ConnectivityHelper.GetAdjacentFace(nominalEdge, 1);
								// The same face on both sides of the edge (for example a seam or a
								// laminar edge) counts as an extrudable edge.
								var flag10 = adjacentFace == adjacentFace2;
								if (flag10)
								{
									result2 = true;
									return result2;
								}
								// Scanning stops at the first secondary object that yields no
								// point, so later edge points are not considered.
								var enumerator = SelectionCache.SecondarySelection.GetEnumerator();
								while (enumerator.MoveNext())
								{
									var evaluation = enumerator.Current;
									var hasPoint = PlaneFactory.GetPointFromObject(evaluation).HasValue;
									var flag11 = !hasPoint;
									if (flag11)
									{
										break;
									}
									var edgePoint = evaluation as EdgePoint;
									var flag12 = edgePoint != null;
									if (flag12)
									{
										var flag13 = edgePoint.IsDeleted;
										if (!flag13)
										{
											// A selected edge point lying on this edge is enough
											// to treat the pull as an edge extrude.
											var flag14 = modelerEdge.ContainsPoint(edgePoint.Point);
											if (flag14)
											{
												flag9 = true;
												break;
											}
										}
									}
								}
								var flag15 = flag9;
								if (flag15)
								{
									result2 = true;
									return result2;
								}
								// Smooth cross-section edges of a 3D fillet are left to the fillet
								// behaviour instead.
								var flag16 = EdgeHelper.EdgeIsSmooth(modelerEdge) && Fillet3DHelper.IsCrossSectionEdge(nominalEdge);
								if (flag16)
								{
									result2 = false;
									return result2;
								}
								Point3D midPoint = modelerEdge.MidPoint;
								IFace modelerFace = adjacentFace.ModelerFace;
								IFace modelerFace2 = adjacentFace2.ModelerFace;
								// The normals are compared at the edge midpoint, so curved faces
								// are judged only there.
								Direction direction = FaceGeometry.Normal(modelerFace, midPoint);
								Direction direction2 = FaceGeometry.Normal(modelerFace2, midPoint);
								var flag17 = direction.IsParallelTo(direction2);
								if (flag17)
								{
									// Parallel but opposite normals mean the faces fold back on
									// each other, which is not extrudable; only same-direction
									// normals (a flat, tangent pair) return true.
									var flag18 = Vector.Dot(direction, direction2) < 0.0;
									if (flag18)
									{
										result2 = false;
										return result2;
									}
								}
								result2 = flag17;
								return result2;
							}
						}
						var result3 = false;
						return result3;
					}
				}
			}

			/// <summary>
			/// The order of the checks matters: a pure rotation, edges, or flat coplanar sets rule
			/// offset out before the pattern and relationship checks can rule it in.
			/// </summary>
			public bool IsOffsetMode(Matrix trans)
			{
				while (true)
				{
					Direction direction = trans.Translation.Direction;
					// A non-identity transform with no translation is a rotation or scale, never
					// an offset.
					var flag = direction.IsZero && !trans.IsIdentity;
					if (flag)
					{
						var result = false;
						return result;
					}
					ICollection<INominalFace> selectedOrPreselectedFaces = SelectionCache.SelectedOrPreselectedFaces;
					var flag2 = SelectionCache.Selection.Count == 0 && selectedOrPreselectedFaces.Count == 0;
					if (flag2)
					{
						var result2 = false;
						return result2;
					}
					var flag3 = tool.SelectionCache.SelectedOrPreselectedEdges.Count > 0;
					if (flag3)
					{
						var result3 = false;
						return result3;
					}
					var flag4 = SelectionCache.SelectedBodies.Count > 0;
					if (flag4)
					{
						var nominalBody = CollectionHelper.GetFirstMember<INominalBody>(SelectionCache.SelectedBodies);
						// A whole solid with more than one face is offset as a body.
						var flag5 = nominalBody.Type == DesignBodyType.Solid && nominalBody.Faces.Count > 1;
						if (flag5)
						{
							var result4 = true;
							return result4;
						}
					}
					foreach (INominalFace current in selectedOrPreselectedFaces)
					{
						IPatternMember patternMember;
						int memberIndex;
						// Faces belonging to a pattern member or to a composite relationship are
						// always offset so that the related faces follow.
						var flag6 = Pattern.TryGetMember(current.GetParent<IPart>(), current, out patternMember, out memberIndex);
						if (flag6)
						{
							var result5 = true;
							return result5;
						}
						var relation = CompositeRelationshipHelper.FindFaceRelationship(current);
						var flag7 = relation != null;
						if (flag7)
						{
							var result6 = true;
							return result6;
						}
					}
					var flag8 = PullModeManager.CanExtrudeSolidAndSurfaces(selectedOrPreselectedFaces);
					if (flag8)
					{
						var result7 = false;
						return result7;
					}
					var flag9 = SelectionCache.SelectedAxes.Count > 0 && !SelectionCache.HasSelectedFaces;
					if (flag9)
					{
						var result8 = false;
						return result8;
					}
					var flag10 = SelectionCache.SelectedFacePoints.Count > 0 && !SelectionCache.HasSelectedFaces;
					if (flag10)
					{
						var result9 = false;
						return result9;
					}
					Direction direction2;
					// When all faces share one normal the pull is a plain translation rather than
					// an offset; an empty face set also reaches this check.
					var dir = CollectionHelper.TryGetCommonValue<INominalFace, Direction>(selectedOrPreselectedFaces, (INominalFace nomFace) => FaceGeometry.Normal(((IDesignFace)nomFace).ModelerFace), out direction2);
					var flag11 = dir;
					if (flag11)
					{
						var result10 = false;
						return result10;
					}
					var result11 = true;
					return result11;
				}
			}

			/// <summary>
			/// Needs at least two faces, all planar; any non-planar face returns false immediately.
			/// The closed-body count is gathered but does not affect the result, which rests on the
			/// faces forming a coincident planar set.
			/// </summary>
			private static bool CanExtrudeSolidAndSurfaces(ICollection<INominalFace> nomFaces)
			{
				while (true)
				{
					var count = nomFaces.Count;
					var flag = count < 2;
					if (flag)
					{
						var result = false;
						return result;
					}
					var num = 0;
					var enumerator = nomFaces.GetEnumerator();
					while (enumerator.MoveNext())
					{
						INominalFace current = enumerator.Current;
						IFace modelerFace = current.ModelerFace;
						var flag2 = modelerFace.SurfaceType != SurfaceType.Plane;
						if (flag2)
						{
							return false;
						}
						var body = current.Parent.Form.Body;
						var flag3 = body.IsClosedBody;
						if (flag3)
						{
							num++;
						}
					}
					var result2 = NominalFaceHelper.IsCoincidentPlanarSet(nomFaces);
					return result2;
				}
			}

			/// <summary>
			/// Thin-wall offset applies only when a thin face is selected, MaintainThin is on, and
			/// an offset relationship can be found for the first face or, on solids, for any
			/// selected face.
			/// </summary>
			public bool IsOffsetThinMode
			{
				get
				{
					while (true)
					{
						var flag = SelectionCache.IsThinFaceSelected && tool.Options.MaintainThin && SelectionCache.SelectedOrPreselectedFaces.Count > 0;
						if (flag)
						{
							// The relationship is looked up on the master so that occurrences
							// resolve to the same definition.
							INominalFace master = Occurrence.GetMaster(CollectionHelper.GetFirstMember<INominalFace>(SelectionCache.SelectedOrPreselectedFaces));
							IOffsetRelationship offsetRelation = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(master, null);
							IPart parent = master.GetParent<IPart>();
							var flag2 = offsetRelation == null && parent != null && parent.Type == PartType.Solid;
							if (flag2)
							{
								var enumerator = SelectionCache.SelectedOrPreselectedFaces.GetEnumerator();
								while (enumerator.MoveNext())
								{
									INominalFace current = enumerator.Current;
									offsetRelation = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(current, null);
									var flag3 = offsetRelation != null;
									if (flag3)
									{
										master = current;
										break;
									}
								}
							}
							var flag4 = offsetRelation == null;
							if (flag4)
							{
								var result = false;
								return result;
							}
							var flag5 = parent != null && parent.Type == PartType.Solid;
							if (flag5)
							{
								var enumerator2 = SelectionCache.SelectedOrPreselectedFaces.GetEnumerator();
								while (enumerator2.MoveNext())
								{
									INominalFace current2 = enumerator2.Current;
									ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(parent);
									// On sheet metal the offset must equal the sheet thickness
									// within LengthAccuracy; for example, a thickness of 2 with an
									// offset of -2 passes.
									var flag6 = behavior != null && Math.Abs(behavior.Thickness - Math.Abs(offsetRelation.Offset)) > Accuracy.LengthAccuracy;
									if (flag6)
									{
										var result2 = false;
										return result2;
									}
								}
							}
							else
							{
								// Outside solids, thin mode is allowed for a single face only.
								var flag7 = SelectionCache.SelectedOrPreselectedFaces.Count != 1;
								if (flag7)
								{
									var result3 = false;
									return result3;
								}
							}
							bool result4 = PullModeManager.CanOffsetFaceIndividually(master, SelectionCache.SelectedOrPreselectedFaces);
							return result4;
						}
						var result5 = false;
						return result5;
					}
				}
			}

			/// <summary>
			/// True only when the selection is non-empty and every item is a curve point on an end
			/// point; an empty selection gives false.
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
								var flag = curvePoint == null;
								if (flag)
								{
									var result2 = false;
									return result2;
								}
								var flag2 = !(curvePoint.Evaluation is EndPoint);
								if (flag2)
								{
									var result3 = false;
									return result3;
								}
								result = true;
							}
						}
						return result;
					}
				}
			}

			/// <summary>
			/// False when an unselected neighbouring face shares the same form, since offsetting
			/// one without the other would split coincident geometry.
			/// </summary>
			private static bool CanOffsetFaceIndividually(INominalFace nomFace, ICollection<INominalFace> selectedNomFaces)
			{
				while (true)
				{
					using (IEnumerator<INominalFace> enumerator = nomFace.AdjacentFaces.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							INominalFace current = enumerator.Current;
							var flag = !selectedNomFaces.Contains(current) && GeometryComparisonHelper.CoincidentForms(nomFace.ModelerFace, current.ModelerFace);
							if (flag)
							{
								var result = false;
								return result;
							}
						}
					}
					var result2 = true;
					return result2;
				}
			}

			/// <summary>
			/// Up-to mode takes precedence over the scale hints; with one secondary point and no
			/// body both branches below give the same target hint.
			/// </summary>
			public string GetText()
			{
				while (true)
				{
					var flag = this.tool != null && this.tool.PullSelectMode == PullSelectMode.UpTo;
					if (flag)
					{
						var action = this.tool.Action;
						var flag2 = action == PullAction.Revolve;
						string result2;
						if (flag2)
						{
							result2 = HintResources.PullRotateUpToBody;
							return result2;
						}
						var flag3 = action == PullAction.Sweep;
						if (flag3)
						{
							result2 = HintResources.PullSweepUpTo;
							return result2;
						}
						result2 = HintResources.PullUpToBody;
						return result2;
					}
					var flag4 = this.tool != null && this.tool.IsScaleToolGuideChecked;
					if (flag4)
					{
						var result3 = HintResources.PullScalePickAnchor;
						return result3;
					}
					var flag5 = this.SelectionCache.SecondarySelectedPoints.Count == 1 && this.SelectionCache.SelectedBodies.Count < 1 && this.SelectionCache.PreselectionContext.Preselection != null && this.SelectionCache.PreselectionContext.Preselection is INominalBody;
					string result4;
					if (flag5)
					{
						result4 = HintResources.PullScalePickTarget;
						return result4;
					}
					var flag6 = this.SelectionCache.SecondarySelectedPoints.Count == 1 && this.SelectionCache.SelectedBodies.Count < 1;
					if (flag6)
					{
						result4 = HintResources.PullScalePickTarget;
						return result4;
					}
					result4 = HintResources.PullSelect;
					return result4;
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
			/// Preselection context wins while something is preselected, otherwise this returns
			/// null and the base factory is used.
			/// </summary>
			private IInteractionContext GetPreferredContext(IInteractionWindow window)
			{
				return this.tool.SelectionCache.PreselectionContext;
			}

			public IInteractionContext GetCurrentContext(IInteractionWindow window)
			{
				return this.GetPreferredContext(window) ?? this.tool.GetBaseCurrentContextFactory().GetCurrentContext(window);
			}

			public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
			{
				while (true)
				{
					IInteractionContext preferredContext = this.GetPreferredContext(window);
					var flag = preferredContext != null;
					bool result;
					if (flag)
					{
						contextObj = preferredContext.ConvertToContext(windowObj);
						context = preferredContext;
						var flag2 = contextObj != null;
						result = flag2;
						return result;
					}
					// Without a window there is nothing to convert against, so both outputs are
					// set to their failed values.
					var flag3 = this.tool.Window == null;
					if (flag3)
					{
						result = TryGetHelper.Failed<IEvaluation, IInteractionContext>(out contextObj, out context);
						return result;
					}
					result = this.tool.SelectionCache.TryConvertToPreferredContext(tool.Window, windowObj, out contextObj, out context);
					return result;
				}
			}
		}
	}
}
