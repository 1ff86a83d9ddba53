/*
 * Finds and builds sheet metal forms on folded sheet metal bodies. It finds the sheet faces that
 * carry a set of form faces, tests whether a form passes through the sheet, extracts its outline,
 * and creates form objects. It also checks edge chains and faces before a form is made, runs
 * booleans and tapers on nominal bodies, and derives placement frames. GetSupportingFaces is the
 * shared step: GetSubstrateFace and IsCutout both call it, and GetOutline calls GetSubstrateFace
 * when no face is given. CreateFlangeForm splits end faces with SplitFlangeFormSideFace before it
 * stores its parameters. The class is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;

namespace OblaLio.SheetMetal;

public static class SheetMetalFormHelper
{
	/// <summary>
	/// Returns the sheet faces the form sits on. Neighbours are faces that touch a form face but
	/// are not in the set. For each neighbour it looks for the face one sheet thickness away.
	/// Example: a through hole touching top and bottom gives neighbours {top, bottom}; the face
	/// opposite top is bottom, so [top, bottom] is returned. A blind emboss touching only top gives
	/// {top} with one opposite, so [top] is returned. Any other pattern gives an empty array.
	/// nomFaces must not be empty, because First() is called on it.
	/// </summary>
	private static INominalFace[] GetSupportingFaces(ICollection<INominalFace> nomFaces)
	{
		// Putting the input in a set makes the membership tests below cheap and merges duplicate
		// faces.
		Set<INominalFace> faceSet = new Set<INominalFace>(nomFaces);
		Set<INominalFace> neighbours = new Set<INominalFace>();
		foreach (INominalFace item in faceSet)
		{
			foreach (INominalFace adjacentFace in item.AdjacentFaces)
			{
				if (!faceSet.Contains(adjacentFace))
				{
					neighbours.Add(adjacentFace);
				}
			}
		}
		// The thickness comes from the behaviour of the first form face and is used for every
		// neighbour.
		double thickness = SheetMetalBehavior.GetBehavior(nomFaces.First()).Thickness;
		List<INominalFace> oppositeFaces = new List<INominalFace>(neighbours.Count);
		foreach (INominalFace neighbour in neighbours)
		{
			INominalFace oppositeFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(neighbour, thickness);
			if (oppositeFace == null)
			{
				continue;
			}
			// The neighbour and its opposite both touch the form, so the form spans both sides of
			// the sheet; the search stops at the first such pair.
			if (neighbours.Contains(oppositeFace))
			{
				return new INominalFace[2] { neighbour, oppositeFace };
			}
			oppositeFaces.Add(oppositeFace);
		}
		// A single neighbour with an opposite face means the form touches one side only. Two
		// unrelated neighbours, or a neighbour with no opposite, fall through to the empty result.
		if (neighbours.Count == 1 && oppositeFaces.Count == 1)
		{
			return neighbours.ToArray();
		}
		return EmptyArray<INominalFace>.Default;
	}

	/// <summary>
	/// Returns the elevation face of the form - a.k.a. the plane or quasi-plane that the 
	/// form's outer boundary is projected onto.
	/// </summary>
	public static INominalFace GetSubstrateFace(this ISheetMetalForm form)
	{
		// Without a frame there is no origin to test against, so no substrate can be chosen.
		IFrame frame = form.Frame;
		if (frame == null)
		{
			return null;
		}
		Point3D origin = frame.Origin;
		// When there are two supporting faces, as for a cutout, the one whose surface holds the
		// frame origin wins, so the frame decides which side is the substrate.
		ICollection<INominalFace> collection = GetSupportingFaces(form.Faces);
		foreach (INominalFace item in collection)
		{
			if (ContainsPointApprox(item.ModelerFace, origin))
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Projects the point onto the face's surface and accepts it when the distance is within
	/// Accuracy.FitTolerance.
	/// </summary>
	private static bool ContainsPointApprox(IFace face, Point3D point)
	{
		return (face.ProjectPointToSurface(point).Point - point).Magnitude < Accuracy.FitTolerance;
	}

	/// <summary>
	/// Determines whether a form occupies both sides of a sheet metal - e.g. a through-cut.
	/// </summary>
	public static bool IsCutout(this ISheetMetalForm form)
	{
		return IsCutout(form.Faces);
	}

	/// <summary>
	/// Three tests must all pass: there are exactly two opposite supporting faces, every form face
	/// touches both of them, and every form face's normal is perpendicular to the sheet normal, so
	/// its walls run straight through the thickness.
	/// </summary>
	public static bool IsCutout(ICollection<INominalFace> nomFaces)
	{
		INominalFace[] supportingFaces = GetSupportingFaces(nomFaces);
		if (supportingFaces.Length != 2)
		{
			return false;
		}
		INominalFace firstSupport = supportingFaces[0];
		INominalFace secondSupport = supportingFaces[1];
		// The normal comes only from the first support; the second is its offset partner, so the
		// two are parallel.
		Direction planeNormal = GetPlaneNormal(firstSupport);
		foreach (INominalFace nomFace in nomFaces)
		{
			ICollection<INominalFace> adjacentFaces = nomFace.AdjacentFaces;
			if (!adjacentFaces.Contains(firstSupport) || !adjacentFaces.Contains(secondSupport))
			{
				return false;
			}
			IFace modelerFace = nomFace.ModelerFace;
			// Only one point per face is sampled, the start of its first edge. A cylindrical hole
			// wall has radial normals and passes, while a tapered wall fails.
			Point3D point = modelerFace.Edges.First().StartPoint;
			Direction normal = modelerFace.ProjectPointToSurface(point).Normal;
			if (!normal.IsPerpendicularTo(planeNormal))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Uses the Z direction of the plane's frame and ignores the face's reversal flag, unlike
	/// GetPlane. For the perpendicularity test in IsCutout the sign does not matter.
	/// </summary>
	private static Direction GetPlaneNormal(INominalFace nomFace)
	{
		return (nomFace.ModelerFace.GetSurface<IPlane>() as IHasFrame).Frame.DirZ;
	}

	/// <summary>
	/// Get's the outline - a.k.a. the projected boundary curves of the form.
	/// </summary>
	public static ICollection<ITrimmedCurve> GetOutline(this ISheetMetalForm form, INominalFace substrateFace = null)
	{
		// Works out the substrate only when the caller gives none. Without a substrate the result
		// is null, not an empty list.
		substrateFace ??= form.GetSubstrateFace();
		if (substrateFace == null)
		{
			return null;
		}
		IFace modelerFace = substrateFace.ModelerFace;
		List<ITrimmedCurve> list = new List<ITrimmedCurve>();
		foreach (INominalFace face in form.Faces)
		{
			IFace formModelerFace = face.ModelerFace;
			foreach (IEdge edge in formModelerFace.Edges)
			{
				// Keeps only edges where the face across is the substrate's modeler face; these
				// are the curves where the form meets the sheet.
				if (formModelerFace.GetAdjacentFace(edge) == modelerFace)
				{
					list.Add(edge);
				}
			}
		}
		return list;
	}

	public static ISheetMetalForm CreateTypedFormObject(SheetMetalFormType type, SheetMetalFormShape shape, IDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> parameters, IFrame frame, ICollection<INominalFace> formNomFaces)
	{
		// All faces must belong to one nominal body; its parent part owns the new form. Mixed or
		// empty input gives null.
		if (!NominalHelper.TryGetCommonNominalBody(formNomFaces, out var result))
		{
			return null;
		}
		return SheetMetalForm.Create(result.Parent, type, shape, frame, formNomFaces, parameters);
	}

	public static ISheetMetalForm CreateTypedFormObject(SheetMetalFormType type, IDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> parameters, IFrame frame, ICollection<INominalFace> formNomFaces)
	{
		if (!NominalHelper.TryGetCommonNominalBody(formNomFaces, out var result))
		{
			return null;
		}
		// This overload has no shape argument, so the shape is UserDefined.
		return SheetMetalForm.Create(result.Parent, type, SheetMetalFormShape.UserDefined, frame, formNomFaces, parameters);
	}

	public static ISheetMetalForm CreateUserDefinedFormObject(IFrame frame, ICollection<INominalFace> formNomFaces)
	{
		if (!NominalHelper.TryGetCommonNominalBody(formNomFaces, out var result))
		{
			return null;
		}
		// A user defined form has no typed parameters, so an empty dictionary is passed.
		return SheetMetalForm.Create(result.Parent, SheetMetalFormType.UserDefined, SheetMetalFormShape.UserDefined, frame, formNomFaces, EmptyDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>.Default);
	}

	public static ISolidBody CreateSheetFromCurves(INominalFace nomFace, ICollection<ITrimmedCurve> trimmedCurves)
	{
		// The curves must lie in one plane. That plane must also coincide with the face's plane,
		// taken with the face's orientation, or null is returned.
		if (!TrimmedCurve.IsPlanarSet(trimmedCurves, out var plane))
		{
			return null;
		}
		IPlane facePlane = GetPlane(nomFace);
		if (!GeometryComparisonHelper.CoincidentForms(facePlane.CompareTo(plane)))
		{
			return null;
		}
		// The combined bounding box of all curves sets the extent of the layout surface built on
		// the face plane.
		Box box = default(Box);
		foreach (ITrimmedCurve trimmedCurve in trimmedCurves)
		{
			box += trimmedCurve.GetBoundingBox(Matrix.Identity);
		}
		return SubdivideSketchHelper.CreateModelerLayoutSurface(facePlane, box, trimmedCurves, out var _);
	}

	public static IPlane GetPlane(INominalFace nomFace)
	{
		IPlane plane = nomFace.ModelerFace.GetSurface<IPlane>();
		// A reversed face runs opposite to its surface, so the plane is flipped to match the
		// face's side.
		if (nomFace.ModelerFace.IsReversed)
		{
			plane = plane.Reverse();
		}
		return plane;
	}

	public static bool IsFlangeFormChain(ICollection<INominalEdge> nomEdgeGroup)
	{
		// The edges must join into exactly one chain; a gap or a branch gives more than one chain
		// and the result is false.
		IList<NominalEdgeChain> list = NominalEdgeChain.CreateChains(nomEdgeGroup);
		if (list.Count != 1)
		{
			return false;
		}
		return IsFlangeFormChain(list.GetFirstMember().Edges);
	}

	/// <summary>
	/// The chain must be non-empty, lie on one body, and that body's part must be of type
	/// SheetMetalFolded before the shape test runs.
	/// </summary>
	private static bool IsFlangeFormChain(IList<INominalEdge> nomEdgeGroup)
	{
		if (nomEdgeGroup.Count == 0)
		{
			return false;
		}
		if (!NominalHelper.TryGetCommonNominalBody(nomEdgeGroup, out var result))
		{
			return false;
		}
		if (result.Parent == null || result.Parent.Type != PartType.SheetMetalFolded)
		{
			return false;
		}
		return IsFormChain(nomEdgeGroup);
	}

	public static bool IsFormChain(IList<INominalEdge> nomEdgeGroup)
	{
		// A single edge passes if it is closed and planar. It also passes if it is a planar
		// circular or elliptic arc bordered by a planar face that is not an end face.
		if (nomEdgeGroup.Count == 1)
		{
			INominalEdge firstMember = nomEdgeGroup.GetFirstMember();
			IEdge modelerEdge = firstMember.ModelerEdge;
			if (modelerEdge.IsPeriodic() && TrimmedCurve.IsPlanarTrimmedCurve(modelerEdge, out var plane))
			{
				return true;
			}
			CurveType curveType = modelerEdge.GetCurveType();
			if (curveType == CurveType.Ellipse || curveType == CurveType.Circle)
			{
				if (TrimmedCurve.IsPlanarTrimmedCurve(modelerEdge, out plane))
				{
					foreach (INominalFace face in firstMember.Faces)
					{
						if (face.GetGeometry<IPlane>() != null && !SheetMetalGeometry.IsEndFace(face))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		// Tangent lines at parameters 0 and 1 serve as the two ends of each edge. They are carried
		// forward so each edge is compared with the edge before it in the list.
		INominalEdge firstEdge = nomEdgeGroup[0];
		ILine startTangent = firstEdge.ModelerEdge.TangentLine(0.0);
		ILine endTangent = firstEdge.ModelerEdge.TangentLine(1.0);
		foreach (INominalEdge item in nomEdgeGroup)
		{
			INominalEdge master = item.GetMaster();
			// Every edge's master must be a straight line or a circle or ellipse; a free-form
			// curve ends the test.
			if (master.ModelerEdge.SimplifyCurveToLine() == null)
			{
				CurveType masterCurveType = master.ModelerEdge.GetCurveType();
				if (masterCurveType != CurveType.Circle && masterCurveType != CurveType.Ellipse)
				{
					return false;
				}
			}
			else if (nomEdgeGroup.Count == 1)
			{
				return false;
			}
			if (item == firstEdge)
			{
				continue;
			}
			ILine itemStartTangent = item.ModelerEdge.TangentLine(0.0);
			ILine itemEndTangent = item.ModelerEdge.TangentLine(1.0);
			// Where an end of this edge meets an end of the previous edge (by Point3D equality),
			// the tangents there must be parallel. A 90 degree corner between two lines fails; a
			// line running into a tangent arc passes.
			if (itemStartTangent.Origin == startTangent.Origin && !itemStartTangent.Direction.IsParallelTo(startTangent.Direction))
			{
				return false;
			}
			if (itemStartTangent.Origin == endTangent.Origin && !itemStartTangent.Direction.IsParallelTo(endTangent.Direction))
			{
				return false;
			}
			if (itemEndTangent.Origin == startTangent.Origin && !itemEndTangent.Direction.IsParallelTo(startTangent.Direction))
			{
				return false;
			}
			if (itemEndTangent.Origin == endTangent.Origin && !itemEndTangent.Direction.IsParallelTo(endTangent.Direction))
			{
				return false;
			}
			// These ends become the reference for the next edge in the list.
			startTangent = itemStartTangent;
			endTangent = itemEndTangent;
		}
		return true;
	}

	public static bool IsValidFaceForFormCreation(INominalFace nomFace, out INominalFace topSheetNomFace, out ICollection<INominalEdge> sideNomEdges, out ICollection<INominalFace> sideNomFaces)
	{
		// The out values are set first, so callers still get an empty state when a check returns
		// false.
		topSheetNomFace = null;
		sideNomEdges = new List<INominalEdge>();
		sideNomFaces = new List<INominalFace>();
		if (!SheetMetalHelper.IsFoldedSheetMetal(nomFace))
		{
			return false;
		}
		if (!SheetMetalHelper.IsSheetFace(nomFace))
		{
			return false;
		}
		// Only planar sheet faces on folded sheet metal qualify; inner loops are ignored and the
		// face needs exactly one outer loop.
		IPlane plane = nomFace.ModelerFace.GetSurface<IPlane>();
		if (plane == null)
		{
			return false;
		}
		GetFaceLoops(nomFace, out var _, out var outerLoops);
		if (!outerLoops.TryGetSingleMember(out var outerLoop))
		{
			return false;
		}
		foreach (INominalEdge item in outerLoop)
		{
			// Each edge of the outer loop is classified by the face across it: another sheet face,
			// an end face, or neither.
			INominalFace adjacentFace = item.GetAdjacentFace(nomFace);
			if (adjacentFace == null)
			{
				continue;
			}
			if (SheetMetalHelper.IsSheetFace(adjacentFace))
			{
				// A sharp crease to another sheet face rules the face out; only smooth joins are
				// accepted.
				if (!item.ModelerEdge.IsSmooth)
				{
					return false;
				}
				// The first sheet face found becomes the top sheet. Any other sheet face must be
				// planar and coincide with this face's plane.
				if (topSheetNomFace == null)
				{
					topSheetNomFace = adjacentFace;
					continue;
				}
				if (topSheetNomFace == adjacentFace)
				{
					continue;
				}
				IPlane adjacentPlane = adjacentFace.GetGeometry<IPlane>();
				if (adjacentPlane == null)
				{
					return false;
				}
				if (GeometryComparisonHelper.CoincidentForms(adjacentPlane, plane))
				{
					continue;
				}
				return false;
			}
			// End faces along the loop are collected as the side of the region.
			if (SheetMetalGeometry.IsEndFace(adjacentFace))
			{
				sideNomEdges.Add(item);
				sideNomFaces.Add(adjacentFace);
			}
		}
		// At most one side edge is allowed, and each side edge must be an end edge of the sheet.
		if (sideNomEdges.Count > 1)
		{
			return false;
		}
		foreach (INominalEdge sideNomEdge in sideNomEdges)
		{
			if (!SheetMetalGeometry.IsEndEdge(sideNomEdge))
			{
				return false;
			}
		}
		if (topSheetNomFace == null)
		{
			return false;
		}
		IPlane surface = topSheetNomFace.ModelerFace.GetSurface<IPlane>();
		if (surface == null)
		{
			return false;
		}
		// The top sheet face must be planar and coincide with nomFace's plane, so the face is a
		// coplanar piece of a larger sheet face.
		if (!GeometryComparisonHelper.CoincidentForms(plane.CompareTo(surface)))
		{
			return false;
		}
		return true;
	}

	public static void GetFaceLoops(INominalFace nomFace, out ICollection<ICollection<INominalEdge>> innerLoops, out ICollection<ICollection<INominalEdge>> outerLoops)
	{
		// Modeler edges are mapped back to nominal edges through the face's parent body. Each loop
		// gives one collection in the outer or inner list.
		INominalBody parent = nomFace.Parent;
		innerLoops = new List<ICollection<INominalEdge>>();
		outerLoops = new List<ICollection<INominalEdge>>();
		foreach (ILoop loop in nomFace.ModelerFace.Loops)
		{
			if (loop.IsOuter)
			{
				outerLoops.Add(NominalHelper.GetNominalEdges(parent, loop.Edges));
			}
			else
			{
				innerLoops.Add(NominalHelper.GetNominalEdges(parent, loop.Edges));
			}
		}
	}

	public static ICollection<INominalEdge> GetOuterEdgeLoop(INominalFace nomFace)
	{
		GetFaceLoops(nomFace, out var _, out var outerLoops);
		return outerLoops.GetFirstMember();
	}

	public static ICollection<ITrimmedCurve> GetOuterCurveLoop(INominalFace nomFace)
	{
		GetFaceLoops(nomFace, out var _, out var outerLoops);
		List<ITrimmedCurve> list = new List<ITrimmedCurve>();
		// With no outer loop the result is an empty list; only the first outer loop is used.
		foreach (INominalEdge item in outerLoops.TryGetFirstMember(out var outerLoop) ? outerLoop : EmptyArray<INominalEdge>.Default)
		{
			list.Add(TrimmedCurve.Create(item.ModelerEdge));
		}
		return list;
	}

	public static double GetThickness(INominalFace nomFace)
	{
		// An offset relationship gives the actual wall distance; its offset may be signed, hence
		// the absolute value. Without one the behaviour's nominal thickness is used.
		IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(nomFace);
		if (relationship != null)
		{
			return Math.Abs(relationship.Offset);
		}
		return SheetMetalBehavior.GetBehavior(nomFace).Thickness;
	}

	public static bool BooleanSubtract(INominalBody targetNomBody, INominalBody toolNomBody)
	{
		return Boolean(targetNomBody, toolNomBody, BooleanOperation.Subtract);
	}

	public static bool BooleanUnite(INominalBody targetNomBody, INominalBody toolNomBody)
	{
		return Boolean(targetNomBody, toolNomBody, BooleanOperation.Unite);
	}

	/// <summary>
	/// Runs the modeler boolean in place on the target body and tracks face changes on both bodies.
	/// The result is false if the modeler fails, or if the tracker finds that the result broke into
	/// separate bodies, for example a subtract that cuts the sheet in two.
	/// </summary>
	private static bool Boolean(INominalBody targetNomBody, INominalBody toolNomBody, BooleanOperation booleanOp)
	{
		BodyTracker bodyTracker = new BodyTracker(targetNomBody, toolNomBody);
		SheetMetalBooleanOptions options = new SheetMetalBooleanOptions(booleanOp);
		// Tool face colours are ignored only when subtracting.
		bodyTracker.IgnoreToolFaceColor = booleanOp == BooleanOperation.Subtract;
		if (!((ISolidBody)targetNomBody.Form.Body).Boolean(toolNomBody.Form.Body, booleanOp, options, bodyTracker))
		{
			return false;
		}
		if (bodyTracker.SeparateBodies().Count > 0)
		{
			return false;
		}
		return true;
	}

	public static bool DraftFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces, IPlane plane, double angle)
	{
		BodyTracker tracker = new BodyTracker(nomBody);
		// Tapers the listed faces by angle about the given plane; a tracker on the body records
		// the change.
		return ((IBodyWithFacesInternal)nomBody.Form.Body).TaperFaces(NominalHelper.GetModelerFaces(nomFaces), plane, angle, tracker);
	}

	/// <summary>
	/// For the first and last edge of a flange chain, this splits the end face beside the sheet
	/// face. The split is a straight line from the chain corner on the sheet face to the matching
	/// corner on the opposite face. Pieces that do not lie along the side edge are added to
	/// formFaces, and modifiedFaces maps each split face to its live pieces. The result is true
	/// once the early checks pass, whatever number of splits happened.
	/// </summary>
	private static bool SplitFlangeFormSideFace(IPart parent, IList<INominalEdge> group, INominalBodyTracker nomBodyTracker, ref ICollection<INominalFace> formFaces, ref IMultiValueDictionary<INominalFace, INominalFace> modifiedFaces)
	{
		// modifiedFaces is replaced with a new dictionary before any check, so callers always get
		// a fresh one.
		modifiedFaces = new MultiValueDictionary<INominalFace, INominalFace>();
		if (parent == null || formFaces.Count == 0 || group.Count == 0)
		{
			return false;
		}
		ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(parent);
		if (behavior == null)
		{
			return false;
		}
		if (!formFaces.TryGetCommonValue((INominalFace nomFace) => nomFace.Parent, out var nomBody))
		{
			return false;
		}
		ICollection<INominalEdge> collection = new List<INominalEdge>();
		// Only the two ends of the chain are processed; a single-edge group adds the same edge
		// twice.
		INominalEdge firstMember = group.GetFirstMember();
		if (firstMember.IsAlive())
		{
			collection.Add(firstMember);
		}
		INominalEdge lastMember = group.GetLastMember();
		if (lastMember.IsAlive())
		{
			collection.Add(lastMember);
		}
		foreach (INominalEdge item in collection)
		{
			INominalFace sheetFace = item.GetSheetFace();
			if (!sheetFace.IsAlive())
			{
				continue;
			}
			// The opposite face is the face one thickness away from the sheet face.
			INominalFace thicknessFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(sheetFace, behavior.Thickness);
			if (thicknessFace == null)
			{
				continue;
			}
			INominalEdge matchingEdge = null;
			// The matching edge on the opposite face is the one whose midpoint, projected onto the
			// sheet face, falls on this edge's projected midpoint, so it lies straight across the
			// thickness.
			Point3D edgeMidPoint = sheetFace.ProjectPoint(item.ModelerEdge.MidPoint);
			foreach (INominalEdge edge in thicknessFace.Edges)
			{
				Point3D otherMidPoint = sheetFace.ProjectPoint(edge.ModelerEdge.MidPoint);
				if (Accuracy.LengthIsZero((edgeMidPoint - otherMidPoint).Magnitude))
				{
					matchingEdge = edge;
					break;
				}
			}
			if (!matchingEdge.IsAlive())
			{
				continue;
			}
			IFin fin = item.ModelerEdge.GetFin(sheetFace.ModelerFace);
			if (fin == null || fin.Previous == null || fin.Next == null)
			{
				continue;
			}
			IFin previous = fin.Previous;
			IFin next = fin.Next;
			IFin endFin = null;
			INominalFace nomFace = null;
			// A split is tried only when at least one neighbour of the chain edge on the sheet
			// face is curved. The line neighbour is tried first, then the other; its partner fin
			// must lie on a live end face. When both neighbours are lines, nomFace stays null and
			// the edge is skipped.
			if (previous.Edge.GetCurveType() != CurveType.Line || next.Edge.GetCurveType() != CurveType.Line)
			{
				IFin candidateFin = ((next.Edge.GetCurveType() != CurveType.Line) ? previous : next);
				IFin otherFin = (previous.Equals(candidateFin) ? next : previous);
				IFin partner = candidateFin.GetPartner();
				if (partner != null)
				{
					nomFace = nomBody.GetNominalFace(partner.Face);
					if (!nomFace.IsAlive() || !nomFace.IsEndFace())
					{
						nomFace = null;
					}
					endFin = candidateFin;
				}
				if (nomFace == null)
				{
					IFin otherPartner = otherFin.GetPartner();
					if (otherPartner != null)
					{
						nomFace = nomBody.GetNominalFace(otherPartner.Face);
						if (!nomFace.IsAlive() || !nomFace.IsEndFace())
						{
							nomFace = null;
						}
						endFin = otherFin;
					}
				}
			}
			if (!nomFace.IsAlive() || endFin == null)
			{
				continue;
			}
			IFin endPartner = endFin.GetPartner();
			if (endPartner == null || !((IDesignFace)nomFace).ModelerFace.Equals(endPartner.Face))
			{
				continue;
			}
			IList<IVertex> commonVertices = null;
			// startVertex is the single vertex shared by the chain edge and the end edge, the
			// corner on the sheet side.
			if (!EdgeHelper.TryGetCommonVertices(fin.Edge, endFin.Edge, out commonVertices) || commonVertices.Count != 1)
			{
				continue;
			}
			IVertex startVertex = commonVertices.GetFirstMember();
			if (startVertex == null || endPartner.Previous == null || endPartner.Next == null)
			{
				continue;
			}
			IFin adjacentFin = null;
			commonVertices.Clear();
			// Finds the end face fin that touches the chain edge at one vertex. If that fin's
			// neighbour is already the matching edge, the end face already reaches the opposite
			// corner, so no split is made.
			if (EdgeHelper.TryGetCommonVertices(fin.Edge, endPartner.Previous.Edge, out commonVertices) && commonVertices.Count == 1)
			{
				adjacentFin = endPartner.Previous;
			}
			else if (EdgeHelper.TryGetCommonVertices(fin.Edge, endPartner.Next.Edge, out commonVertices) && commonVertices.Count == 1)
			{
				adjacentFin = endPartner.Next;
			}
			if (adjacentFin == null || adjacentFin.Previous == null || adjacentFin.Next == null || ((IDesignEdge)matchingEdge).ModelerEdge.Equals(adjacentFin.Previous.Edge) || ((IDesignEdge)matchingEdge).ModelerEdge.Equals(adjacentFin.Next.Edge))
			{
				continue;
			}
			IFin thicknessFin = ((IDesignEdge)matchingEdge).ModelerEdge.GetFin(((IDesignFace)thicknessFace).ModelerFace);
			if (thicknessFin == null || thicknessFin.Previous == null || thicknessFin.Next == null)
			{
				continue;
			}
			IFin previousPartner = thicknessFin.Previous.GetPartner();
			IFin nextPartner = thicknessFin.Next.GetPartner();
			IFin sideFin = null;
			IFin sidePartner = null;
			// On the opposite face, the neighbour of the matching edge that borders the end face
			// is the side edge; endVertex is the vertex it shares with the matching edge.
			if (previousPartner != null && previousPartner.Face.Equals(((IDesignFace)nomFace).ModelerFace))
			{
				sideFin = thicknessFin.Previous;
				sidePartner = previousPartner;
			}
			else
			{
				if (nextPartner == null || !nextPartner.Face.Equals(((IDesignFace)nomFace).ModelerFace))
				{
					continue;
				}
				sideFin = thicknessFin.Next;
				sidePartner = nextPartner;
			}
			INominalEdge nomEdge = nomBody.GetNominalEdge(sidePartner.Edge);
			if (!nomEdge.IsAlive())
			{
				continue;
			}
			IList<IVertex> sideVertices = null;
			if (EdgeHelper.TryGetCommonVertices(thicknessFin.Edge, sideFin.Edge, out sideVertices) && sideVertices.Count == 1)
			{
				IVertex endVertex = sideVertices.GetFirstMember();
				if (endVertex != null)
				{
					LineSegment splitLine = new LineSegment(startVertex.Position, endVertex.Position);
					ICollection<ITrimmedCurve> splitCurves = new List<ITrimmedCurve>();
					splitCurves.Add(splitLine);
					List<INominalFace> splitFaces = new List<INominalFace>();
					IPart facePart = ((IEvaluation)nomFace).GetParent<IPart>();
					// Chamfer data is removed before the split, since the face it refers to is
					// about to be replaced.
					if (nomFace.IsChamferFace())
					{
						Chamfer3DHelper.RemoveChamferInfo(facePart, nomFace);
					}
					nomFace.SplitFaceWithCurves(splitCurves, splitFaces, nomBodyTracker);
					// The split can kill faces in formFaces, so the collection is rebuilt from the
					// live faces before the pieces are added.
					formFaces = formFaces.GetAliveNomFaces();
					foreach (INominalFace aliveFace in splitFaces.GetAliveNomFaces())
					{
						modifiedFaces.Add(nomFace, aliveFace);
					}
					foreach (INominalFace splitFace in splitFaces)
					{
						// The piece that holds the side edge stays out of the form; the other
						// pieces join it.
						if (!splitFace.Edges.Contains(nomEdge))
						{
							formFaces.Add(splitFace);
						}
					}
					splitFaces.Clear();
				}
			}
		}
		return true;
	}

	/// <summary>
	/// For each end of the chain whose edge is a line, this finds the face next to the non-planar
	/// form face on that edge. Depth faces of the reliefs that match one of these faces are added
	/// to formFaces, at most one per relief. The result is true once the early checks pass, even if
	/// nothing was added.
	/// </summary>
	public static bool IncludeReliefFaces2FlangeForm(NominalEdgeChain edgeChain, IList<ISheetMetalBendRelief> edgeReliefs, ICollection<INominalFace> formFaces)
	{
		if (edgeChain.Edges.Count < 2 || edgeReliefs == null || edgeReliefs.IsEmpty() || formFaces.IsEmpty())
		{
			return false;
		}
		INominalBody parent = formFaces.GetFirstMember().Parent;
		if (!parent.IsAlive())
		{
			return false;
		}
		INominalEdge firstMember = edgeChain.Edges.GetFirstMember();
		INominalEdge lastMember = edgeChain.Edges.GetLastMember();
		if (!firstMember.IsAlive() || !lastMember.IsAlive())
		{
			return false;
		}
		IList<INominalFace> list = new List<INominalFace>();
		// A curved end edge adds no candidate for that end.
		if (((IDesignEdge)firstMember).ModelerEdge.GetCurveType() == CurveType.Line)
		{
			INominalFace firstFormFace = null;
			foreach (INominalFace face in firstMember.Faces)
			{
				if (formFaces.Contains(face) && ((IDesignFace)face).ModelerFace.Surface.SurfaceType != SurfaceType.Plane)
				{
					firstFormFace = face;
					break;
				}
			}
			if (!firstFormFace.IsAlive())
			{
				return false;
			}
			IFin firstFin = ((IDesignEdge)firstMember).ModelerEdge.GetFin(((IDesignFace)firstFormFace).ModelerFace);
			if (firstFin == null || firstFin.Previous == null || firstFin.Next == null)
			{
				return false;
			}
			IFin previousPartner = firstFin.Previous.GetPartner();
			if (previousPartner == null)
			{
				return false;
			}
			INominalFace previousFace = parent.GetNominalFace(previousPartner.Face);
			if (!previousFace.IsAlive())
			{
				return false;
			}
			// The previous neighbour is used if it is not already a form face; otherwise the next
			// neighbour is tried.
			if (!formFaces.Contains(previousFace))
			{
				list.Add(previousFace);
			}
			else
			{
				IFin nextPartner = firstFin.Next.GetPartner();
				if (nextPartner == null)
				{
					return false;
				}
				INominalFace nextFace = parent.GetNominalFace(nextPartner.Face);
				if (!nextFace.IsAlive())
				{
					return false;
				}
				if (!formFaces.Contains(nextFace))
				{
					list.Add(nextFace);
				}
			}
		}
		if (((IDesignEdge)lastMember).ModelerEdge.GetCurveType() == CurveType.Line)
		{
			INominalFace lastFormFace = null;
			foreach (INominalFace face in lastMember.Faces)
			{
				if (formFaces.Contains(face) && ((IDesignFace)face).ModelerFace.Surface.SurfaceType != SurfaceType.Plane)
				{
					lastFormFace = face;
					break;
				}
			}
			if (!lastFormFace.IsAlive())
			{
				return false;
			}
			IFin lastFin = ((IDesignEdge)lastMember).ModelerEdge.GetFin(((IDesignFace)lastFormFace).ModelerFace);
			if (lastFin == null || lastFin.Previous == null || lastFin.Next == null)
			{
				return false;
			}
			IFin previousPartner = lastFin.Previous.GetPartner();
			if (previousPartner == null)
			{
				return false;
			}
			INominalFace previousFace = parent.GetNominalFace(previousPartner.Face);
			if (!previousFace.IsAlive())
			{
				return false;
			}
			if (!formFaces.Contains(previousFace))
			{
				list.Add(previousFace);
			}
			else
			{
				IFin nextPartner = lastFin.Next.GetPartner();
				if (nextPartner == null)
				{
					return false;
				}
				INominalFace nextFace = parent.GetNominalFace(nextPartner.Face);
				if (!nextFace.IsAlive())
				{
					return false;
				}
				if (!formFaces.Contains(nextFace))
				{
					list.Add(nextFace);
				}
			}
		}
		foreach (ISheetMetalBendRelief item in edgeReliefs)
		{
			if (item == null)
			{
				continue;
			}
			foreach (INominalFace reliefFace in item.GetFaces(SheetMetalBendReliefFaceType.Depth))
			{
				// The relief's depth face must be one of the neighbours found at the chain ends;
				// the break keeps it to one face per relief.
				if (item.IsAlive() && !formFaces.Contains(reliefFace) && list.Contains(reliefFace))
				{
					formFaces.Add(reliefFace);
					break;
				}
			}
		}
		return true;
	}

	public static ISheetMetalForm CreateFlangeForm(IPart parent, IFrame frame, IList<INominalEdge> group, ICollection<INominalFace> formFaces, double bendRadius, double angle, double dragDistance, Direction dragDirection, double flatLength, ref IMultiValueDictionary<INominalFace, INominalFace> modifiedFaces)
	{
		// modifiedFaces is set to an empty default, so callers never get null even when a check
		// fails. Zero drag direction, drag distance, radius or angle gives no form.
		modifiedFaces = EmptyMultiValueDictionary<INominalFace, INominalFace>.Default;
		if (parent == null || formFaces.Count == 0 || group.Count == 0 || dragDirection.Equals(Direction.Zero) || Accuracy.LengthIsZero(dragDistance) || Accuracy.LengthIsZero(bendRadius) || Accuracy.AngleIsZero(angle))
		{
			return null;
		}
		ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(parent);
		if (behavior == null)
		{
			return null;
		}
		double innerRadius = bendRadius;
		double thickness = behavior.Thickness;
		// The copy keeps the caller's formFaces unchanged while the split adds to or replaces
		// faces. The split's result is ignored, and no tracker is passed.
		ICollection<INominalFace> collection = new List<INominalFace>(formFaces);
		SplitFlangeFormSideFace(parent, group, null, ref collection, ref modifiedFaces);
		Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> dictionary = new Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>();
		// H stores the drag distance without sign, so -10 becomes 10.
		dictionary.Add(SheetMetalFormParameterType.H, new SheetMetalObjectLengthParameterValue(Math.Abs(dragDistance)));
		dictionary.Add(SheetMetalFormParameterType.R1, new SheetMetalObjectLengthParameterValue(innerRadius));
		// R2 is the outer radius, the inner bend radius plus thickness: radius 2 and thickness 1.5
		// give 3.5.
		dictionary.Add(SheetMetalFormParameterType.R2, new SheetMetalObjectLengthParameterValue(innerRadius + thickness));
		dictionary.Add(SheetMetalFormParameterType.Alpha, new SheetMetalObjectAngleParameterValue(angle));
		dictionary.Add(SheetMetalFormParameterType.FlatLength, new SheetMetalObjectLengthParameterValue(flatLength));
		return SheetMetalForm.Create(parent, SheetMetalFormType.Flange, SheetMetalFormShape.UserDefined, frame, collection, dictionary);
	}

	public static IFrame ComputeFrame(IFace face)
	{
		ILoop outerLoop = null;
		foreach (ILoop loop in face.Loops)
		{
			if (loop.IsOuter)
			{
				outerLoop = loop;
				break;
			}
		}
		if (outerLoop == null)
		{
			return null;
		}
		// The frame is taken at the middle (0.5) of the first edge of the first outer loop,
		// relative to the face. A face with no outer loop gives null.
		return outerLoop.Fins.GetFirstMember().Edge.GetFrame(face, 0.5);
	}

	/// <summary>
	/// The origin is at the middle of the curve. X is the tangent, reversed for a reversed edge,
	/// and Y is the face normal crossed with that tangent, so Y lies in the face.
	/// </summary>
	public static IFrame ComputeFrame(ITrimmedCurve trCurve, IFace face)
	{
		Direction normal = FaceGeometry.Normal(face, trCurve.MidPoint);
		ICurveEvaluation curveEvaluation = trCurve.EvalProportion(0.5);
		IEdge edge = trCurve as IEdge;
		Direction tangent = curveEvaluation.Tangent;
		if (edge != null && edge.IsReversed)
		{
			tangent = -tangent;
		}
		Direction dir = Vector.Cross(normal, tangent).Direction;
		return new Frame(curveEvaluation.Point, tangent, dir);
	}

	/// <summary>
	/// The origin is the centre of the edges' combined bounding box. The iso-curves through the
	/// projection of that point give the surface's u and v tangents.
	/// </summary>
	public static IFrame ComputeFrame(ICollection<INominalEdge> edgesOfSheetFace, IFace face)
	{
		ISurface surface = face.Surface;
		Box empty = Box.Empty;
		foreach (INominalEdge item in edgesOfSheetFace)
		{
			empty += item.GetBoundingBox(Matrix.Identity);
		}
		Point3D center = empty.Center;
		ISurfaceEvaluation surfaceEvaluation = surface.ProjectPoint(center);
		ITrimmedCurve uParamCurve = surface.GetUParamCurve(surfaceEvaluation.Param.V);
		ITrimmedCurve vParamCurve = surface.GetVParamCurve(surfaceEvaluation.Param.U);
		Direction tangent = uParamCurve.ProjectPoint(surfaceEvaluation.Point).Tangent;
		Direction vTangent = vParamCurve.ProjectPoint(surfaceEvaluation.Point).Tangent;
		// On a curved face the u and v tangents are the axes; the origin stays at the box centre,
		// not the projected point.
		if (surface.SurfaceType != SurfaceType.Plane)
		{
			return new Frame(center, tangent, vTangent);
		}
		Direction normal = FaceGeometry.Normal(face);
		Direction? tangentDir = null;
		// On a plane the first straight edge sets X, and Y is the normal crossed with it. A
		// rectangular outline is aligned with one of its sides; with no straight edge the u and v
		// tangents are used.
		foreach (INominalEdge edgesOfSheetFaceItem in edgesOfSheetFace)
		{
			if (((IDesignEdge)edgesOfSheetFaceItem).ModelerEdge.IsLinearEdge(out var line))
			{
				tangentDir = line.Direction;
				break;
			}
		}
		if (tangentDir.HasValue)
		{
			return new Frame(center, tangentDir.Value, Direction.Cross(normal, tangentDir.Value));
		}
		return new Frame(center, tangent, vTangent);
	}

	/// <summary>
	/// Uses the first form face edge that borders a sheet face outside the form; the result depends
	/// on the order of faces and edges in the collection. Null if there is none.
	/// </summary>
	public static IFrame IdentifyEdgeFormFrame(ICollection<INominalFace> formFaces)
	{
		foreach (INominalFace formFace in formFaces)
		{
			foreach (INominalEdge edge in formFace.Edges)
			{
				foreach (INominalFace face in edge.Faces)
				{
					if (face != formFace && !formFaces.Contains(face) && SheetMetalHelper.IsSheetFace(face))
					{
						return ComputeFrame(((IDesignEdge)edge).ModelerEdge, ((IDesignFace)face).ModelerFace);
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Groups boundary edges by the sheet face outside the form that they touch. The frame comes
	/// from the face with the largest total edge length: edges of 10 and 5 (15) beat one edge of
	/// 12. Ties keep the face found first, since the comparison is strict.
	/// </summary>
	public static IFrame IdentifyFormFrame(ICollection<INominalFace> formFaces)
	{
		MultiValueDictionary<INominalFace, INominalEdge> multiValueDictionary = new MultiValueDictionary<INominalFace, INominalEdge>();
		foreach (INominalFace formFace in formFaces)
		{
			foreach (INominalEdge edge in formFace.Edges)
			{
				foreach (INominalFace face in edge.Faces)
				{
					if (face != formFace && !formFaces.Contains(face) && SheetMetalHelper.IsSheetFace(face))
					{
						multiValueDictionary.Add(face, edge);
					}
				}
			}
		}
		if (multiValueDictionary.KeyCount == 0)
		{
			return null;
		}
		INominalFace nomFace = null;
		double maxLength = -1.0;
		foreach (INominalFace key in multiValueDictionary.Keys)
		{
			ICollection<INominalEdge> values = multiValueDictionary.GetValues(key);
			double totalLength = 0.0;
			foreach (INominalEdge item in values)
			{
				totalLength += ((IDesignEdge)item).ModelerEdge.Length;
			}
			if (totalLength > maxLength)
			{
				maxLength = totalLength;
				nomFace = key;
			}
		}
		if (nomFace == null)
		{
			return null;
		}
		return ComputeFrame(multiValueDictionary.GetValues(nomFace), ((IDesignFace)nomFace).ModelerFace);
	}

	/// <summary>
	/// Like the edge-based ComputeFrame, but the origin is at the centre of the circle instead of
	/// the curve midpoint.
	/// </summary>
	public static IFrame ComputeFrameForCircle(ITrimmedCurve trCurve, IFace face)
	{
		Direction normal = FaceGeometry.Normal(face, trCurve.MidPoint);
		ICurveEvaluation curveEvaluation = trCurve.EvalProportion(0.5);
		IEdge edge = trCurve as IEdge;
		Direction tangent = curveEvaluation.Tangent;
		if (edge != null && edge.IsReversed)
		{
			tangent = -tangent;
		}
		Direction dir = Vector.Cross(normal, tangent).Direction;
		ICircle circle = trCurve.GetCurve<ICircle>();
		return new Frame(circle.Origin, tangent, dir);
	}

	/// <summary>
	/// Only circular edges bordering a sheet face outside the form count; the first one found sets
	/// the frame, otherwise the result stays null.
	/// </summary>
	public static IFrame IdentifyFormFrameForCircle(ICollection<INominalFace> formFaces)
	{
		IFrame result = null;
		foreach (INominalFace formFace in formFaces)
		{
			foreach (INominalEdge edge in formFace.Edges)
			{
				foreach (INominalFace face in edge.Faces)
				{
					if (face != formFace && !formFaces.Contains(face) && SheetMetalHelper.IsSheetFace(face) && ((IDesignEdge)edge).ModelerEdge.GetGeometry<ICircle>() != null)
					{
						return ComputeFrameForCircle(((IDesignEdge)edge).ModelerEdge, ((IDesignFace)face).ModelerFace);
					}
				}
			}
		}
		return result;
	}
}
