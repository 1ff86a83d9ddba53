/*
 * Sorts the current selection or preselection in SelectionCache into the kinds of pull the
 * PullModeManager can offer: sketch, slot, fillet, chamfer, blend, sweep and several sheet-metal
 * cases. Every predicate reads the shared SelectionCache together with tool and session state, and
 * some depend on each other: IsSketch defers to IsBlend and IsSweep, IsFillet defers to IsBlend,
 * and IsBlend rests on Blendable. The slot, edge-blend and sheet-metal checks walk topology
 * (adjacent faces, fins, loops, chains of curves) and surface geometry instead of only counting
 * items. IsEdgeBlendMode can end the query by raising the session's interrupt exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal partial class PullTool
	{
		#region PullModeManager inner class
		private partial class PullModeManager
		{
			/// <summary>
			/// Returns false as soon as any selected or preselected face owns one of the selected
			/// or preselected edges. With no faces selected, the result is true.
			/// </summary>
			private bool AreAllNoEdgeSelected()
			{
				bool result = true;
				foreach (INominalFace nomFace in SelectionCache.SelectedOrPreselectedFaces)
				{
					if (nomFace.Edges.ContainsAny(SelectionCache.SelectedOrPreselectedEdges))
					{
						result = false;
						break;
					}
				}

				return result;
			}

			/// <summary>
			/// Only faces on cylinders, cones, spheres or tori that are not closed are tested. Such
			/// a face fails when its master face has an edge that is neither a circle nor a line.
			/// Planar faces, closed periodic faces, and open ones bounded only by lines and circles
			/// all pass.
			/// </summary>
			private bool AreAllPeriodicClosedOrRegularTrimmed()
			{
				bool result = true;
				foreach (INominalFace nomFace in SelectionCache.SelectedOrPreselectedFaces)
				{
					Modeler.IFace modelerFace = nomFace.ModelerFace;
					if (modelerFace.GetSurface<ICylinder>() is not null || modelerFace.GetSurface<ICone>() is not null || modelerFace.GetSurface<ISphere>() is not null || modelerFace.GetSurface<ITorus>() is not null)
					{
						if (!GeometryHelper.IsClosedFace(modelerFace))
						{
							bool periodic = true;
							foreach (INominalEdge ne in Occurrence.GetMaster(nomFace).Edges)
							{
								if (ne.ModelerEdge.GetCurve<ICircle>() is null && ne.ModelerEdge.GetCurve<ILine>() is null)
								{
									periodic = false;
									break;
								}
							}

							if (!periodic)
							{
								result = false;
								break;
							}
						}
					}
				}

				return result;
			}

			/// <summary>
			/// Passes when the selected faces form one connected group. Otherwise every face must
			/// share the first face's parent body and have a form equivalent to the first face's
			/// geometry. A cylinder with a parallel direction and an equal origin also counts as a
			/// match, so two separate cylindrical faces that differ only in radius still pass.
			/// </summary>
			private bool AreOneChainOrAllSameBodySimilarGeom()
			{
				bool result = true;
				int i = 0;
				INominalBody body = null;
				IGeometry tmpgeometry1 = null;
				ICylinder cylinder = null;
				ICylinder cylinder1 = null;

				ICollection<ICollection<INominalFace>> collection = ConnectivityHelper.GetConnectedFaceGroups(SelectionCache.SelectedOrPreselectedFaces);
				// Comparing the group's size with the selection count makes sure the single group
				// holds every selected face, not just some of them.
				if (collection is not null && collection.TryGetSingleMember(out ICollection<INominalFace> singleMember) && (singleMember.Count == SelectionCache.SelectedOrPreselectedFaces.Count))
				{
					return true;
				}

				foreach (INominalFace nomFace in SelectionCache.SelectedOrPreselectedFaces)
				{
					// The first face becomes the reference: its body, its geometry and, if it is
					// one, its cylinder.
					if (i++ == 0)
					{
						body = nomFace.GetParent<INominalBody>();
						nomFace.TryGetGeometry(out tmpgeometry1);
						cylinder = tmpgeometry1 as ICylinder;

					}
					else
					{
						INominalBody body2 = nomFace.GetParent<INominalBody>();
						if (body2 is null || body is null || !body2.Equals(body))
						{
							result = false;
							break;
						}

						nomFace.TryGetGeometry(out IGeometry tmpgeometry2);
						if (!(tmpgeometry1 is not null && tmpgeometry2 is not null && tmpgeometry1.EquivalentForms(tmpgeometry2)))
						{
							if (!(cylinder is null))
							{
								if (!((cylinder1 = tmpgeometry2 as ICylinder) is null) && (cylinder.Direction.IsParallelTo(cylinder1.Direction) && cylinder.Origin.Equals(cylinder1.Origin)))
									continue;
							}

							result = false;
							break;
						}
					}
				}

				return result;
			}

			/// <summary>
			/// Applies only to sketch curves alone, with no faces or edges in the selection. Blend
			/// and sweep take priority over it.
			/// </summary>
			private bool IsSketch
			{
				get
				{
					if (IsBlend)
						return false;

					if (IsSweep)
						return false;

					int numberOfCurves = SelectionCache.SelectedSketchCurves.Count;
					return ( !SelectionCache.HasSelectedOrPreselectedFaces && !SelectionCache.HasSelectedOrPreselectedEdges && numberOfCurves > 0);
				}
			}

			/// <summary>
			/// Recognises a slot from one or two selected faces and nothing else. Each face must be
			/// a concave, four-edged cylinder, or a cone whose half-angle is zero or ±π. The first
			/// face's two straight edges are then followed in both directions until both walks
			/// reach the same curved face.
			/// </summary>
			private bool IsSlot
			{
				get
				{
					int selectionCount = SelectionCache.SelectionOrPreselection.Count;
					var selectedOrPreselectedFaces = SelectionCache.SelectedOrPreselectedFaces;

					if (selectionCount != selectedOrPreselectedFaces.Count || (selectionCount != 2 && selectionCount != 1))
						return false;

					INominalFace slotSide = null;
					INominalFace slotSideOther = null;

					foreach (INominalFace nomFace in selectedOrPreselectedFaces)
					{
						if (nomFace.Edges.Count != 4)
							return false;

						var cylinder = nomFace.ModelerFace.GetGeometry<ICylinder>();
						var cone = nomFace.ModelerFace.GetGeometry<ICone>();

						if (cylinder is null && cone is null)
							return false;

						if (cone is not null && (!cone.HalfAngle.AngleIsZero() && !(Math.Abs(cone.HalfAngle) - Math.PI).AngleIsZero()))
							return false;

						ILine slotDirection = ((cylinder is not null) ? cylinder.Axis : cone.Axis);
						ILine slotNormal = nomFace.ModelerFace.NormalLine();

						// The vector from the normal's origin to its projection on the axis,
						// dotted with the normal, must be positive. That means the normal points
						// toward the axis, so the face is concave.
						if (!((slotDirection.ProjectPoint(slotNormal.Origin).Point - slotNormal.Origin).Dot(slotNormal.Direction)).LengthIsPositive())
						{
							return false;
						}

						if (slotSide is null)
						{
							slotSide = nomFace;
						}
						else
						{
							slotSideOther = nomFace;
						}

					}

					// The first face is the reference side. Its two line edges are the slot's long
					// sides, and its other two edges must lie on an inner loop of an adjacent face
					// that has more than one loop.
					List<INominalEdge> nomEdgesOnLine = new List<INominalEdge>(slotSide.Edges.Filter((INominalEdge edge) => edge.ModelerEdge.IsGeometry<ILine>()));
					if (nomEdgesOnLine.Count != 2)
					{
						return false;
					}

					List<INominalEdge> nominalEdges = new List<INominalEdge>(slotSide.Edges);
					nominalEdges.RemoveRange(nomEdgesOnLine);

					foreach (INominalEdge nomEdge in nominalEdges)
					{
						INominalFace nomFace = slotSide.GetAdjacentFace(nomEdge);
						if (nomFace is null)
							return false;

						if (nomFace.ModelerFace.Loops.Count == 1)
							return false;

						IFin fin = nomEdge.ModelerEdge.GetFin(nomFace.ModelerFace);
						if (fin is null)
							return false;

						if (fin.Loop.IsOuter)
							return false;
					}

					// Two walkers start on the reference side, one for each line edge. At each
					// step both walkers cross a smooth edge onto a four-edged face that is not the
					// reference side.
					List<INominalFace> walkFaces = new List<INominalFace>();
					walkFaces.Add(slotSide);
					walkFaces.Add(slotSide);

					while (nomEdgesOnLine.Count == 2)
					{
						if (!nomEdgesOnLine[0].ModelerEdge.IsSmooth || !nomEdgesOnLine[1].ModelerEdge.IsSmooth)
							return false;

						// This is taken from walker 0 before it moves. On the first step it
						// describes the curved reference side, so a curved face directly next to
						// it is rejected. Curved faces are accepted only after a planar step.
						bool wasNotPlanar = walkFaces[0].ModelerFace.SurfaceType != SurfaceType.Plane;

						walkFaces[0] = walkFaces[0].GetAdjacentFace(nomEdgesOnLine[0]);
						walkFaces[1] = walkFaces[1].GetAdjacentFace(nomEdgesOnLine[1]);

						if (walkFaces[0].Edges.Count != 4 || walkFaces[1].Edges.Count != 4 || walkFaces.Contains(slotSide))
							return false;

						var type0 = walkFaces[0].ModelerFace.SurfaceType;
						var type1 = walkFaces[1].ModelerFace.SurfaceType;

						if (type0 == SurfaceType.Plane)
						{
							if (type1 != SurfaceType.Plane)
								return false;
						}
						else if (type0 == SurfaceType.Cylinder || type0 == SurfaceType.Cone)
						{
							if (wasNotPlanar)
								return false;

							if (type1 != SurfaceType.Cylinder && type1 != SurfaceType.Cone)
								return false;

							// Both walkers reaching one curved face closes the slot. This counts
							// only if that face is the second selected face, or if just one face
							// was selected.
							if (walkFaces[0] == walkFaces[1])
							{
								if (slotSideOther is null || slotSideOther == walkFaces[0])
								{
									return true;
								}
							}

							// A concave face adds −1 and any other face adds +1. The pair must sum
							// to zero. For example, one concave and one convex face give −1+1=0
							// and pass, while two concave faces give −2 and fail.
							int outInSign = 0;
							foreach (INominalFace walkFace in walkFaces)
							{
								var cylinder = walkFace.ModelerFace.GetGeometry<ICylinder>();
								var cone = walkFace.ModelerFace.GetGeometry<ICone>();

								if (cone is not null && (!cone.HalfAngle.AngleIsZero() && !(Math.Abs(cone.HalfAngle) - Math.PI).AngleIsZero()))
									return false;

								ILine axis = ((cylinder is not null) ? cylinder.Axis : cone.Axis);
								ILine normal = walkFace.ModelerFace.NormalLine();

								var cross = (axis.ProjectPoint(normal.Origin).Point - normal.Origin).Dot(normal.Direction);
								outInSign += (!cross.LengthIsPositive()) ? 1 : -1;
							}

							if (outInSign != 0)
								return false;
						}
						else
						{
							return false;
						}

						if (walkFaces[0] == walkFaces[1])
							return false;

						// Each walker's next edge is the edge of its face that is neither the
						// current edge nor touches it at a vertex. On a four-edged face this is
						// the opposite side.
						for (int ix = 0; ix < 2; ++ix)
						{
							INominalEdge edge = nomEdgesOnLine[ix];
							nomEdgesOnLine[ix] = null;
							foreach (INominalEdge walkedge in walkFaces[ix].Edges)
							{
								if (walkedge != edge &&
									!walkedge.ModelerEdge.Start.Edges.Contains(edge.ModelerEdge) &&
									!walkedge.ModelerEdge.End.Edges.Contains(edge.ModelerEdge))
								{
									nomEdgesOnLine[ix] = walkedge;
									break;
								}
							}
						}

						if (nomEdgesOnLine[0] is null || nomEdgesOnLine[1] is null ||
							nomEdgesOnLine[0] == nomEdgesOnLine[1])
							return false;
					}

					return false;
				}
			}

			/// <summary>
			/// Decides whether the selection should be pulled as a fillet. Constant or variable
			/// fillet faces, a round sketch curve, or a possible 2D vertex fillet qualify directly.
			/// Edges qualify unless they are extrude edges, sheet-metal bends, or smooth edges that
			/// are not cross sections.
			/// </summary>
			private bool IsFillet
			{
				get
				{
					int selectionCount = SelectionCache.SelectionOrPreselection.Count;
					var selectedFilletFaces = SelectionCache.SelectedFilletFaces;

					int filletFaceCount = selectedFilletFaces.Count;

					if (IsBlend)
						return false;

					// All selected items must be fillet faces whose default radius is nonzero.
					bool isConstantfillet = filletFaceCount == selectionCount && EdgeTreatmentHelper.GetDefaultRadius(tool.Session, SelectionCache.SelectionOrPreselection) != 0.0;

					// A single variable fillet face counts here even when no default radius was
					// found.
					if (!isConstantfillet && (filletFaceCount == 1 && filletFaceCount == selectionCount && Fillet3DHelper.IsVariableFilletFace(selectedFilletFaces.GetFirstMember())))
					{
						isConstantfillet = true;
					}

					// A lone sketch curve that belongs to the window's round curves returns true
					// at once, before the edge and sheet-metal checks.
					if (!isConstantfillet && tool.Window.InternalRound.RoundSketchCurves.Count > 0 && SelectionCache.SelectionOrPreselection.Count == 1)
					{
						var _curves = SelectionCache.SelectionOrPreselection.GetFirstMember() as ISketchCurve;
						if (!(_curves is null) && tool.Window.InternalRound.RoundSketchCurves.Contains(_curves))
						{
							isConstantfillet = true;
							return isConstantfillet;
						}
					}

					if (!isConstantfillet && tool.PossibleVertexFillet2D())
					{
						return true;
					}

					if ( SelectionCache.SelectedOrPreselectedEdges.Count > 0 && IsExtrudeEdge)
					{
						return false;
					}

					if (SelectionCache.HasSelectedOrPreselectedEdges)
					{
						bool edgesAreSmooth = true;
						bool allCrossSection = true;

						// Deleted edges are ignored. Edges with fewer than two faces are counted
						// but not judged. A non-smooth edge ends the loop, and a smooth
						// cross-section edge also clears edgesAreSmooth.
						foreach (INominalEdge edge in SelectionCache.SelectedOrPreselectedEdges)
						{
							if (edge.IsDeleted)
								continue;

							// Although named for cross sections, this flag stays true only when
							// every selected edge is deleted.
							allCrossSection = false;

							if (edge.Faces.Count < 2)
								continue;

							if (EdgeHelper.EdgeIsSmooth(edge.ModelerEdge))
							{
								if (Fillet3DHelper.IsCrossSectionEdge(edge))
								{
									edgesAreSmooth = false;
								}
							}
							else
							{
								edgesAreSmooth = false;
								break;
							}
						}

						// Live edges that are all smooth and not cross sections are refused as
						// fillet edges.
						if (!allCrossSection && edgesAreSmooth)
						{
							return false;
						}
					}

					if (IsSheetMetalBend())
					{
						return false;
					}

					return (!SelectionCache.HasSelectedOrPreselectedFaces && SelectionCache.HasSelectedOrPreselectedEdges) || isConstantfillet;
				}
			}

			private bool IsChamfer
			{
				get
				{
					int selectionCount = SelectionCache.SelectionOrPreselection.Count;
					var selectedChamferFaces = SelectionCache.SelectedChamferFaces;
					// Chamfer faces that report themselves invalid are dropped. With two items
					// selected, for example, two chamfer faces of which one is invalid give 1 ≠ 2,
					// and the check fails.
					int chamferFaceCount = selectedChamferFaces.Filter(nomFace => !nomFace.IsInvalidChamferFace()).Count();
					return chamferFaceCount > 0 && chamferFaceCount == selectionCount;
				}
			}

			/// <summary>
			/// Unlike IsBlend, this ignores the BlendFaces option and the legacy check.
			/// </summary>
			internal bool Blendable => IsFaceBlendMode || IsEdgeBlendMode || tool.IsPointBlendMode() || tool.IsTangentSurfacingMode();

			private bool IsBlend
			{
				get
				{
					// Under the 1.292 legacy behaviour, blending is never chosen.
					if (LegacyBehavior.IsCurrent(1.292))
						return false;

					// When the BlendFaces option is unset, it is treated as false.
					if(!tool.Options.BlendFaces.GetValueOrDefault())
						return false;

					return Blendable;
				}
			}

			private bool IsFaceBlendMode
			{
				get
				{
					return SelectionCache.SelectedOrPreselectedFaces.Count >= 2;
				}
			}

			/// <summary>
			/// Needs at least two trimmed curves grouped into chains. If they cannot be grouped,
			/// the session's interrupt exception is raised.
			/// </summary>
			private bool IsEdgeBlendMode
			{
				get
				{
					if (SelectionCache.SelectedTrimmedCurves.Count < 2)
					{
						return false;
					}
					if (!EdgeHelper.TryAssortByChains(SelectionCache.SelectedTrimmedCurves, out IList<IList<ITrimmedCurve>> connectChains, out IList<Pair<Point3D, Point3D>> directions))
					{
						_session.ModelerThrowInterruptException();
					}
					// Two curves in one chain always form an edge blend.
					if (SelectionCache.SelectedTrimmedCurves.Count == 2 && connectChains.Count == 1)
					{
						return true;
					}
					if (connectChains is null)
					{
						return false;
					}
					// With several chains, no point may end more than two curves. For example,
					// three chains whose curves all start at one point give a count of 3 and fail.
					if (connectChains.Count > 1)
					{
						IList<Point3D> endPoints = new List<Point3D>();
						IList<Point3D> uniquePoints = new List<Point3D>();
						foreach (IList<ITrimmedCurve> chain in connectChains)
						{
							foreach (ITrimmedCurve curve in chain)
							{
								// The session's interrupt flag is checked inside the loop, so long
								// curve lists can be abandoned partway through.
								if (_session.Interrupted)
								{
									_session.ModelerThrowInterruptException();
								}
								endPoints.Add(curve.StartPoint);
								endPoints.Add(curve.EndPoint);
								uniquePoints.AddUnique(curve.StartPoint);
								uniquePoints.AddUnique(curve.EndPoint);
							}
						}

						foreach (Point3D point in uniquePoints)
						{
							int count = 0;
							while (endPoints.Remove(point))
							{
								count++;
							}

							if (count > 2)
							{
								return false;
							}
						}

						return true;
					}

					// A single chain of three or more curves must split by tangency into exactly
					// two pieces.
					if (!EdgeHelper.TrySplitChainByTangency(EdgeHelper.GetEdgesWithPrec(connectChains[0]), directions[0], out IList<IList<ITrimmedCurve>> connectChains2, out _))
					{
						return false;
					}

					if (connectChains2.Count == 2)
					{
						return true;
					}

					return false;
				}
			}

			/// <summary>
			/// Needs sketch curves or edges and a tool that is not already in sheet-metal mode. The
			/// final answer depends on the sketch curves alone, so a selection of edges only is
			/// judged with an empty curve set.
			/// </summary>
			private bool IsSheetMetalBendAxis
			{
				get
				{
					if (SelectionCache.SelectedSketchCurves.Count == 0 && SelectionCache.SelectedOrPreselectedEdges.Count == 0)
						return false;

					if (tool.smtPersonality is not null && tool.smtPersonality.IsSheetMetal)
						return false;

					return CanSketchCurvesBeUsedForSheetMetalBend(this.SelectionCache.SelectedSketchCurves);
				}
			}

			/// <summary>
			/// Only the first selected edge is examined. A selected junction settles the case.
			/// Otherwise the edge needs an offset face and at least one adjacent sheet face.
			/// </summary>
			private bool IsSheetMetalEdge
			{
				get
				{
					if (!SelectionCache.HasSelectedOrPreselectedEdges)
						return false;

					if (SelectionCache.SheetMetalBehavior is null)
						return false;

					INominalEdge nomEdge = SelectionCache.FirstSelectedEdge;
					if (nomEdge is null || nomEdge.IsDeleted)
						return false;

					if (SelectionCache.SelectedSheetMetalJunctions.Count > 0)
						return true;

					if (!SheetMetalCommandHelper.TryGetOffsetNomFace(nomEdge, out INominalFace _))
						return false;

					bool hasSheetFace = false;
					foreach (INominalFace nomFace in nomEdge.Faces)
					{
						if (SheetMetalHelper.IsSheetFace(nomFace))
						{
							hasSheetFace = true;
						}
						else
						{
							// A non-sheet neighbour that is a panel face of a bend relief rejects
							// the edge, even if a sheet face was already found.
							foreach (ISheetMetalBendRelief bendRelief in SheetMetalBendRelief.GetBendReliefs(nomFace))
							{
								if (bendRelief is not null)
								{
									ICollection<INominalFace> reliefFaces = bendRelief.GetFaces(
										SheetMetalBendReliefFaceType.Panel);
									if (reliefFaces is not null && reliefFaces.Contains(nomFace))
										return false;
								}
							}
						}
					}

					return hasSheetFace;
				}
			}

			/// <summary>
			/// True only in an unfolded part, and only when every selected edge is a corner edge.
			/// </summary>
			private bool IsUnfoldedSheetMetalCornerEdge
			{
				get
				{
					if (!SelectionCache.HasSelectedOrPreselectedEdges)
						return false;

					if (SelectionCache.SheetMetalUnfoldInfo is null)
						return false;

					foreach (INominalEdge nomEdge in SelectionCache.SelectedOrPreselectedEdges)
					{
						if (!IsCornerEdge(nomEdge))
							return false;
					}

					return true;
				}
			}

			/// <summary>
			/// Maps an unfolded edge back to its folded edges. It is a corner edge when it has
			/// folded counterparts and none of them yields an offset face.
			/// </summary>
			public static bool IsCornerEdge(INominalEdge nomEdge)
			{
				if (nomEdge is null || nomEdge.IsDeleted)
					return false;

				ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(nomEdge.GetParentOrSelf<IPart>());
				if (unfoldInfo is null)
					return false;

				ICollection<INominalEdge> foldedEdges = unfoldInfo.GetFoldedNominalEdges(nomEdge);
				if (foldedEdges.Count == 0)
					return false;

				foreach (INominalEdge foldedEdge in foldedEdges)
				{
					if (SheetMetalCommandHelper.TryGetOffsetNomFace(foldedEdge, out _))
						return false;
				}

				return true;
			}

			private bool IsSheetMetalHole
			{
				get
				{
					if (!SelectionCache.HasSelectedOrPreselectedFaces)
						return false;

					if (SelectionCache.SheetMetalBehavior is null && SelectionCache.SheetMetalUnfoldInfo is null)
						return false;

					return SheetMetalHelper.IsSheetMetalHole(SelectionCache.SelectedOrPreselectedFaces);
				}
			}

			/// <summary>
			/// Sheet-metal context is required, and every selected face must be cylindrical.
			/// </summary>
			private bool IsSheetMetalRound
			{
				get
				{
					if (!SelectionCache.HasSelectedOrPreselectedFaces)
						return false;

					if (SelectionCache.SheetMetalBehavior is null && SelectionCache.SheetMetalUnfoldInfo is null)
						return false;

					foreach (INominalFace nomFace in SelectionCache.SelectedOrPreselectedFaces)
					{
						if (nomFace.ModelerFace.SurfaceType != SurfaceType.Cylinder)
							return false;
					}

					return true;
				}
			}
			/// <summary>
			/// Counts live segments in the secondary selection. Any segment that is neither a line
			/// nor a circle makes it a sweep straight away, and so does a second line or circle. A
			/// single line gives false, while a line followed by an arc gives true.
			/// </summary>
			public bool IsSweep
			{
				get
				{
					int openCurveCount = 0;
					foreach (IEvaluation curve in SelectionCache.SecondarySelection)
					{
						ISegment nomSegment = curve as ISegment;
						if (nomSegment is not null && !nomSegment.IsDeleted && nomSegment.TryGetTrimmedCurve(out ITrimmedCurve trimCurve))
						{
							if (trimCurve.GetCurve<ILine>() is null && trimCurve.GetCurve<ICircle>() is null)
								return true;

							openCurveCount++;
							if (openCurveCount > 1)
								return true;
						}
					}

					return false;
				}
			}
			/// <summary>
			/// This is weaker than IsSweep: one live segment with a trimmed curve is enough, so a
			/// single line can be swept but is not yet treated as a sweep.
			/// </summary>
			public bool CanSweep
			{
				get
				{
					foreach (IEvaluation curve in SelectionCache.SecondarySelection)
					{
						ISegment nomSegment = curve as ISegment;
						if (nomSegment is not null && !nomSegment.IsDeleted && nomSegment.TryGetTrimmedCurve(out ITrimmedCurve _))
						{
							return true;
						}
					}

					return false;
				}
			}
		}

		#endregion
	}

}
