/*
 * Models one sheet-metal bend as a curved bend face, one or two junction support edges and a sheet
 * thickness, and answers geometric questions about it. The static Find overloads and Create build
 * an instance from a picked edge or face, choose which junction becomes Support1, and return null
 * when IsValid rejects it. Instance methods pair the bend face with its partner face one thickness
 * away, sort the pair into inner and outer by radius, and measure arc angle, allowance and mold
 * lines. CutBend builds cutter sheets and subtracts them to split the bend from its walls. The
 * unfold methods turn per-step shares into transforms for cylinder, cone and generalized cone
 * bends. The only mutable instance state is the cached offset face and the settable
 * IsolatedConeScale.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{

	#region Bend Geomtery
	/// <summary>
	/// Holds the bend face, its supports and the thickness; nearly every query rechecks IsDeleted
	/// on the stored faces, because the model can change after the instance is built and the fields
	/// are never rebound to surviving faces.
	/// </summary>
	public class SheetMetalBendGeometry
	{
		#region members
		/// <summary>
		/// The face the instance was built around; it may be the inner or the outer face of the
		/// pair, and GetInnerFace/GetOuterFace work out which by radius.
		/// </summary>
		private readonly INominalFace bendFace;
		/// <summary>
		/// First support junction; IsValid, CutBend and both cutter builders dereference it without
		/// a null check, so every code path relies on it being set.
		/// </summary>
		private readonly IJunctionEdge supportEdge1;
		/// <summary>
		/// Second support junction; null marks a single-support bend, which IsValid accepts only
		/// when the face has no other smooth edges and a single-support arc angle can be computed.
		/// </summary>
		private readonly IJunctionEdge supportEdge2;
		private readonly double thickness; // offset face
		/// <summary>
		/// Lazily filled cache of the partner face across the thickness; GetOffsetFace refills it
		/// when it is null or its face has been deleted.
		/// </summary>
		private INominalFace offsetBendFace;
		#endregion members

		#region construction
		/// <summary>
		/// Public factory; unlike the internal constructor, it validates, so a non-null result has
		/// passed IsValid at the time of the call.
		/// </summary>
		public static SheetMetalBendGeometry Create(INominalFace bendFace, IJunctionEdge supportEdge1, IJunctionEdge supportEdge2, double thickness)
		{
			var bendGeometry = new SheetMetalBendGeometry(bendFace, supportEdge1, supportEdge2, thickness);
			if (!bendGeometry.IsValid())
				return null;

			return bendGeometry;
		}

		/// <summary>
		/// Stores the inputs without checks; callers such as Find run IsValid afterwards, so
		/// constructing alone does not guarantee a usable bend.
		/// </summary>
		internal SheetMetalBendGeometry(INominalFace bendFace, IJunctionEdge supportEdge1, IJunctionEdge supportEdge2, double thickness)
		{
			this.bendFace = bendFace;
			this.supportEdge1 = supportEdge1;
			this.supportEdge2 = supportEdge2;
			this.thickness = thickness;
			offsetBendFace = null;
			// BendType is fixed here from the surface type at construction and is not refreshed if
			// the face geometry later changes.
			BendType = FindBendType(bendFace);
		}
		#endregion construction

		#region properties

		/// <summary>
		/// Chooses the unfold path in ComputeUnfoldTransform and the angle path in
		/// ComputeBendArcAngle; the Spline value makes both of them fail.
		/// </summary>
		public BendGeometryType BendType { get; private set; }

		public Nullable<double> IsolatedConeScale { get; set; }

		/// <summary>
		/// Classifies the surface: analytic cylinders and cones map directly; any other surface
		/// that tests as conical is a generalized cone; a null or deleted face and all remaining
		/// surfaces count as Spline.
		/// </summary>
		private BendGeometryType FindBendType(INominalFace nomFace)
		{
			if (nomFace == null || nomFace.IsDeleted)
				return BendGeometryType.Spline;

			switch (nomFace.ModelerFace.SurfaceType)
			{
				case SurfaceType.Cylinder:
					return BendGeometryType.Cylinder;
				case SurfaceType.Cone:
					return BendGeometryType.Cone;
				default:
					{
						// Reached for surfaces that are not an analytic cylinder or cone, such as
						// freeform surfaces whose shape is conical; the test reads the stored
						// bendFace field.
						if (SheetMetalGeometry.IsConicalModelerSurface(bendFace.ModelerFace))
							return BendGeometryType.GeneralizedCone;
						return BendGeometryType.Spline;
					}
			}
		}

		/// <summary>
		/// Builds a fresh list on each call with zero to two entries, Support1 first; changing the
		/// returned list does not affect the instance.
		/// </summary>
		public ICollection<IJunctionEdge> Supports
		{
			get
			{
				var list = new List<IJunctionEdge>();
				if (supportEdge1 != null)
					list.Add(supportEdge1);
				if (supportEdge2 != null)
					list.Add(supportEdge2);
				return list;
			}
		}

		public IJunctionEdge Support1
		{
			get { return supportEdge1; }
		}

		public IJunctionEdge Support2
		{
			get { return supportEdge2; }
		}

		/// <summary>
		/// Returns the cached partner face, searching the parent body at the stored thickness when
		/// nothing usable is cached; a failed search leaves the cache empty, so the next call
		/// searches again.
		/// </summary>
		public INominalFace GetOffsetFace()
		{
			if (offsetBendFace == null || (offsetBendFace).IsDeleted)
			{
				offsetBendFace = SheetMetalGeometry.SearchOffsetFace(bendFace.Parent, bendFace, thickness);
				if (offsetBendFace == null)
					return null;
			}
			return offsetBendFace;
		}

		/// <summary>
		/// Pairs the faces through ComputeBendInformation on each call rather than through the
		/// cache, then returns the outer or inner member; null when the bend face is deleted or no
		/// partner is found.
		/// </summary>
		public INominalFace GetBendFace(bool needOuterFace)
		{
			if ((bendFace).IsDeleted)
				return null;

			INominalFace innerFace, outerFace;
			double? innerRadius;
			if (ComputeBendInformation(bendFace, thickness, out innerFace, out outerFace, out innerRadius))
			{
				return needOuterFace ? outerFace : innerFace;
			}
			return null;
		}

		public INominalFace GetOuterFace()
		{
			return GetBendFace(true);
		}
		public INominalFace GetInnerFace()
		{
			return GetBendFace(false);
		}

		public double BendThickness
		{
			get { return thickness; }
		}

		/// <summary>
		/// Determines whether this instance of bend geomtery contains the specific bend face.
		/// </summary>
		/// <param name="anotherBendFace"></param>
		/// <returns>True if it contains, otherwise false.</returns>
		public bool ContainsBendFace(INominalFace anotherBendFace)
		{
			if (anotherBendFace == null)
				return false;
			if (bendFace == anotherBendFace)
				return true;
			if (GetOffsetFace() == anotherBendFace)
				return true;
			return false;
		}
		#endregion properties

		#region helpers
		/// <summary>
		/// Return the IHasAxis surface of the bend face.
		/// </summary>
		/// <returns>surface IHasAxis</returns>
		public IHasAxis GetAxis()
		{
			if (bendFace == null || bendFace.IsDeleted)
				return null;
			var modelerFace = bendFace.ModelerFace;
			if (modelerFace == null || modelerFace.IsDeleted)
				return null;
			return modelerFace.GetGeometry<IHasAxisGeometry>();
		}

		/// <summary>
		///  Gets the faces which are attach to the specific support edge but not bend face.
		/// </summary>
		/// <param name="junctionEdge"></param>
		/// <returns></returns>
		public ICollection<INominalFace> GetSupportFaces(IJunctionEdge junctionEdge)
		{
			// A set is used so a face reached through several nominal edges of the junction
			// appears once.
			var supportFaces = new OblaLio.Collections.Set<INominalFace>();
			if (junctionEdge == null || (junctionEdge != supportEdge1 && junctionEdge != supportEdge2))
				return supportFaces;
			if (!junctionEdge.IsSmooth())
				return supportFaces;
			foreach (var face in junctionEdge.Faces)
			{
				if (face == bendFace)
					continue;
				supportFaces.Add(face);
			}
			return supportFaces;
		}

		/// <summary>
		/// Gets the bend faces from other bend geometries that can be steched with current one.
		/// </summary>
		/// <returns></returns>
		public ICollection<INominalFace> GetBendFaces()
		{
			var bendFaces = new OblaLio.Collections.Set<INominalFace>();
			// Supports yields at most two junctions, so this scans only the faces that touch this
			// bend's support edges.
			foreach (var support in Supports)
			{
				foreach (var face in support.Faces)
				{
					// Skips faces already collected, which also stops the partner of an already
					// added bend from being processed twice.
					if (bendFaces.Contains(face))
						continue;
					if (!SheetMetalGeometry.IsBendFace(face))
						continue;
					// Cylinders that are on either side of the bends that do not have a gap 
					// (i.e., bend and seam faces) should stitch together, independent of the 
					// bend line tangency or whether it belongs to a loop of cylinders or not.
					if (bendFace == face || face == OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(bendFace))
					{
						bendFaces.Add(face);
						var offsetFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face);
						bendFaces.Add(offsetFace);
					}
					else
					{
						// Any other bend face is rebuilt as its own bend geometry with the same
						// thickness so that its axis, radius and angle can be compared.
						var existingBend = Find(face, thickness);
						if (existingBend != null)
						{
							var axis1 = GetAxis();
							var axis2 = existingBend.GetAxis();
							if (axis1 != null && axis2 != null)
							{
								// Coaxial test: axis directions parallel and the second axis
								// origin lies on the first axis within FitTolerance; both arc
								// angles must also be computable.
								if (axis1.Direction.IsParallelTo(axis2.Direction) &&
									((axis1.Axis.ProjectPoint(axis2.Axis.Origin).Point - axis2.Axis.Origin).Magnitude <=
										Accuracy.FitTolerance) &&
									this.ComputeBendArcAngle(out double bendAngle1) &&
									existingBend.ComputeBendArcAngle(out double bendAngle2))
								{
									// If either inner radius cannot be found, the whole query
									// returns the shared empty collection instead of the faces
									// gathered so far.
									if (!this.TryGetInnerRadius(out double radius1))
									{
										return EmptyCollection<INominalFace>.Default;
									}
									if (!existingBend.TryGetInnerRadius(out double radius2))
									{
										return EmptyCollection<INominalFace>.Default;
									}
									// Merge only on equal radius and angle, e.g. two 90-degree
									// bends of inner radius 2 on one axis merge, while a 45-degree
									// neighbour on the same axis is left out.
									if (Accuracy.LengthIsZero(radius1 - radius2) && Accuracy.AngleIsZero(bendAngle1 - bendAngle2))
									{
										bendFaces.Add(face);
										var offsetFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face);
										bendFaces.Add(offsetFace);
									}
								}
							}
						}
					}
				}
			}
			return bendFaces;
		}

		/// <summary>
		/// Gets the bend faces from the BendGeometry if there is only one bend.
		/// This is used for chamfer face operation, where bends that cannot be pulled
		/// should not stitch with adjacent bends
		/// </summary>
		/// <returns></returns>
		public ICollection<INominalFace> GetBendFaces(INominalFace seedFace, out bool isOuterFace)
		{
			isOuterFace = false;
			var bendFaces = new OblaLio.Collections.Set<INominalFace>();
			INominalFace innerFace, outerFace;
			double? innerRadius;
			if (!ComputeBendInformation(bendFace, thickness, out innerFace, out outerFace, out innerRadius)){
				return bendFaces;
			}
			// Compares by reference, so a seed that is neither face of the pair leaves isOuterFace
			// false.
			isOuterFace = (seedFace == outerFace);
			bendFaces.Add(innerFace);
			bendFaces.Add(outerFace);
			return bendFaces;
		}

		/// <summary>
		/// Searches for the face with offset relationship with given nominal face.
		/// </summary>
		/// <param name="nomFace"></param>
		/// <returns></returns>
		public INominalFace FindOffsetFace(INominalFace nomFace)
		{
			if (nomFace == null || (nomFace).IsDeleted)
				return null;
			var offsetFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, thickness);
			if (offsetFace != null)
				return offsetFace;
			return SheetMetalGeometry.SearchOffsetFace(nomFace.Parent, nomFace, thickness);
		}

		/// <summary>
		/// Faces without a partner are skipped silently, so the result can be shorter than the
		/// input and positions do not line up with it.
		/// </summary>
		public ICollection<INominalFace> FindOffsetFaces(ICollection<INominalFace> nomFaces)
		{
			var offsetFaces = new List<INominalFace>();
			foreach (var face in nomFaces)
			{
				var offsetFace = FindOffsetFace(face);
				if (offsetFace != null)
					offsetFaces.Add(offsetFace);
			}
			return offsetFaces;
		}

		/// <summary>
		/// Tries the get outside mold line.
		/// </summary>
		/// <param name="outsideMoldLine">The outside mold line.</param>
		/// <returns></returns>
		public bool TryGetOutsideMoldLine(out ILine outsideMoldLine)
		{
			return TryGetMoldLine(true, out outsideMoldLine);
		}

		/// <summary>
		///  Searches for the second intersection edge which perpendicular to bend axis.
		/// </summary>
		/// <returns></returns>
		public bool CheckBendAxis()
		{
			if (bendFace == null || bendFace.IsDeleted)
				return false;
			var modelerFace = bendFace.ModelerFace;
			if (modelerFace == null || modelerFace.IsDeleted)
				return false;
			if (modelerFace.Surface is IHasAxis innerAxisPlane)
			{
				var supportFaces1 = GetSupportFaces(supportEdge1);
				var supportFaces2 = GetSupportFaces(supportEdge2);
				if (supportFaces1.Count > 0 && supportFaces2.Count > 0)
				{
					var supportFace1 = supportFaces1.GetFirstMember();
					var supportFace2 = supportFaces2.GetFirstMember();
					var s1 = supportFace1.ModelerFace.GetSurface<IPlane>();
					var s2 = supportFace2.ModelerFace.GetSurface<IPlane>();
					if (s1 != null && s2 != null)
					{
						var intersection = s1.Intersect(s2);
						if (intersection != null)
						{
							// Plane through the axis origin that contains the line where the two
							// support planes meet.
							var plane = Plane.Create(innerAxisPlane.Origin, intersection);
							// The step along the axis is the ratio of the two accuracy constants;
							// the test asks whether the axis origin moved that far along the axis
							// still lies in the plane above, i.e. whether the axis lies in that
							// plane.
							double epsilon = Accuracy.AngleAccuracy / Accuracy.LengthAccuracy;
							return plane.ContainsPoint(innerAxisPlane.Origin + epsilon * innerAxisPlane.Direction);
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Tries the get mold line.
		/// </summary>
		/// <param name="outside">If true, for outside, false for inside.</param>
		/// <param name="moldLine">The mold line.</param>
		/// <returns></returns>
		public bool TryGetMoldLine(bool outside, out ILine moldLine)
		{
			moldLine = null;
			if (bendFace == null || bendFace.IsDeleted)
				return false;
			var modelerFace = bendFace.ModelerFace;
			if (modelerFace == null || modelerFace.IsDeleted)
				return false;

			INominalFace innerFace, outerFace;
			double? innerRadius;
			// Needs the inner/outer pairing to know which side the stored bend face is on.
			if (!ComputeBendInformation(bendFace, thickness, out innerFace, out outerFace, out innerRadius))
			{
				return false;
			}
			var supportFaces1 = GetSupportFaces(supportEdge1);
			var supportFaces2 = GetSupportFaces(supportEdge2);
			if (supportFaces1.Count == 0 || supportFaces2.Count == 0)
				return false;
			// The support faces are found through bendFace, so they lie on the same side of the
			// sheet as bendFace.
			var supportFace1 = supportFaces1.GetFirstMember();
			var supportFace2 = supportFaces2.GetFirstMember();
			// When bendFace is on the side opposite the one requested, the support faces are
			// replaced by their thickness partners; e.g. asking for the outside line on a bend
			// built from its inner face uses the outer wall faces.
			if (((outside && innerFace == bendFace) || (!outside && outerFace == bendFace)))
			{
				supportFace1 = FindOffsetFace(supportFace1);
				supportFace2 = FindOffsetFace(supportFace2);
				if (supportFace1 == null || supportFace2 == null)
					return false;
			}

			var s1 = supportFace1.ModelerFace.GetSurface<IPlane>();
			var s2 = supportFace2.ModelerFace.GetSurface<IPlane>();
			if (s1 == null || s2 == null)
				return false;
			// Parallel support planes have no intersection, so a flat or 180-degree arrangement
			// yields no mold line.
			var intersection = s1.Intersect(s2);
			if (intersection == null)
				return false;

			// The axis check below uses the bend face on the requested side.
			var sameSideFace = outside ? outerFace.ModelerFace : innerFace.ModelerFace;

			// Surfaces without an axis skip the side check and accept the intersection as it is.
			if (sameSideFace.Surface is IHasAxis hasAxis)
			{
				var plane = Plane.Create(hasAxis.Origin, intersection);
				var innerAxisLine = plane.Intersect(new Plane(hasAxis.Origin, hasAxis.Direction));
				if (innerAxisLine == null)
					return false;

				// If the bend axis(A) points to the intersection of two supporting planes, this edge should not be the one we need.
				var sameSideMidPoint = FaceGeometry.MidPoint(sameSideFace);
				// pt1 is the face midpoint projected onto the line where the bisecting plane meets
				// the plane normal to the axis; pt2 is pt1 sent to the mold line and back onto
				// that same line.
				var pt1 = innerAxisLine.ProjectPoint(sameSideMidPoint).Point;
				var pt2 = intersection.ProjectPoint(pt1).Point;
				pt2 = innerAxisLine.ProjectPoint(pt2).Point;

				var vec1 = pt1 - pt2;
				var vec2 = pt1 - hasAxis.Origin;
				// A positive dot between pt1 - pt2 and pt1 - axis origin rejects the line; cone
				// faces skip this rejection.
				if ((Vector.Dot(vec1, vec2) > 0) && sameSideFace.SurfaceType != SurfaceType.Cone)
				{
					return false;
				}
			}

			moldLine = intersection;
			return true;
		}

		/// <summary>
		/// Gets the offset support edge.
		/// </summary>
		/// <param name="supportEdge">The support edge.</param>
		/// <returns></returns>
		public ICollection<INominalEdge> GetOffsetSupportEdge(IJunctionEdge supportEdge)
		{
			if (supportEdge != this.supportEdge1 && supportEdge != this.supportEdge2)
				return EmptyCollection<INominalEdge>.Default;

			var offsetFace = GetOffsetFace();
			if (offsetFace == null)
				return EmptyCollection<INominalEdge>.Default;

			var supportFaces = GetSupportFaces(supportEdge);
			if (CollectionHelper.IsEmpty(supportFaces))
				return EmptyCollection<INominalEdge>.Default;

			var offsetSupportEdges = new OblaLio.Collections.Set<INominalEdge>();
			foreach (var face in supportFaces)
			{
				var offsetSupportFace = FindOffsetFace(face);
				if (offsetSupportFace != null)
					offsetSupportEdges.AddRange(CollectionHelper.GetCommonValues(offsetSupportFace.Edges, offsetFace.Edges));
			}
			return offsetSupportEdges;
		}

		/// <summary>
		/// Tries the get radius.
		/// </summary>
		/// <param name="nomFace"></param>
		/// <param name="r">The resulting radius.</param>
		/// <returns></returns>
		public static bool TryGetRadius(INominalFace nomFace, out double r)
		{
			r = 0;
			if (nomFace == null || nomFace.IsDeleted)
				return false;
			var modelerFace = nomFace.ModelerFace;
			if (modelerFace == null || modelerFace.IsDeleted)
				return false;
			return SheetWrapper.GetMidRadius(modelerFace, out r);
		}

		/// <summary>
		/// Fails when the inner/outer pairing fails, because GetInnerFace then returns null.
		/// </summary>
		public bool TryGetInnerRadius(out double innerRadius)
		{
			return TryGetRadius(GetInnerFace(), out innerRadius);
		}

		public bool TryGetOuterRadius(out double outerRadius)
		{
			return TryGetRadius(GetOuterFace(), out outerRadius);
		}

		#endregion helpers

		#region statics
		/// <summary>
		/// Uses one representative nominal edge of the junction, so the face search in the main
		/// overload starts from that edge.
		/// </summary>
		public static SheetMetalBendGeometry Find(IJunctionEdge junctionEdge, double thickness)
		{
			return Find(junctionEdge.GetOneNominalEdge(), thickness, false);
		}

		/// <summary>
		/// Same search as Find but asks for the outer face of the pair, i.e. the convex side.
		/// </summary>
		public static SheetMetalBendGeometry FindConvex(IJunctionEdge junctionEdge, double thickness)
		{
			return Find(junctionEdge.GetOneNominalEdge(), thickness, true);
		}

		public static SheetMetalBendGeometry Find(IEvaluation eval, double thickness)
		{
			return Find(eval, thickness, false);
		}

		/// <summary>
		/// Finds the specified bend geometry based on origianl edge or face and thickness
		/// </summary>
		/// <param name="eval">INominalEdge or INominalFace</param>
		/// <param name="behavior">The behavior providing the thickness.</param>
		/// <returns>SheetMetalBendGeometry</returns>
		public static SheetMetalBendGeometry Find(IEvaluation eval, ISheetMetalBehavior behavior)
		{
			return Find(eval, behavior.Thickness);
		}

		/// <summary>
		/// Create a sheet metal bend geomtery instance if there is. 
		/// </summary>
		/// <param name="eval">The selection. Picked can be IJunctionEdge, IEdge or Face, if contact with more than one bend, null will be returned. </param>
		/// <param name="thickness"></param>
		/// <param name="needConvex">If true, the convert bend geometry will be returned, otherwise, it will be picked one based on selection.</param>
		/// <returns></returns>
		public static SheetMetalBendGeometry Find(IEvaluation eval, double thickness, bool needConvex)
		{
			// Find bend faces first
			INominalFace bendNomFace = null;

			// Try edge first
			INominalEdge bendNomEdge = eval as INominalEdge;
			// A selection that is neither a nominal edge nor a nominal face leaves bendNomFace
			// null and ends in null below.
			if (bendNomEdge != null)
			{
				if (bendNomEdge.IsDeleted)
				{
					// A deleted edge is replaced by its first survivor; with no survivors it stays
					// deleted and the check after the loop returns null.
					foreach (IEvaluation survivor in bendNomEdge.Survivors)
					{
						bendNomEdge = (INominalEdge) survivor;
						break;
					}
				}

				if (bendNomEdge.IsDeleted)
					return null;

				// The edge must touch exactly one non-planar face; a second curved face makes the
				// pick ambiguous and returns null.
				foreach (INominalFace face in bendNomEdge.Faces)
				{
					if (face.ModelerFace.SurfaceType != OblaLio.Geometry.SurfaceType.Plane)
					{
						if (bendNomFace == null)
						{
							bendNomFace = face;
						}
						else
						{
							return null;
						}
					}
				}
			}
			else
			{
				// Then face
				var eval1 = eval as INominalFace;
				if (eval1 != null)
				{
					// A planar face cannot be a bend, so picking one returns null at once.
					if (eval1.ModelerFace.SurfaceType == OblaLio.Geometry.SurfaceType.Plane)
					{
						return null;
					}
					bendNomFace = eval1;
				}
			}

			if (bendNomFace == null || bendNomFace.IsDeleted)
				return null;
			// With needConvex the face with the larger mid radius is used, e.g. radii 2 and 3 with
			// thickness 1 select the radius-3 face; a missing partner or unreadable radius returns
			// null.
			if (needConvex)
			{
				var alternativeFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(bendNomFace, thickness);
				if (alternativeFace == null)
					return null;
				if (!SheetWrapper.GetMidRadius(bendNomFace.ModelerFace, out double radius1))
					return null;
				if (!SheetWrapper.GetMidRadius(alternativeFace.ModelerFace, out double radius2))
					return null;
				if (radius2 > radius1)
				{
					bendNomFace = alternativeFace;
				}
			}

			// Support junctions come from the shared geometry helper; none means the face is not a
			// bend.
			var bendSupportEdges = SheetMetalGeometry.GetBendSupportEdges(bendNomFace);
			if (bendSupportEdges.Count == 0)
				return null;

			INominalFace nomFace = bendNomFace;
			var firstJunctionEdge = bendSupportEdges.GetFirstMember();
			IJunctionEdge secondJunctionEdge = null;
			// With two junctions the first and last members are used; more than two junctions are
			// not expected here, and only the first and last are kept.
			if (bendSupportEdges.Count == 2)
				secondJunctionEdge = bendSupportEdges.GetLastMember();

			SheetMetalBendGeometry bendGeometry = null;
			// When the picked edge lies on the boundary line of the second junction, the junctions
			// are swapped so Support1 is always the side the user picked.
			if (bendNomEdge != null && secondJunctionEdge != null)
			{
				if (secondJunctionEdge.IsBoundaryLineCoincident(bendNomEdge))
				{
					bendGeometry = new SheetMetalBendGeometry(nomFace, secondJunctionEdge, firstJunctionEdge, thickness);
				}
			}
			if (bendGeometry == null)
			{
				bendGeometry = new SheetMetalBendGeometry(nomFace, firstJunctionEdge, secondJunctionEdge, thickness);
			}

			// The unchecked constructor is used above, so validity is checked once here for both
			// orderings.
			if (!bendGeometry.IsValid())
				return null;

			return bendGeometry;
		}

		/// <summary>
		/// Gets the input body containing specific bend face.
		/// </summary>
		/// <returns>Nominal Body</returns>
		public INominalBody GetBendBody()
		{
			if (bendFace == null || bendFace.IsDeleted)
				return null;

			return bendFace.Parent;
		}

		/// <summary>
		/// Builds one thin cutting solid along the edges where the bend meets its supports and
		/// along selected side edges, one sheet per edge, sews each connected group, then merges
		/// the groups; bInflate picks the inflated sheet helper; any failure disposes all partial
		/// bodies and returns null.
		/// </summary>
		private ISolidBody CreateBendCutterByEdge(bool bInflate)
		{
			var bendCutterEdges = new Set<IEdge>();

			var bendNomFace = bendFace;
			var offsetBendNomFace = GetOffsetFace();

			// Works on whichever face of the pair carries an edge of Support1; if neither does, no
			// cutter can be built.
			if (!bendNomFace.Edges.Contains(supportEdge1.GetOneNominalEdge()))
			{
				bendNomFace = offsetBendNomFace;
				if (!bendNomFace.Edges.Contains(supportEdge1.GetOneNominalEdge()))
					return null;
			}

			var bendCutterOffsetFaceEdges = new Set<IEdge>();
			// Only outer loops are walked, so edges of inner loops such as holes never become
			// cutter edges.
			foreach (ILoop loop in LoopHelper.WalkOuterLoops(bendNomFace.ModelerFace.Loops))
			{
				foreach (IEdge edge in loop.Edges)
				{
					// Only edges with two fins, i.e. shared by two faces, can border a support or
					// side face.
					if (edge.Fins.Count == 2)
					{
						var designEdge = bendNomFace.Parent.Form.GetDesignEdge(edge);

						// Edges on a support junction, or lying on a support's boundary line, are
						// the main cut edges.
						if (supportEdge1.ContainsEdge(designEdge))
						{
							bendCutterEdges.Add(designEdge.ModelerEdge);
						}
						else if (supportEdge2 != null && supportEdge2.ContainsEdge(designEdge))
						{
							bendCutterEdges.Add(designEdge.ModelerEdge);
						}
						else if (supportEdge1.IsBoundaryLineCoincident(designEdge))
						{
							bendCutterEdges.Add(designEdge.ModelerEdge);
						}
						else if (supportEdge2 != null && supportEdge2.IsBoundaryLineCoincident(designEdge))
						{
							bendCutterEdges.Add(designEdge.ModelerEdge);
						}
						else
						{
							// Any other edge is kept for a second pass when its neighbour face
							// does not touch the offset bend face.
							var adjacentFace = bendNomFace.ModelerFace.GetAdjacentFace(designEdge.ModelerEdge);
							if (offsetBendNomFace != null && adjacentFace != null &&
								!offsetBendNomFace.ModelerFace.IsAdjacent(adjacentFace))
							{
								bendCutterOffsetFaceEdges.Add(designEdge.ModelerEdge);
							}
						}
					}
				}
			}

			// Here is the order in which the cut sequence works
			// 1. if one of two support faces is of cylinder type and there are no additional fillet faces bounding the 
			//    additional support face, then we could skip cutting the cylinder as we are not changing its geometry.
			// 2. if we find the corresponding offset face for a support face, we don't need to cut the support face.
			//    If the support face doesn't have an offset face, we remove it from the bendCutterEdge
			var modelerFaces = new Set<IFace>();
			// Iterates over a copy because edges are removed from the set inside the loop.
			foreach (var e in CollectionHelper.Copy(bendCutterEdges))
			{
				// we cut the edge connected to the support faces when its cooresponding offsetFace doesn't exist.
				// The Offset face cannot be searched out normally when:
				//  1. both of the supporting faces are cylinders and the bending centers are same, 
				//     for example, intersecting two cylinder cutter, both of the cylinder will be bend/unbend
				//  2. and one of them bends with the other alternately, where the suppport face(cylinder) to the 
				//     other support face(cylinder) instead of bending face.
				var supportFace = bendNomFace.ModelerFace.GetAdjacentFace(e);
				var supportNomFace = bendNomFace.Parent.Form.GetDesignFace(supportFace);
				// The support face's partner is looked up by relationship first and by geometric
				// search second.
				var offsetNomFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(supportNomFace, thickness)
									?? SheetMetalGeometry.SearchOffsetFace(bendNomFace.Parent, supportNomFace, thickness);
				// Edges whose support face has no partner are dropped from the cut; support faces
				// that do have one are remembered for the second pass.
				if (offsetNomFace == null)
				{
					bendCutterEdges.Remove(e);
				}
				else
				{
					modelerFaces.Add(supportFace);
				}
			}

			// For the edge with no offset face, cut the edge from offset face but not neighbor face of the bend
			foreach (var e in bendCutterOffsetFaceEdges)
			{
				var neighborFace = bendNomFace.ModelerFace.GetAdjacentFace(e);
				bool isNotInComputedFaces = false;
				foreach (var face in modelerFaces)
				{
					if (neighborFace.IsAdjacent(face))
					{
						isNotInComputedFaces = true;
						break;
					}
				}

				if (!isNotInComputedFaces)
				{
					// cut other normal profile faces.
					bendCutterEdges.Add(e);
				}
			}

			// Sewing the faces of the same two-face cutter body.
			var connectedEdgeGroups = CombineHelper.FindConnectedEdgeGroups(bendCutterEdges);
			if (connectedEdgeGroups == null || connectedEdgeGroups.Count == 0)
				return null;
			IList<ISolidBody> cutters = new List<ISolidBody>();
			bool bCutterCreated = true;
			foreach (ConnectedEdgeGroup bceg in connectedEdgeGroups)
			{
				IList<IEdge> refGroupEdges = bceg.GroupEdges;
				IList<ISolidBody> groupBodies = new List<ISolidBody>();
				IList<IEdge> alreadyUsedEdges = new List<IEdge>();

				foreach (IEdge e in refGroupEdges)
				{
					IEdge matchedEdge = null;
					// matchedEdge is the counterpart of e on the offset bend face, found as the
					// edge shared with the partner of e's neighbour face.
					if (offsetBendNomFace != null)
					{
						var nom_face = bendFace.Parent.Form.GetDesignFace(bendFace.ModelerFace.GetAdjacentFace(e));
						var nom_face_offset = SheetMetalGeometry.SearchOffsetFace(bendFace.Parent, nom_face, thickness);
						if (nom_face_offset == null)
						{
							// An edge whose neighbour has no partner gets no sheet at all in this
							// branch.
							continue;
						}

						var commonEdges = nom_face_offset.ModelerFace.GetCommonEdges(offsetBendNomFace.ModelerFace);
						if (commonEdges.Count == 1)
						{
							matchedEdge = commonEdges.GetFirstMember();
						}
						else if (commonEdges.Count > 1)
						{
							// With several shared edges, the one that contains the projections of
							// e's points at proportions 0.25, 0.33, 0.5, 0.67 and 0.75 wins.
							foreach (var oriEdge in commonEdges)
							{
								bool bMatched = true;
								foreach (var refPara in Walk.Over(new double[] {0.25, 0.33, 0.5, 0.67, 0.75}))
								{
									var refPt = e.EvalProportion(refPara).Point;
									var oriPt = oriEdge.ProjectPointToCurve(refPt).Point;

									if (!oriEdge.ContainsPoint(oriPt))
									{
										bMatched = false;
										break;
									}
								}

								if (bMatched)
								{
									matchedEdge = oriEdge;
									break;
								}
							}
						}
					}

					if (matchedEdge != null)
					{
						// Each offset edge is used once per group, so two edges mapping to the
						// same counterpart yield one sheet.
						if (alreadyUsedEdges.Contains(matchedEdge))
							continue;
						alreadyUsedEdges.Add(matchedEdge);
					}

					var newBody = bInflate
						? SheetMetalHelper.CreatebInflatedCuttingSheet(e, thickness, bendFace.ModelerFace, matchedEdge, refGroupEdges)
						: SheetMetalHelper.CreateCuttingSheet(e, thickness, bendFace.ModelerFace, matchedEdge, refGroupEdges);
					// A single failed sheet aborts everything: this group's bodies are disposed
					// here and earlier groups after the loop.
					if (newBody == null)
					{
						bCutterCreated = false;
						break;
					}
					groupBodies.Add(newBody);
				}
				if (!bCutterCreated)
				{
					foreach (var item in groupBodies)
					{
						item.Dispose();
					}
					groupBodies.Clear();
					break;
				}
				else
				{
					if (groupBodies.Count == 0)
						continue;
					// The first body sews the rest with a tolerance of ten times LengthAccuracy; a
					// group with one body skips sewing.
					var firstBody = groupBodies.GetFirstMember();
					groupBodies.Remove(firstBody);
					// If sewing fails, every body of the group is disposed before aborting.
					if (groupBodies.Count > 0 && !firstBody.Sew(groupBodies, 10 * Accuracy.LengthAccuracy, false, null))
					{
						firstBody.Dispose();
						foreach (var body in groupBodies)
						{
							body.Dispose();
						}
						bCutterCreated = false;
						break;
					}
					cutters.Add(firstBody);
				}
			}

			// On failure the finished group bodies are disposed as well, so no temporary solid is
			// left behind.
			if (!bCutterCreated)
			{
				foreach (ISolidBody body in cutters)
				{
					body.Dispose();
				}
				cutters.Clear();
				return null;
			}
			else
			{
				if (cutters.IsEmpty())
					return null;
				// Disjoint group bodies are merged into the first; if merging fails, all of them
				// are disposed and null is returned.
				var body = cutters.GetFirstMember();
				cutters.Remove(body);
				if(!body.CombineDisjoint(cutters))
				{
					body.Dispose();
					foreach (var groupBody in cutters)
					{
						groupBody.Dispose();
					}
					return null;
				}
				return body;
			}
		}

		/// <summary>
		/// Cutter for a bend that is not independent: one sheet per qualifying edge of the nominal
		/// face, combined as it goes; when exactly two edges get an offset counterpart, planar
		/// closing sheets are added between the two faces.
		/// </summary>
		private ISolidBody CreateBendCutterByEdgeFace()
		{
			var bendCutterEdges = new Set<IEdge>();

			var bendNomFace = bendFace;
			var nomForm = bendNomFace.Parent.Form;
			var offsetBendNomFace = GetOffsetFace();

			// Same face choice as in CreateBendCutterByEdge: the face of the pair that carries
			// Support1's edge.
			if (!bendNomFace.Edges.Contains(supportEdge1.GetOneNominalEdge()))
			{
				bendNomFace = offsetBendNomFace;
				if (!bendNomFace.Edges.Contains(supportEdge1.GetOneNominalEdge()))
					return null;
			}

			var bendCutterOffsetFaceEdges = new Set<IEdge>();

			// Walks all nominal edges of the face, not only outer loops as the other builder does.
			foreach (var edge in bendNomFace.Edges)
			{
				if (edge.ModelerEdge.Fins.Count == 2)
				{
					if (supportEdge1.ContainsEdge(edge))
					{
						bendCutterEdges.Add(edge.ModelerEdge);
					}
					else if (supportEdge2 != null && supportEdge2.ContainsEdge(edge))
					{
						bendCutterEdges.Add(edge.ModelerEdge);
					}
					else if (supportEdge1.IsBoundaryLineCoincident(edge))
					{
						// supprot edge 1 may have different boundary line with support edge edge
						bendCutterEdges.Add(edge.ModelerEdge);
					}
					else if (supportEdge2 != null && supportEdge2.IsBoundaryLineCoincident(edge))
					{
						// supprot edge 2 may have different boundary line with support edge edge
						bendCutterEdges.Add(edge.ModelerEdge);
					}
					else
					{
						var adjacentFace = bendNomFace.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
						if (offsetBendNomFace != null && adjacentFace != null &&
							!offsetBendNomFace.ModelerFace.IsAdjacent(adjacentFace))
						{
							bendCutterOffsetFaceEdges.Add(edge.ModelerEdge);
						}
					}
				}
			}

			// Unlike the edge-only builder, every neighbour across a cutter edge is kept, with no
			// check for a thickness partner.
			var modelerFaces = new Set<IFace>();
			foreach (var e in bendCutterEdges)
				modelerFaces.Add(bendNomFace.ModelerFace.GetAdjacentFace(e));

			// For the edge with no offset face, cut the edge from offset face but not neighbor face of the bend
			foreach (var e in bendCutterOffsetFaceEdges)
			{
				var neighborFace = bendNomFace.ModelerFace.GetAdjacentFace(e);
				bool bInComputedFaces = false;
				foreach (var face in modelerFaces)
				{
					if (neighborFace.IsAdjacent(face))
					{
						bInComputedFaces = true;
						break;
					}
				}

				// A side edge joins the cut only if its neighbour face touches none of those
				// neighbours.
				if (!bInComputedFaces)
				{
					//cut other normal profile faces.
					bendCutterEdges.Add(e);
				}
			}

			ISolidBody cutter = null;

			// isClosed is true when chaining the edges into composite curves gives one curve per
			// edge; in that case sheets are merged disjointly and never sewn.
			var refBendCutterEdges = OblaLio.Modeler.BaseCompositeCurveHelper<OblaLio.Modeler.CompositeCurve>.Create(bendCutterEdges);
			bool isClosed = refBendCutterEdges.Count == bendCutterEdges.Count;

			var oppositeEdges = new Dictionary<IEdge, IEdge>();
			foreach (var e in bendCutterEdges)
			{
				// reference is the matching edge on the offset bend face, if one can be found; it
				// stays null otherwise and the sheet is built without it.
				IEdge reference = null;
				if (offsetBendNomFace != null)
				{
					var sideFace = nomForm.GetDesignFace(bendFace.ModelerFace.GetAdjacentFace(e));
					var sideFaceOffset = SheetMetalGeometry.SearchOffsetFace(bendFace.Parent, sideFace, thickness);
					if (sideFaceOffset != null)
					{
						// Normal case: the partner of the side face shares exactly one edge with
						// the offset bend face.
						var commonEdges = sideFaceOffset.ModelerFace.GetCommonEdges(offsetBendNomFace.ModelerFace);
						if (commonEdges.Count == 1)
						{
							reference = commonEdges.GetFirstMember();
						}
					}
					else
					{
						// Without a partner, a support-edge side face that touches the offset bend
						// face directly supplies the common edge instead.
						if (offsetBendNomFace.AdjacentFaces.Contains(sideFace))
						{
							if (((supportEdge1 != null) && supportEdge1.NominalEdges.Contains(nomForm.GetDesignEdge(e)))
								|| ((supportEdge2 != null) && supportEdge2.NominalEdges.Contains(nomForm.GetDesignEdge(e))))
							{
								var commonEdges = sideFace.ModelerFace.GetCommonEdges(offsetBendNomFace.ModelerFace);
								if (commonEdges.Count == 1)
								{
									reference = commonEdges.GetFirstMember();
								}
							}
						}
					}
				}

				// Edges with a counterpart are recorded for the closing faces built after the
				// loop.
				if (reference != null)
					oppositeEdges.Add(e, reference);
				var newBody = SheetMetalHelper.CreateCuttingSheet(e, thickness, bendFace.ModelerFace, reference, null);
				if (newBody == null)
				{
					// A failed sheet disposes the cutter so far and returns null.
					if (cutter != null)
						cutter.Dispose();
					return null;
				}
				if (cutter == null)
				{
					cutter = newBody;
				}
				else if(!isClosed && cutter.Sew(CollectionHelper.Create(newBody), 10 * Accuracy.LengthAccuracy, false, null))
				{
					// If the cutter is a closed body, the sewing step is bypassed
				}
				else if (!cutter.CombineDisjoint(CollectionHelper.Create(newBody)))
				{
					cutter.Dispose();
					newBody.Dispose();
					return null;
				}
			}

			// Closing faces are built only when exactly two edges have counterparts; each of the
			// two entries drives one closing face.
			if (oppositeEdges.Count == 2)
			{
				foreach (var kv in oppositeEdges)
				{
					var firstEdge = kv.Key;
					var secondRefEdge = kv.Value;
					// With two entries, each filtered list holds the other entry's edge.
					var remainingMasterEdges = oppositeEdges.Keys.Filter(e => e != firstEdge);
					var remainingRefEdges = oppositeEdges.Values.Filter(e => e != secondRefEdge);

					if (remainingMasterEdges.Count == 0 || remainingRefEdges.Count == 0)
						continue;

					var firstMasterEdge = remainingMasterEdges.GetFirstMember();
					// lastMasterEdge holds the other entry's reference edge, where the walk on the
					// offset face stops.
					var lastMasterEdge = remainingRefEdges.GetFirstMember();

					var masterEdges = new List<IEdge>();
					var prevMasterEdge = EdgeHelper.GetPreviousEdge(firstEdge, bendFace.ModelerFace);
					// Walks the bend face loop backwards from the pair's edge until the other
					// master edge, collecting the edges between them.
					while (firstMasterEdge != prevMasterEdge)
					{
						masterEdges.Add(prevMasterEdge);
						prevMasterEdge = EdgeHelper.GetPreviousEdge(prevMasterEdge, bendFace.ModelerFace);
					}
					if (masterEdges.Count == 0)
						continue;

					IList<OblaLio.Modeler.IVertex> commonVertices;
					// sp is the vertex between the pair's edge and the first walked edge; ep is
					// the vertex between the other master edge and the last walked edge.
					EdgeHelper.TryGetCommonVertices(firstEdge, masterEdges.GetFirstMember(), out commonVertices);
					var snp = commonVertices.GetFirstMember();
					var sp = snp.Position;

					EdgeHelper.TryGetCommonVertices(firstMasterEdge, masterEdges.GetLastMember(), out commonVertices);
					var enp = commonVertices.GetFirstMember();
					var ep = enp.Position;

					var refMasterEdges = new List<IEdge>();
					var nextRefEdge = EdgeHelper.GetNextEdge(secondRefEdge, offsetBendNomFace.ModelerFace);
					// Walks the offset face loop forwards from the reference edge until the other
					// reference edge.
					while (lastMasterEdge != nextRefEdge)
					{
						refMasterEdges.Add(nextRefEdge);
						nextRefEdge = EdgeHelper.GetNextEdge(nextRefEdge, offsetBendNomFace.ModelerFace);
					}
					if (refMasterEdges.Count == 0)
						continue;

					EdgeHelper.TryGetCommonVertices(secondRefEdge, refMasterEdges.GetFirstMember(), out commonVertices);
					var srp = commonVertices.GetFirstMember();
					var sr = srp.Position;

					EdgeHelper.TryGetCommonVertices(lastMasterEdge, refMasterEdges.GetLastMember(), out commonVertices);
					var erp = commonVertices.GetFirstMember();
					var er = erp.Position;

					IList<OblaLio.Geometry.ITrimmedCurve> allCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
					foreach (var add in CollectionHelper.ConvertAll<IEdge, OblaLio.Geometry.ITrimmedCurve>(masterEdges))
						allCurves.Add(add);
					foreach (var add in CollectionHelper.ConvertAll<IEdge, OblaLio.Geometry.ITrimmedCurve>(refMasterEdges))
						allCurves.Add(add);

					// The closing face is planar; if the walked curves do not share one plane,
					// this pair is skipped.
					var planarPlane = GeometryHelper.GetPlane(allCurves);
					if (planarPlane == null)
						continue;

					IList<OblaLio.Geometry.ITrimmedCurve> curves = new List<OblaLio.Geometry.ITrimmedCurve>();
					// Off-plane end points are projected only when their vertex tolerance exceeds
					// LengthAccuracy, so exact vertices are left untouched.
					if (!planarPlane.ContainsPoint(sr) && srp.ComputePrecision() > OblaLio.Geometry.Accuracy.LengthAccuracy)
						sr = planarPlane.ProjectPoint(sr).Point;
					if (!planarPlane.ContainsPoint(sp) && snp.ComputePrecision() > OblaLio.Geometry.Accuracy.LengthAccuracy)
						sp = planarPlane.ProjectPoint(sp).Point;
					{
						// One boundary run is the segment from sr to sp followed by the walked
						// bend face edges.
						var curve = GeometryHelper.CreateCurveInSurface(planarPlane, sr, sp, (sp - sr).Direction);
						var curveInterval = OblaLio.Geometry.Interval.CreatePositive(curve.ProjectPoint(sr).Param, curve.ProjectPoint(sp).Param);
						curves.Add(OblaLio.Geometry.TrimmedCurve.Create(curve, curveInterval));
						foreach (var masterEdge in masterEdges)
						{
							curves.Add(OblaLio.Geometry.TrimmedCurve.Copy(masterEdge));
						}
					}

					if (!planarPlane.ContainsPoint(er) && erp.ComputePrecision() > OblaLio.Geometry.Accuracy.LengthAccuracy)
						er = planarPlane.ProjectPoint(er).Point;
					if (!planarPlane.ContainsPoint(ep) && enp.ComputePrecision() > OblaLio.Geometry.Accuracy.LengthAccuracy)
						ep = planarPlane.ProjectPoint(ep).Point;
					{
						// The other run is the segment from ep to er followed by the walked offset
						// edges in reverse, which closes the boundary loop.
						var curve = GeometryHelper.CreateCurveInSurface(planarPlane, ep, er, (er - ep).Direction);
						var curveInterval = OblaLio.Geometry.Interval.CreatePositive(curve.ProjectPoint(ep).Param, curve.ProjectPoint(er).Param);
						curves.Add(OblaLio.Geometry.TrimmedCurve.Create(curve, curveInterval));
						foreach (var masterEdge in Walk.InReverse(refMasterEdges))
						{
							curves.Add(OblaLio.Geometry.TrimmedCurve.Copy(masterEdge));
						}
					}

					// A sheet that cannot be built is skipped; a sheet that neither sews nor
					// combines is disposed and the remaining pairs are not tried, but the cutter
					// built so far is still returned.
					var tempBody = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(planarPlane, curves, OblaLio.Geometry.Accuracy.LengthAccuracy);
					if (tempBody != null)
					{
						if (!cutter.Sew(CollectionHelper.Create(tempBody), 10 * Accuracy.LengthAccuracy, false, null))
						{
							if (!cutter.CombineDisjoint(CollectionHelper.Create(tempBody)))
							{
								tempBody.Dispose();
								break;
							}
						}
					}
				}
			}

			return cutter;
		}

		/// <summary>
		/// Cuts an S-shaped pair of bends inside one transaction: cut the given bend, pick one new
		/// edge from each side, then re-find and cut a bend at each of those edges; the transaction
		/// commits only when every step succeeds.
		/// </summary>
		public static bool CutSBend(SheetMetalBendGeometry bendGeom, out INominalEdge firstEdge, out INominalEdge secondEdge, out INominalBody bendNomBody,
			ICollection<INominalEdge> additionalFirstEdges = null, ICollection<INominalEdge> additionalSecondEdges = null)
		{
			// The type of S-Bend could be:
			// 1. The S-Bend support each other alternately, We first try to cut the primary bend in order to expose the next bend.
			// 2. independent bend.

			firstEdge = secondEdge = null;
			bendNomBody = null;
			using (var transaction = new Transaction())
			{
				OblaLio.Collections.MultiValueDictionary<INominalBody, INominalEdge> bodyToEdges;
				// The first cut runs with no fragment or merge maps; bodyToEdges receives the new
				// edges on the separated bodies.
				bendNomBody = bendGeom.CutBend(out bodyToEdges, null, null, null);
				if (bendNomBody == null)
					return false;
				IList<NominalEdgeChain> chains = NominalEdgeChain.CreateChains(bodyToEdges.Values, false);
				// Fewer than two chains means the cut did not expose two sides, so the result body
				// is deleted and false returned.
				if (chains.Count < 2)
				{
					bendNomBody?.Delete();
					bendNomBody = null;
					return false;
				}
				if (chains.Count == 2)
				{
					// With two chains, the first edge of chain 0 and the last edge of chain 1 are
					// chosen; the other chain edges go to the optional lists.
					firstEdge = chains[0].Edges.GetFirstMember();
					secondEdge = chains[1].Edges.GetLastMember();

					// add additional edges to edge chain
					if (chains[0].Edges.Count != 1 && additionalFirstEdges != null)
					{
						foreach (var e in chains[0].Edges)
						{
							if (e != firstEdge)
							{
								additionalFirstEdges.Add(e);
							}
						}
					}

					if (chains[1].Edges.Count != 1 && additionalSecondEdges != null)
					{
						foreach (var e in chains[1].Edges)
						{
							if (e != secondEdge)
							{
								additionalSecondEdges.Add(e);
							}
						}
					}
				}
				else
				{
					// With more chains, secondEdge becomes the first edge found on a different
					// body than firstEdge; other edges are sorted into the optional lists by body.
					firstEdge = chains[0].Edges.GetFirstMember();
					foreach (var chain in chains)
					{
						foreach (var e in chain.Edges)
						{
							if (e != firstEdge && e != secondEdge)
							{
								if (e.Parent != firstEdge.Parent && secondEdge == null)
								{
									secondEdge = e;
								}
								else
								{
									if (additionalFirstEdges != null && e.Parent == firstEdge.Parent)
									{
										additionalFirstEdges.Add(e);
									}

									if (additionalSecondEdges != null && secondEdge != null && e.Parent == secondEdge.Parent)
									{
										additionalSecondEdges.Add(e);
									}
								}
							}
						}
					}
				}

				if (firstEdge == null || secondEdge == null)
				{
					bendNomBody?.Delete();
					bendNomBody = null;
					return false;
				}

				// Thickness is read before bendGeom is reassigned to the bends found at the new
				// edges.
				double thickness = bendGeom.BendThickness;

				// Try to cut first bend 
				bendGeom = Find(firstEdge, thickness);
				if (bendGeom != null)
				{
					bodyToEdges.Clear();
					bendNomBody?.Delete();
					bendNomBody = bendGeom.CutBend(out bodyToEdges, null, null, null);
					if (bendNomBody == null)
						return false;
					// More or fewer than one new edge is treated as a failed cut.
					if (bodyToEdges.Values.Count != 1)
					{
						bendNomBody?.Delete();
						bendNomBody = null;
						return false;
					}
					firstEdge = bodyToEdges.Values.GetFirstMember();
				}

				// Try to cut second bend 
				bendGeom = Find(secondEdge, thickness);
				if (bendGeom != null)
				{
					bodyToEdges.Clear();
					bendNomBody?.Delete();
					bendNomBody = bendGeom.CutBend(out bodyToEdges, null, null, null);
					if (bendNomBody == null)
						return false;
					if (bodyToEdges.Values.Count != 1)
					{
						bendNomBody?.Delete();
						bendNomBody = null;
						return false;
					}
					secondEdge = bodyToEdges.Values.GetLastMember();
				}
				transaction.Commit();
			}
			return true;
		}

		/// <summary>
		/// True when neither face of the pair has a sharp concave edge outside the support
		/// junctions; one such edge means the bend leans on another feature, and CutBend then uses
		/// the edge-face cutter.
		/// </summary>
		public bool IsIndependentBend()
		{
			// concave edge is likely to support each other, if it is true, we need to cut the support edge first
			foreach (var face in Walk.Over(bendFace, GetOffsetFace()))
			{
				foreach (var edge in face.Edges)
				{
					if ((supportEdge1 != null && supportEdge1.ContainsEdge(edge)) ||	// skip the first supporting edge
						(supportEdge2 != null && supportEdge2.ContainsEdge(edge)))		// skip the second suppoting edge
						continue;
					if (!edge.ModelerEdge.IsSmooth && edge.ModelerEdge.IsConcave)
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Method attempts to cut the input bend geometry and retrieve the proper bodies after the cut.
		/// </summary>
		/// <param name="bodyToEdges">multi pair value dictionary mapping a body to a collection of edges</param>
		/// <param name="faceFragmentToOriginal">dictionary containing (deleted) fragment faces to their original faces (for mold line operations)</param>
		/// <param name="mergedTopolToTarget">dictionary containing (deleted) faces or edges that were merged to a target evaluation object being present on the output nominal body</param>
		/// <returns>The output nominal body of containing bend face information (after performing this cut may be deleted with its components separated into a new nominal body).</returns>
		public INominalBody CutBend(out OblaLio.Collections.MultiValueDictionary<INominalBody, INominalEdge> bodyToEdges,
			Dictionary<INominalFace, INominalFace> faceFragmentToOriginal, IDictionary<ITopology, IEvaluation> mergedTopolToTarget)
		{
			var edgeToFragments = new OblaLio.Collections.MultiValueDictionary<INominalEdge, INominalEdge>();
			return CutBend(out bodyToEdges, faceFragmentToOriginal, mergedTopolToTarget, edgeToFragments);
		}

		/// <summary>
		/// Subtracts a cutter built around the bend from its body, maps old support and bend edges
		/// to the new edges by recorded midpoints, fills the optional maps, separates the pieces
		/// and returns the body that still holds the bend face.
		/// </summary>
		public INominalBody CutBend(out OblaLio.Collections.MultiValueDictionary<INominalBody, INominalEdge> bodyToEdges,
			Dictionary<INominalFace, INominalFace> faceFragmentToOriginal, IDictionary<ITopology, IEvaluation> mergedTopolToTarget,
			OblaLio.Collections.IMultiValueDictionary<INominalEdge, INominalEdge> edgeToFragments)
		{
			bodyToEdges = new OblaLio.Collections.MultiValueDictionary<INominalBody, INominalEdge>();

			// Independent bends use the edge cutter; bends with concave neighbours use the
			// edge-face cutter.
			var cutter = IsIndependentBend() ? CreateBendCutterByEdge(false) : CreateBendCutterByEdgeFace();
			if (cutter == null)
				return null;

			var bendBody = bendFace.Parent;
			// The cutter is wrapped as a nominal body under the same parent so the Boolean and the
			// tracker can act on it; it is deleted after use.
			var cutterBody = NominalBody.Create(bendBody.Parent, cutter);

			var returnSet = new OblaLio.Collections.Set<INominalBody>();

			// Midpoints and precisions are recorded before the Boolean, since the old edges are
			// replaced; the new edges are found later by closeness to these points.
			var supportEdge1Points = new Dictionary<INominalEdge, OblaLio.Collections.Pair<Point3D, double>>();
			var supportEdge2Points = new Dictionary<INominalEdge, OblaLio.Collections.Pair<Point3D, double>>();
			var remainingBendEdgePoints = new Dictionary<INominalEdge, OblaLio.Collections.Pair<Point3D, double>>();

			foreach (var n in supportEdge1.NominalEdges)
			{
				supportEdge1Points.Add(n, new OblaLio.Collections.Pair<Point3D, double>(n.ModelerEdge.MidPoint, n.ModelerEdge.Precision));
			}

			if (supportEdge2 != null)
			{
				foreach (var n in supportEdge2.NominalEdges)
				{
					supportEdge2Points.Add(n, new OblaLio.Collections.Pair<Point3D, double>(n.ModelerEdge.MidPoint, n.ModelerEdge.Precision));
				}
			}

			foreach (var face in Walk.Over(bendFace, GetOffsetFace()))
			{
				foreach (var n in face.Edges)
				{
					if (!supportEdge1.ContainsEdge(n))
					{
						if (supportEdge2 == null || !supportEdge2.ContainsEdge(n))
						{
							// Edges of both faces of the pair that are not on a support are
							// recorded for the fragment map.
							remainingBendEdgePoints.Add(n, new OblaLio.Collections.Pair<Point3D, double>(n.ModelerEdge.MidPoint, n.ModelerEdge.Precision));
						}
					}
				}
			}

			var returnEdge = new OblaLio.Collections.Set<INominalEdge>();

			var tracker = new BodyTracker(bendBody, cutterBody);
			tracker.IgnoreToolFaceColor = true;
			var masterBody = bendBody.Form.Body;
			var sheetBody = cutterBody.Form.Body;
			var options = new SheetMetalBooleanOptions(BooleanOperation.Subtract);
			// SplitBody and AllowNonManifold let the subtraction break the body into separate
			// pieces instead of failing.
			options.SplitBody = true;
			options.AllowNonManifold = true;
			var result = masterBody.Boolean(sheetBody, BooleanOperation.Subtract, options, tracker);

			if (!cutterBody.IsDeleted)
				cutterBody.Delete();

			// On failure a second attempt uses the inflated edge cutter; if that fails too, or
			// cannot be built, null is returned.
			if (!result)
			{
				// The opposite edge is selected as input. this will be happened if the selected face is of convex type,
				// and the face is near independent two-side bend
				cutter = CreateBendCutterByEdge(true);
				if (cutter != null)
				{
					cutterBody = NominalBody.Create(bendBody.Parent, cutter);
					sheetBody = cutterBody.Form.Body;
					// The tracker is replaced, so all later lookups see only the successful second
					// Boolean.
					tracker = new BodyTracker(bendBody, cutterBody);
					if (!masterBody.Boolean(sheetBody, BooleanOperation.Subtract, options, tracker))
					{
						if (!cutterBody.IsDeleted)
							cutterBody.Delete();
						return null;
					}
					if (!cutterBody.IsDeleted)
						cutterBody.Delete();
				}
				else
				{
					return null;
				}
			}

			// Support edges expect new edge pairs; the matched edges feed the result grouping
			// below.
			returnEdge.AddRange(FindNewPairOfEdges(bendBody, supportEdge1Points, tracker, edgeToFragments));

			if (supportEdge2 != null)
			{
				returnEdge.AddRange(FindNewPairOfEdges(bendBody, supportEdge2Points, tracker, edgeToFragments));
			}

			// Other bend edges only feed the fragment map, which is always supplied through the
			// short overload.
			FindNewNomEdges(bendBody, remainingBendEdgePoints, tracker, edgeToFragments);

			// Existing keys in the caller's map are kept, never overwritten.
			if (faceFragmentToOriginal != null)
			{
				foreach (var pair in tracker.FaceFragmentToOriginal)
				{
					if (!faceFragmentToOriginal.ContainsKey(pair.Key))
					{
						faceFragmentToOriginal.Add(pair.Key, pair.Value);
					}
				}
			}

			// Only deleted faces and edges merged into a surviving target are recorded, each
			// pointing at the target's nominal object.
			if (mergedTopolToTarget != null)
			{
				foreach (var pair in tracker.MergedFaces)
				{
					if (!pair.Key.IsDeleted)
					{
						var nom_face = bendBody.Form.GetDesignFace(pair.Key);
						foreach (var v in pair.Value)
						{
							if (v.IsDeleted)
							{
								if (!mergedTopolToTarget.ContainsKey(v))
								{
									mergedTopolToTarget.Add(v, nom_face);
								}
							}
						}
					}
				}

				foreach (var pair in tracker.MergedEdges)
				{
					if (!pair.Key.IsDeleted)
					{
						var nom_edge = bendBody.Form.GetDesignEdge(pair.Key);
						foreach (var v in pair.Value)
						{
							if (v.IsDeleted)
							{
								if (!mergedTopolToTarget.ContainsKey(v))
								{
									mergedTopolToTarget.Add(v, nom_edge);
								}
							}
						}
					}
				}
			}

			// Collects all separated bodies plus the original body if it survived.
			var bodies = tracker.SeparateBodies(null, true, true);
			returnSet.AddRange(bodies);

			if (!bendBody.IsDeleted)
				returnSet.Add(bendBody);

			foreach (var outputbody in returnSet)
			{
				ICollection<IEdge> openEdges;
				ICollection<IVertex> openVertices;
				// Any output body with open edges or vertices is split into manifold bodies; a
				// failed split returns null.
				if (outputbody.Form.Body.GetNonManifoldTopology(out openEdges, out openVertices))
				{
					// The non-manifold body will be separated and close all holes with manifold body
					ICollection<INominalBody> resultBodies;
					if (!NominalBody.TrySeparateNonManifoldBody(outputbody, out resultBodies))
						return null;
				}
			}

			// The result is the body now holding the bend face, or null if that face no longer
			// exists.
			var newBendNomBody = bendFace.IsAlive() ? bendFace.Parent : null;

			//divide the return set
			foreach (var edge in returnEdge)
			{
				var existBody = edge.Parent;
				if (existBody != newBendNomBody)
					bodyToEdges.Add(existBody, edge);
			}

			return newBendNomBody;
		}

		/// <summary>
		/// Returns the offset counterpart of an edge: the single edge that the neighbour across it
		/// shares with the offset face; zero or several candidates give null.
		/// </summary>
		public static IEdge FindOffsetEdge(IFace face, IEdge edge, IFace offsetFace)
		{
			var adjacentFace = face.GetAdjacentFace(edge);
			if (adjacentFace == null)
				return null;
			var commonEdges = adjacentFace.GetCommonEdges(offsetFace);
			if (commonEdges.Count == 1)
				return commonEdges.GetFirstMember();
			return null;
		}

		/// <summary>
		/// Orders the pair by which face carries refEdge; if refEdge is not on bendFace, the
		/// partner face is assumed to carry it. False when the bend face is deleted or the other
		/// face is missing.
		/// </summary>
		public bool FindBendFaces(INominalEdge refEdge, out INominalFace refBendFace, out INominalFace refBendOffsetFace)
		{
			refBendFace = refBendOffsetFace = null;
			if (bendFace == null || (bendFace).IsDeleted)
				return false;

			if (bendFace.Edges.Contains(refEdge))
			{
				refBendFace = bendFace;
				refBendOffsetFace = this.GetOffsetFace();
			}
			else
			{
				refBendFace = this.GetOffsetFace();
				refBendOffsetFace = bendFace;
			}

			if (refBendOffsetFace == null || (refBendOffsetFace).IsDeleted)
				return false;
			return true;
		}

		/// <summary>
		/// Finds nomedges of refEdgePrecision whose refPoint is close by. 
		/// </summary>
		/// <param name="refPoint">The specified refPoint.</param>
		/// <param name="refEdgePrecision">The specified precision.</param>
		/// <param name="nomBody">The Nominal Body.</param>
		/// <param name="edges">The edges to be descovered.</param>
		private static IEnumerable<INominalEdge> FindNomEdges(Point3D refPoint, double refEdgePrecision, INominalBody nomBody, IEnumerable<IEdge> edges)
		{
			var nomEdges = new OblaLio.Collections.Set<INominalEdge>();
			foreach (var edge in edges)
			{
				if (refPoint.IsInVicinity(edge.ProjectPoint(refPoint).Point, refEdgePrecision))
				{
					var nomEdge = nomBody.Form.GetDesignEdge(edge);
					if (nomEdge != null)
						nomEdges.Add(nomEdge);
				}
			}
			return nomEdges;
		}

		/// <summary>
		/// Finds nomedges of refEdgePrecision whose refPoint is close by. 
		/// </summary>
		/// <param name="refPoint">The specified refPoint.</param>
		/// <param name="refEdgePrecision">The specified precision.</param>
		/// <param name="nomBody">The Nominal Body.</param>
		/// <param name="bodyTracker">The bodyTracker to be manipulated.</param>
		public static ICollection<INominalEdge> FindNewEdges(INominalBody nomBody, Point3D refPoint, double refEdgePrecision, BodyTracker bodyTracker)
		{
			var nomEdges = new OblaLio.Collections.Set<INominalEdge>();
			if (bodyTracker == null)
				return nomEdges;

			nomEdges.AddRange(FindNomEdges(refPoint, refEdgePrecision, nomBody, new Set<IEdge>(bodyTracker.CreatedEdges, bodyTracker.ChangedEdges)));
			if (nomEdges.Count != 2)
			{
				nomEdges.Clear();
				foreach (var face in new Set<IFace>(bodyTracker.CreatedFaces, bodyTracker.ChangedFaces))
				{
					nomEdges.AddRange(FindNomEdges(refPoint, refEdgePrecision, nomBody, face.Edges));
				}
			}

			return nomEdges;
		}

		/// <summary>
		/// Fills the fragment map with edges near each recorded midpoint; without a map it does
		/// nothing.
		/// </summary>
		private static void FindNewNomEdges(INominalBody nomBody, Dictionary<INominalEdge, OblaLio.Collections.Pair<Point3D, double>> refPoints, BodyTracker bodyTracker,
			OblaLio.Collections.IMultiValueDictionary<INominalEdge, INominalEdge> edgeToFragments)
		{
			if (edgeToFragments == null)
				return;

			// Edges of every created or changed face are pooled together with created and changed
			// edges, so fragments are found even on faces that were only trimmed.
			var changedFaces = new OblaLio.Collections.Set<IFace>();
			changedFaces.AddRange(bodyTracker.CreatedFaces);
			changedFaces.AddRange(bodyTracker.ChangedFaces);

			var temporaryChangedEdges = new OblaLio.Collections.Set<IEdge>();
			foreach (var face in changedFaces)
			{
				temporaryChangedEdges.AddRange(face.Edges);
			}

			temporaryChangedEdges.AddRange(bodyTracker.CreatedEdges);
			temporaryChangedEdges.AddRange(bodyTracker.ChangedEdges);
			foreach (var refPoint in refPoints)
			{
				var nomEdges = FindNomEdges(refPoint.Value.First, refPoint.Value.Second, nomBody, temporaryChangedEdges);
				edgeToFragments.AddRange(refPoint.Key, nomEdges);
			}
			return;
		}

		/// <summary>
		/// Runs FindNewEdges for each recorded support midpoint, returns the union and, when given,
		/// maps each old edge to its matches.
		/// </summary>
		public static ICollection<INominalEdge> FindNewPairOfEdges(INominalBody nomBody, Dictionary<INominalEdge, OblaLio.Collections.Pair<Point3D, double>> refPoints, BodyTracker bodyTracker,
			OblaLio.Collections.IMultiValueDictionary<INominalEdge, INominalEdge> supportEdgeToFragments)
		{
			var changedEdges = new OblaLio.Collections.Set<INominalEdge>();
			foreach (var refPoint in refPoints)
			{
				var matchedEdges = FindNewEdges(nomBody, refPoint.Value.First, refPoint.Value.Second, bodyTracker);
				changedEdges.AddRange(matchedEdges);
				if (supportEdgeToFragments != null)
				{
					supportEdgeToFragments.AddRange(refPoint.Key, matchedEdges);
				}
			}

			return changedEdges;
		}


		/// <summary>
		///  Compute the transformation(s) used for cylindrical bend to be unfolded.
		/// </summary>
		/// <param name="behavior">behavior of sheet metal(Not changed)</param>
		/// <param name="anchorSupport">edge used to get CoonectedBodiesTransform instance(Not changed)</param>
		/// <param name="n1">The out direction at the middle of anchor support, it could be in-bended direction or out-bended direction.(Not changed)</param>
		/// <param name="anchorCbt">Constrained bend tangent direction. (Not changed)</param>
		/// <param name="concave">true for concave bending, false for convex bending.(Not changed)</param>
		/// <param name="bendUnfoldParameters">Parameters to be tuned(Not changed)</param>
		/// <param name="angle"></param>
		/// <param name="bendStepToUnfoldInfo">data to compute the translation and rotation of unfolding(Not changed)</param>
		/// <param name="trans">transform instance pair</param>
		/// <returns></returns>
		public bool ComputeCylindricalBendTransform(ISheetMetalBehavior behavior, IEdge anchorSupport, Direction n1, Direction anchorCbt, bool concave,
			BendUnfoldParameters bendUnfoldParameters, double angle, IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo, out Matrix trans)
		{
			trans = Matrix.Identity;
			var cyl = bendFace.ModelerFace.GetGeometry<IHasAxisGeometry>();
			if (cyl == null)
				return false;

			var planarPt = cyl.Origin;
			var planarPtCBTDir = Vector.Cross(n1, anchorCbt).Direction;
			if (!concave)
				planarPtCBTDir = -planarPtCBTDir;

			// Parallel n1 and anchorCbt give a zero cross product, and no rotation axis can be
			// formed.
			if (planarPtCBTDir.IsZero)
				return false;

			double radius;
			if (!TryGetInnerRadius(out radius))
				return false;

			double bendAllowance, bendDeduction;
			// The override replaces only the allowance; the angle passed to the step computation
			// stays as measured.
			if (!ComputeBendAllowance(behavior, angle, bendUnfoldParameters.VeeDieWidth, radius, thickness, out bendAllowance, out bendDeduction))
				return false;
			// Here, We want to get the exact angle and allow but not adjust the normal angle and allow
			if (bendUnfoldParameters.OverrideBendAllowance != null)
				bendAllowance = bendUnfoldParameters.OverrideBendAllowance.Value;

			ComputeBendStepInfo(null, bendUnfoldParameters, angle, bendAllowance, radius, concave, bendStepToUnfoldInfo);

			var rotationTransform = Matrix.CreateRotationAboutAxis(new Line(planarPt, planarPtCBTDir), angle);

			trans = ComputeCylBendStepTransforms(bendUnfoldParameters, concave, anchorSupport, planarPt, rotationTransform, planarPtCBTDir, n1, bendStepToUnfoldInfo);

			return true;
		}


		/// <summary>
		/// Angle of a bend with one support: the angle between the radial vectors to the anchor
		/// midpoint and to the face centre at parameters (0.5, 0.5), doubled; e.g. 45 degrees
		/// between them gives 90.
		/// </summary>
		public static bool ComputeBendArcAngleForSingleSupportBend(INominalEdge anchorNomEdge, INominalFace bendFace, out double angle)
		{
			angle = 0.0;
			if (anchorNomEdge == null || bendFace == null || anchorNomEdge.IsDeleted || bendFace.IsDeleted)
				return false;

			var axisGeom = bendFace.ModelerFace.GetGeometry<IHasAxisGeometry>();
			if (axisGeom == null)
				return false;
			var mp = anchorNomEdge.ModelerEdge.MidPoint;
			var cp = bendFace.ModelerFace.EvalProportion(0.5, 0.5).Point;
			var axis = new Line(axisGeom.Origin, axisGeom.Direction);
			var mpVec = mp - axis.ProjectPoint(mp).Point;
			var cpVec = cp - axis.ProjectPoint(cp).Point;
			if (!Vector.TryGetAngleBetween(mpVec, cpVec, out double bendArc))
				return false;
			angle = 2.0 * bendArc;
			return true;
		}

		/// <summary>
		/// Chooses the other support, the concave/convex sign and the surface type, then builds the
		/// unfold transform; the bend angle is returned positive for concave and negative for
		/// convex.
		/// </summary>
		public bool ComputeUnfoldTransform(ISheetMetalBehavior behavior, INominalEdge anchorNomEdge, BendUnfoldParameters bendUnfoldParameters,
			IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo, out double? avRadius, out Matrix trans, out double bendAngle)
		{
			trans = Matrix.Identity;
			bendAngle = 0.0;
			avRadius = null;

			var anchorModelEdge = anchorNomEdge.ModelerEdge;

			ILine refLine;
			// The anchor edge must be straight, since it acts as the bend line.
			if (!EdgeHelper.IsLinearEdge(anchorModelEdge, out refLine))
				return false;

			if (bendFace == null || bendFace.IsDeleted)
				return false;

			// A single-support bend only gets its arc angle; trans stays the identity.
			if (supportEdge2 == null)
			{
				// Need to Consider a special situation this bend face may connect with no bend faces
				// Since it it is only a single bend and the support edge is a truely edge shared by two not seamless neighbor faces.
				if (SheetMetalGeometry.HasNoOtherSmoothEdges(bendFace, supportEdge1.NominalEdges))
				{
					return ComputeBendArcAngleForSingleSupportBend(anchorNomEdge, bendFace, out bendAngle);
				}
				else
					// Not compute Unfold and return false also
					return false;
			}
			// The support that does not contain the anchor edge is the one that moves during
			// unfolding.
			var otherSupport = supportEdge1.ContainsEdge(anchorNomEdge) ? supportEdge2.GetOneNominalEdge() : supportEdge1.GetOneNominalEdge();
			if (otherSupport == null)
				return false;
			var otherSupportModelEdge = otherSupport.ModelerEdge;

			OblaLio.Geometry.Direction cbtOut_dir, cbtIn_dir;
			if (!EdgeHelper.TryGetCrossBoundaryTangent(bendFace.ModelerFace, anchorModelEdge, 0.5, out cbtIn_dir, out cbtOut_dir))
				return false;
			// The inward tangent is reversed before being passed as the constraint direction for
			// cylinders.
			cbtIn_dir = -cbtIn_dir;

			var n1 = FaceGeometry.Normal(bendFace.ModelerFace, otherSupportModelEdge.MidPoint);

			// Equal out tangent and normal at the other support is treated as degenerate and
			// rejected.
			if (cbtOut_dir.IsSameAs(n1))
				return false;

			double trueBendAngle;
			if (!ComputeBendArcAngle(out trueBendAngle))
				return false;

			Vector cbtToCenter = otherSupportModelEdge.MidPoint - anchorModelEdge.MidPoint;
			// Concave when the vector from anchor to other support points along the out tangent.
			bool concave = Vector.Dot(cbtToCenter.Direction, cbtOut_dir) > 0;

			bendAngle = trueBendAngle;
			if (!concave)
				bendAngle = -bendAngle;

			var typeCylinder = false;
			if (BendType == BendGeometryType.Cylinder)
			{
				// Spline bends match none of these branches and return false with the identity
				// transform.
				typeCylinder = ComputeCylindricalBendTransform(behavior, anchorModelEdge, cbtOut_dir, cbtIn_dir, concave, bendUnfoldParameters, trueBendAngle, bendStepToUnfoldInfo, out trans);
			}
			else if (BendType == BendGeometryType.Cone)
			{
				typeCylinder = ComputeConicalTransform(behavior, bendFace, anchorNomEdge, otherSupport, bendUnfoldParameters, trueBendAngle, bendStepToUnfoldInfo, out trans);
			}
			else if (BendType == BendGeometryType.GeneralizedCone)
			{
				typeCylinder = ComputeConicalTransform2(behavior, bendFace, anchorNomEdge, otherSupport, bendUnfoldParameters, trueBendAngle, bendStepToUnfoldInfo, out trans);
			}

			if (typeCylinder)
			{
				if (bendUnfoldParameters.OverrideBendAllowance != null
					&& !Accuracy.AngleIsZero(trueBendAngle))
				{
					// Average radius from the override, e.g. allowance 3.1416 over a quarter turn
					// of 1.5708 gives 2.
					avRadius = bendUnfoldParameters.OverrideBendAllowance / Math.Abs(trueBendAngle);
				}
			}
			return typeCylinder;
		}

		/// <summary>
		/// Returns step indices sorted by Order, with index as tie-break so equal orders keep their
		/// list order; e.g. orders [2, 1, 1] give [1, 2, 0].
		/// </summary>
		private List<int> SortBendSteps(IList<SheetMetalBendStep> bendSteps)
		{
			var index = new List<int>();
			for (int i = 0; i < bendSteps.Count; i++)
				index.Add(i);

			index.Sort(delegate(int a, int b) {
				int oa = bendSteps[a].Order;
				int ob = bendSteps[b].Order;
				if (oa < ob) return -1;
				if (oa > ob) return 1;
				// for equal order values, order by index
				if (a < b) return -1;
				if (a > b) return 1;
				return 0;
			});
			return index;
		}

		/// <summary>
		/// Derives K from the step allowance, BA = angle x (r1 + K t), moves it toward 0.5 in
		/// proportion to the covered angle, then builds a cylinder radius or solves a partial cone.
		/// </summary>
		private BendStepUnfoldInfo ComputePartialBendInfo(ICone alignedCone, double r1, double fullAngle, double bendAllowance, double partialAngle, bool concave)
		{
			double angleRatio = partialAngle / fullAngle;
			// Example: r1 = 2, t = 1, angle pi/2, BA = 3.77 gives K = 0.4; an angle ratio of 0.5
			// then gives 0.45.
			var kFactor = ((bendAllowance / fullAngle) - r1) / thickness;

			// Apply angle ratio to K Factor around default value(0.5)
			double actualKFactor = 0.5 + ((kFactor - 0.5) * angleRatio);
			double actualBendAllowance = bendAllowance;

			if (BendType == BendGeometryType.Cylinder)
			{
				// With the numbers above and a partial angle of pi/4: 3.77 / 0.785 = 4.8, minus
				// 0.45 gives 4.35.
				var radius = actualBendAllowance / partialAngle - actualKFactor * thickness;

				// The radius never drops below the default U-bend radius for this thickness.
				var defaultRadius = SheetMetalHelper.GetDefaultUBendRadius(thickness);
				if (radius < defaultRadius)
					radius = defaultRadius;

				// The stored radius is the inner one for concave steps and the outer one for
				// convex steps.
				var actualRadius = concave ? radius : radius + thickness;
				return new BendStepUnfoldInfo(actualRadius, partialAngle, bendAllowance);
			}

			else if (BendType == BendGeometryType.Cone)
			{
				// Cone steps need the aligned cone; without it no info is produced.
				if(alignedCone == null)
				{
					return null;
				}

				double halfAngle;
				double partialAngleAboutAxis;
				double baseRadius;

				// The aligned cone is scaled by GetConeScale to stand for the neutral layer before
				// solving.
				var coneSaleCoefficient = GetConeScale(alignedCone, kFactor, thickness, !concave);
				var scaledInnerCone = new Cone(alignedCone.Origin, alignedCone.DirX, alignedCone.DirY, (alignedCone.Radius * coneSaleCoefficient), alignedCone.HalfAngle);
				if (!TryComputePartialConeRadius(scaledInnerCone, actualBendAllowance, angleRatio, out baseRadius, out halfAngle, out partialAngleAboutAxis))
					return null;

				var actualRadius = baseRadius - actualKFactor * thickness;
				if (!concave)
					actualRadius += thickness;

				var unfoldInfo = new BendStepUnfoldInfo(actualRadius, partialAngleAboutAxis, bendAllowance);
				// The sign of the aligned cone's half angle carries over to the result.
				unfoldInfo.HalfAngle = alignedCone.HalfAngle < 0.0 ? -halfAngle : halfAngle;
				return unfoldInfo;
			}
			return null;
		}

		/// <summary>
		/// Angle between the cone normals at u = 0 and at u = angleAboutAxis, measured about the
		/// reversed U derivative, plus whole turns; e.g. 7 radians adds one full turn of 2 pi.
		/// </summary>
		private bool GetConeSuportPlanesAngle(ICone con, double angleAboutAxis, out double supportAngle)
		{
			var coeX = Math.Floor(angleAboutAxis / (2 * Math.PI));

			var originSurfEvaluation = con.EvaluateMath(new ParamUV(0, 0));
			var surfEvaluation2 = con.Evaluate(new ParamUV(angleAboutAxis, 0));
			if (!AngleHelper.TryGetAngle(originSurfEvaluation.Normal, surfEvaluation2.Normal, -originSurfEvaluation.UDerivative.Direction, out supportAngle))
			{
				return false;
			}

			supportAngle = supportAngle + coeX * 2 * Math.PI;
			return true;
		}

		/// <summary>
		/// Searches for a half angle that keeps slant length and neutral arc length but makes the
		/// angle between support planes equal partialFactor times the original angle; outputs stay
		/// -1 when false.
		/// </summary>
		private bool TryComputePartialConeRadius(ICone neutralCone, double neutralLength, double partialFactor,
			out double baseRadius, out double halfAngle, out double partialAngleAboutAxis)
		{
			baseRadius = -1;
			halfAngle = -1;
			partialAngleAboutAxis = -1;
			if (neutralCone == null)
				return false;

			// The angle around the axis is arc length over radius.
			var neutralAngleAboutAxis = neutralLength / (neutralCone.Radius);
			if (!GetConeSuportPlanesAngle(neutralCone, neutralAngleAboutAxis, out double angle))
			{
				return false;
			}
			double angleTarget = angle * partialFactor;

			var halfAngleTemp = Math.Abs(neutralCone.HalfAngle);
			var pt_apex = neutralCone.Apex;
			var pt_zero = neutralCone.Evaluate(new ParamUV(0, 0)).Point;
			var l2 = Point3D.GetDistanceOfTwoPoints(pt_apex, pt_zero);
			// First step: half the half angle when opening past the original, otherwise half its
			// complement.
			var deltaAngle = partialFactor > 1 ? 0.5 * halfAngleTemp : 0.5 * (Math.PI / 2 - halfAngleTemp);
			ICone tempcone = neutralCone;
			// closing records the last search direction; each reversal halves the step, giving a
			// bisection-like search.
			bool closing = neutralAngleAboutAxis > angleTarget;

			var count = 0;
			var angleAboutAxisTemp = neutralAngleAboutAxis;
			var angleAccuracy = 0.0001 * Accuracy.AngleAccuracy;
			// Stops at the tolerance, when the half angle leaves (0, pi/2), when the step
			// underflows, after 100 steps, or near pi/2.
			while (Math.Abs(angle - angleTarget) > angleAccuracy &&
				halfAngleTemp > 0 &&
				halfAngleTemp < Math.PI / 2
				)
			{
				// the delta accuracy(1e-8) should less than 5e-8 *0.17 = 8.5000000000000008e-09, otherwise the dealtAngle could not run to zero forever
				// this issue could cuase bending unfold erroneous, because the unfold error or the increasing error of angle accuracy.
				if (Math.Abs(deltaAngle) < Accuracy.DoubleAccuracy)
					break;

				if (count++ > 100) //Aoid oscillating forever. But which could not be reached all the cases.
					break;
				if (Math.Abs(Math.PI / 2 - halfAngleTemp) < angleAccuracy)
				{
					// sloved the issue caused by precision problems
					halfAngleTemp = Math.PI / 2 - Accuracy.AngleAccuracy;
					break;
				}

				if (angle > angleTarget)
				{
					if (!closing)
					{
						deltaAngle = 0.5 * deltaAngle;
						closing = true;
					}

					// The step is halved until the half angle stays below pi/2.
					while (halfAngleTemp + deltaAngle >= Math.PI / 2 && deltaAngle > 2.0 * angleAccuracy)
					{
						deltaAngle /= 2;
					}
					halfAngleTemp += deltaAngle;
				}
				else
				{
					if (closing)
					{
						deltaAngle = 0.5 * deltaAngle;
						closing = false;
					}
					// The step is halved until the half angle stays above zero.
					while (halfAngleTemp - deltaAngle <= 0 && deltaAngle > 2 * angleAccuracy)
					{
						deltaAngle /= 2;
					}
					halfAngleTemp -= deltaAngle;
				}

				// at present, the opening of cone is mornal, not reversed
				var pt2_apex = tempcone.Apex - l2 * Math.Cos(halfAngleTemp) * neutralCone.Direction;
				// The new radius is slant length times the sine of the half angle, so the slant
				// length stays fixed.
				var radiusTempTemp = l2 * Math.Sin(halfAngleTemp);
				tempcone = new Cone(pt2_apex, neutralCone.DirX, neutralCone.DirY, radiusTempTemp, halfAngleTemp);

				angleAboutAxisTemp = neutralLength / radiusTempTemp;
				if (!GetConeSuportPlanesAngle(tempcone, angleAboutAxisTemp, out angle))
				{
					return false;
				}
			}

			// A half angle outside (0, pi/2) is a failure.
			if (!(halfAngleTemp > 0) || !(halfAngleTemp < Math.PI / 2))
			{
				return false;
			}

			partialAngleAboutAxis = angleAboutAxisTemp;
			halfAngle = halfAngleTemp;
			baseRadius = tempcone.Radius;
			return true;
		}

		/// <summary>
		/// Splits the full angle and allowance across bend steps by their shares, limits the
		/// covered angle to the partial bend ratio, and stores one entry per step; steps beyond the
		/// covered angle become flat entries with no radius.
		/// </summary>
		private void ComputeBendStepInfo(ICone alignedCone, BendUnfoldParameters bendUnfoldParameters, double fullAngle, double fullBendAllowance,
			double r1, bool concave, IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo)
		{
			double shareOfAngleSum = 0.0;
			double shareOfAllowanceSum = 0.0;

			// Indices from SortBendSteps refer to this array, which is built from the same step
			// list.
			var bendSteps = bendUnfoldParameters.BendSteps.ToArray();
			foreach (var bendStep in bendSteps)
			{
				shareOfAngleSum += bendStep.ShareOfAngle;
				shareOfAllowanceSum += bendStep.ShareOfAllowance;
			}

			double partialAngle, partialAllowance;
			// Example: full 90 degrees, two equal shares, 60 degrees covered: the first step bends
			// 45 and the second 15; with 30 covered the first bends 30 and the second is flat.
			double totalRemainingAngle = bendUnfoldParameters.PartialBendRatio.GetPartialAngle(Math.Abs(fullAngle));

			double partialBendcoefficient = 1;
			// In the Over state every step angle is scaled by the ratio value.
			if (bendUnfoldParameters.PartialBendRatio.State == PartialBendState.Over)
				partialBendcoefficient = bendUnfoldParameters.PartialBendRatio.Value;

			var remainingBendAngle = totalRemainingAngle;

			var sorted = SortBendSteps(bendUnfoldParameters.BendSteps);

			var tempBendStepToUnfoldInfo = new Dictionary<SheetMetalBendStep, BendStepUnfoldInfo>();
			foreach (int i in sorted)
			{
				var bendStep = bendSteps[i];
				partialAngle = Math.Abs(fullAngle) * bendStep.ShareOfAngle / shareOfAngleSum;
				partialAllowance = fullBendAllowance * bendStep.ShareOfAllowance / shareOfAllowanceSum;

				BendStepUnfoldInfo info;
				if (remainingBendAngle > Accuracy.AngleAccuracy)
				{
					var anglePerBend = partialAngle;
					if (remainingBendAngle < partialAngle)
						anglePerBend = remainingBendAngle;
					info = ComputePartialBendInfo(alignedCone, r1, partialAngle, partialAllowance, anglePerBend*partialBendcoefficient, concave);
				}
				else
				{
					info = new BendStepUnfoldInfo(null, partialAngle*partialBendcoefficient, partialAllowance);
				}
				tempBendStepToUnfoldInfo.Add(bendStep, info);
				remainingBendAngle -= partialAngle;
			}
			// Existing entries for these steps are replaced, so stale info from an earlier pass is
			// dropped.
			foreach (var bendStep in bendUnfoldParameters.BendSteps)
			{
				if (bendStepToUnfoldInfo.ContainsKey(bendStep))
				{
					bendStepToUnfoldInfo.Remove(bendStep);
				}
				bendStepToUnfoldInfo.Add(bendStep, tempBendStepToUnfoldInfo[bendStep]);
			}
		}

		/// <summary>
		/// Composes the step transforms for a cylinder: bent steps rotate by minus their angle
		/// about an axis offset by their radius from a frame on the anchor support; flat steps
		/// translate by their allowance.
		/// </summary>
		private Matrix ComputeCylBendStepTransforms(BendUnfoldParameters bendUnfoldParameters, bool concave,
				IEdge anchorSupport, Point3D origin, Matrix rotationTransform, Direction axisDir, Direction n1, IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo)
		{
			var projectedPt = anchorSupport.ProjectPoint(origin).Point;
			var projectedPtDir = concave ? Vector.Cross(axisDir, n1).Direction : Vector.Cross(axisDir, -n1).Direction;
			var projectedFrame = new Frame(projectedPt, projectedPtDir, axisDir);

			var transCurrAlonAxis = Matrix.Identity;
			// Steps run in reverse, each new transform multiplied on the left; the overall
			// rotation is multiplied on the right at the end.
			foreach (var bendStep in Walk.InReverse(bendUnfoldParameters.BendSteps))
			{
				var info = bendStepToUnfoldInfo[bendStep];

				Matrix t;
				if (info.Radius != null)
				{
					var rotationAxis = new Line(projectedFrame.Origin + projectedFrame.DirZ * (double)info.Radius, axisDir);
					t = Matrix.CreateRotationAboutAxis(rotationAxis, -info.Angle);
					// The axis is stored on the step info, reversed for convex steps.
					info.AxisLine = concave ? rotationAxis : rotationAxis.Reverse as ILine;
				}
				else
				{
					var k = info.Allowance;
					t = Matrix.CreateTranslation(projectedFrame.DirX * k);
				}
				transCurrAlonAxis = t * transCurrAlonAxis;
			}
			return transCurrAlonAxis * rotationTransform;
		}

		/// <summary>
		/// Conical counterpart of the cylinder step composition; bent steps rotate about a line set
		/// from radius and half angle, flat steps rotate in the unrolled plane.
		/// </summary>
		private Matrix ComputeConicalBendStepTransforms(ICone alignedCone, BendUnfoldParameters bendUnfoldParameters, bool concave,
				Direction n1, double angle, double scale, IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo, Matrix transformToConeFrame)
		{
			var axisLoc = alignedCone.Axis.Origin;
			var axisDir = alignedCone.Axis.Direction;
			var bendLine = new Line(axisLoc, axisDir);

			var transCurrAlonAxis = Matrix.Identity;
			foreach (var bendStep in Walk.InReverse(bendUnfoldParameters.BendSteps))
			{
				var info = bendStepToUnfoldInfo[bendStep];

				if (info.Radius != null)
				{
					var bendRadius = (double) info.Radius;
					double absoluteHalfAngle = (double) Math.Abs(info.HalfAngle);

					// Calculate the displacement around the apex
					var planeCenter = alignedCone.Evaluate(new ParamUV(0, 0)).Point;
					var planeApexToBasePlaneCenter = alignedCone.Apex;
					Direction perpToPlaneAxis;

					if (concave)
					{
						perpToPlaneAxis = n1;
					}
					else
					{
						perpToPlaneAxis = -n1;
					}

					// Two points, one along the line toward the apex and one offset along the
					// signed normal, define the rotation axis line for this step.
					var planeCenterRadiusPoint = planeCenter + bendRadius / Math.Sin(absoluteHalfAngle) * (planeApexToBasePlaneCenter - planeCenter).Direction;
					var bendRadiusPoint = planeCenter + bendRadius / Math.Cos(absoluteHalfAngle) * perpToPlaneAxis;
					var rotationAxisLine = new Line(bendRadiusPoint, (bendRadiusPoint - planeCenterRadiusPoint).Direction);

					// Use the projection of the base plane's center onto the to-be-bend plane to establish the v-Axis
					var rotationAxis = rotationAxisLine.ProjectPoint(planeCenter).Point;

					// A negative half angle reverses the axis direction.
					var arcAngleLineRealDir = info.HalfAngle < 0.0
						? new Line(rotationAxis, (Direction) (-(rotationAxisLine.Direction)))
						: new Line(rotationAxis, (Direction) rotationAxisLine.Direction);

					info.AxisLine = arcAngleLineRealDir;
					transCurrAlonAxis = Matrix.CreateRotationAboutAxis(arcAngleLineRealDir, info.Angle) * transCurrAlonAxis;
				}
				else
				{
					// Flat steps rotate about the apex mapped to the plane by angle times sin(half
					// angle), conjugated by the cone-frame transform.
					var pt = SheetWrapper.MapConePointToPlanePoint(alignedCone, alignedCone.Apex, scale, true);
					var rotationAxisPlane = new Line(pt, -Direction.DirZ);
					var bendAngleAboutAxis = info.Angle * Math.Sin(alignedCone.HalfAngle);
					transCurrAlonAxis = transformToConeFrame * Matrix.CreateRotationAboutAxis(rotationAxisPlane, bendAngleAboutAxis) * transformToConeFrame.Inverse
							* transCurrAlonAxis;
				}
			}

			// The overall rotation about the cone axis uses minus the full angle.
			var rotationTransform = Matrix.CreateRotationAboutAxis(bendLine, -angle);

			return transCurrAlonAxis * rotationTransform;
		}

		/// <summary>
		/// Ratio of neutral to cone radius: (R - t if outer, + K t) / R; e.g. R = 10, t = 1, K =
		/// 0.4 on an outer face gives 0.94.
		/// </summary>
		private static double GetConeScale(ICone cone, double kFactor, double thickness, bool isOuterFace)
		{
			var d = cone.Radius;
			if (isOuterFace)
				d -= thickness;
			return (d + kFactor * thickness) / cone.Radius;
		}

		/// <summary>
		/// Finds K from the behavior at avRadius or the inner mid radius, overrides it from a given
		/// allowance, then converts it to a cone scale.
		/// </summary>
		public static bool ComputeConeScale(ISheetMetalBehavior behavior, IFace coneFace, bool isOuterFace, ICone alignedCone
			, BendUnfoldParameters bendUnfoldParameters, double bendAngle,
			out double scale, out double kFactor, double? avRadius)
		{
			scale = 1.0;
			kFactor = 0.5;
			double midRadius;
			if (!SheetWrapper.GetMidRadius(coneFace, out midRadius))
				return false;
			double t = behavior.Thickness;
			if (isOuterFace)
				midRadius -= t;

			if (!SheetWrapper.FindKFactor(behavior, bendUnfoldParameters.VeeDieWidth, avRadius ?? midRadius, t, bendAngle, out kFactor))
				return false;

			if (bendUnfoldParameters.OverrideBendAllowance != null)
			{
				var d = bendUnfoldParameters.OverrideBendAllowance.Value;
				// Solving BA = angle x (r + K t) for K.
				kFactor = (d / Math.Abs(bendAngle) - midRadius) / t;
			}

			scale = GetConeScale(alignedCone, kFactor, t, isOuterFace);
			return true;
		}

		/// <summary>
		/// Same idea for a non-analytic cone, taking the radius from a circular iso curve through
		/// the face centre.
		/// </summary>
		public static bool ComputeGeneralizedConeScale(ISheetMetalBehavior behavior, IFace conicalFace, Point3D anchorPoint,
			BendUnfoldParameters bendUnfoldParameters, double bendAngle, out double scale, out bool isOuterFace, out double kFactor)
		{
			scale = 1.0;
			isOuterFace = false;
			kFactor = 0.5;
			if(!IsOuterGeneralizedCone(conicalFace, anchorPoint, out isOuterFace))
			{
				return false;
			}

			var t = behavior.Thickness;
			ICircle circle;

			var box = conicalFace.BoxUV;
			// The U iso curve is tried first and the V iso curve second; if neither is a circle,
			// false is returned.
			var isFound = TryGetGeneralizedConeCircle(conicalFace.Surface.GetUParamCurve(box.Center.V), out circle);
			if (!isFound)
			{
				isFound = TryGetGeneralizedConeCircle(conicalFace.Surface.GetVParamCurve(box.Center.U), out circle);
			}

			if (isFound)
			{
				var midRadius = circle.Radius;
				if (isOuterFace)
					midRadius -= t;

				if (!SheetWrapper.FindKFactor(behavior, bendUnfoldParameters.VeeDieWidth, midRadius, t, bendAngle, out kFactor))
					return false;

				if (bendUnfoldParameters.OverrideBendAllowance != null)
				{
					var d = bendUnfoldParameters.OverrideBendAllowance.Value;
					kFactor = (d / Math.Abs(bendAngle) - midRadius) / t;
				}
				return TryGetGeneralizedConeScale(conicalFace, isOuterFace, anchorPoint, t, kFactor, out scale);
			}

			return false;
		}

		/// <summary>
		/// Scale from the circular iso curve through the anchor point instead of through the face
		/// centre.
		/// </summary>
		private static bool TryGetGeneralizedConeScale(IFace conicalFace, bool isOuterFace, Point3D anchorPoint,
			double thickness, double kFactor, out double scale)
		{
			scale = 1.0;
			var isFound = false;
			var param = conicalFace.ProjectPointToSurface(anchorPoint).Param;
			ICircle circle;
			isFound = TryGetGeneralizedConeCircle(conicalFace.Surface.GetUParamCurve(param.V), out circle);
			if (!isFound)
			{
				isFound = TryGetGeneralizedConeCircle(conicalFace.Surface.GetVParamCurve(param.U), out circle);
			}

			if (isFound)
			{
				var radius = circle.Radius;
				if (isOuterFace)
					radius -= thickness;

				scale = (radius + kFactor * thickness) / circle.Radius;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Outer when the face normal at the anchor points away from the centre of the circular iso
		/// curve there; false when no circle is found.
		/// </summary>
		public static bool IsOuterGeneralizedCone(IFace conicalFace, Point3D anchorPoint, out bool isOuterFace)
		{
			isOuterFace = false;
			var dirOfAnchor = FaceGeometry.Normal(conicalFace, anchorPoint);

			var isFound = false;
			var param = conicalFace.ProjectPointToSurface(anchorPoint).Param;
			ICircle circle;
			isFound = TryGetGeneralizedConeCircle(conicalFace.Surface.GetUParamCurve(param.V), out circle);
			if (!isFound)
			{
				isFound = TryGetGeneralizedConeCircle(conicalFace.Surface.GetVParamCurve(param.U), out circle);
			}

			if (isFound)
			{
				var sd = (circle.Origin - anchorPoint).Direction;
				isOuterFace = Vector.Dot(sd, dirOfAnchor) < 0;
				return true;
			}
			return false;
		}

		/// <summary>
		/// True only when the curve simplifies to a circle.
		/// </summary>
		public static bool TryGetGeneralizedConeCircle(ITrimmedCurve trimmedCurve, out ICircle circle)
		{
			circle = null;
			ITrimmedCurve tempTri;
			CurveType tempType;
			if (CurveSimplifyHelper.TrySimplifyGeometry(trimmedCurve, out tempTri, out tempType))
			{
				if (tempType == CurveType.Circle)
				{
					circle = tempTri.GetCurve<ICircle>();
					if (circle != null)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Aligns the cone to the anchor, decides inner/outer, computes K and scale, fills step
		/// info and composes conical step transforms.
		/// </summary>
		public bool ComputeConicalTransform(ISheetMetalBehavior behavior, INominalFace coneNomFace, INominalEdge anchorNomEdge, INominalEdge otherSupport,
			BendUnfoldParameters bendUnfoldParameters, double angle, IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo, out Matrix trans)
		{
			trans = Matrix.Identity;
			var face = coneNomFace.ModelerFace;

			var cone = face.GetSurface<ICone>();
			if (cone == null)
				return false;

			var point = anchorNomEdge.ModelerEdge.MidPoint;

			Direction tangentOut, constraint;
			if (!EdgeHelper.TryGetCrossBoundaryTangent(face, anchorNomEdge.ModelerEdge, point, out tangentOut, out constraint))
				return false;

			ICone alignedCone;
			IPlane alignPlane;
			SheetWrapper.CreateAlignedConeAndPlane(face, cone, point, tangentOut, out alignedCone, out alignPlane);

			var alignLine = CurveSimplifyHelper.SimplifyCurveToLine(alignedCone.GetVParamCurve(0));
			if (alignLine == null)
				return false;
			var alignDir = alignLine.Direction;
			// The straight line along the aligned cone at u = 0 is oriented to agree with the
			// cone's Z direction.
			alignDir = Vector.Dot(alignDir, alignedCone.DirZ) < 0 ? -alignDir : alignDir;
			var alignDirX = Direction.Cross(alignDir, alignedCone.DirX);
			var transformToConeFrame = Matrix.CreateTransformToFrame((alignedCone.Origin + alignedCone.Radius * alignedCone.DirX), alignDirX, alignDir);

			var f = coneNomFace.ModelerFace.EvalProportion(0.0, 0.0);
			var colinearVec = (cone.Axis.ProjectPoint(f.Point).Point - f.Point).Direction;
			var isOuterFaceHere = true;
			var faceNormal = f.Normal;
			// Reversed faces flip the normal; a normal pointing toward the axis marks the inner
			// face.
			if (face.IsReversed)
				faceNormal = -faceNormal;
			if (Vector.Dot(faceNormal, colinearVec) > 0)
			{
				isOuterFaceHere = false;
			}

			double scale, kFactor;
			if (!ComputeConeScale(behavior, face, isOuterFaceHere, alignedCone, bendUnfoldParameters, angle, out scale, out kFactor, null))
				return false;
			// The line along the cone through the other support's start must be straight, or the
			// transform is refused.
			if (CurveSimplifyHelper.SimplifyCurveToLine(alignedCone.GetVParamCurve(alignedCone.ProjectPoint(otherSupport.ModelerEdge.StartVertexPoint).Param.U)) == null)
			{
				return false;
			}

			// the radius radius to calculate partial angle
			var radius = alignedCone.Radius - (isOuterFaceHere ? 1 : 0) * thickness;
			var isConcave = !isOuterFaceHere;
			var dirToAnchorBase = constraint;

			// Allowance from the K found above, e.g. radius 2, K 0.4, t 1 and angle pi/2 gives
			// 3.77.
			var bendAllowance = (radius + kFactor * thickness) * angle;

			ComputeBendStepInfo(alignedCone, bendUnfoldParameters, angle, bendAllowance, radius, isConcave, bendStepToUnfoldInfo);

			trans = ComputeConicalBendStepTransforms(alignedCone, bendUnfoldParameters, isConcave, dirToAnchorBase, angle, scale, bendStepToUnfoldInfo, transformToConeFrame);
			return true;
		}

		#region Treating payed attention to face normal

		/// <summary>
		/// Keeps Y and makes X perpendicular to it as Y x (X x Y); perpendicular input is returned
		/// unchanged, and zero or parallel input gives false.
		/// </summary>
		public bool PerformFrameDirection(Direction originalDirX, Direction originalDirY, out Direction newDirX, out Direction newDirY)
		{
			newDirX = originalDirX;
			newDirY = originalDirY;

			if (originalDirX.IsZero || originalDirY.IsZero)
			{
				return false;
			}

			if (originalDirX.IsPerpendicularTo(originalDirY))
			{
				return true;
			}

			var DirZ = Direction.Cross(originalDirX, originalDirY);
			if (DirZ.IsZero)
			{
				return false;
			}
			newDirX = Direction.Cross(originalDirY, DirZ);
			return true;
		}

		/// <summary>
		/// Unfold transform for a generalized cone; skew cones map a frame at the other support's
		/// midpoint onto its flattened place, and the rest flatten the other support's edge and map
		/// between frames.
		/// </summary>
		public bool ComputeConicalTransform2(ISheetMetalBehavior behavior, INominalFace conicalFace, INominalEdge anchorNomEdge, INominalEdge otherSupport,
			BendUnfoldParameters bendUnfoldParameters, double bendAngle, IDictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo, out Matrix trans)
		{
			trans = Matrix.Identity;
			// constrained bend tangent
			var point = anchorNomEdge.ModelerEdge.MidPoint;

			Direction tangentOut, constraint;
			var param = anchorNomEdge.ModelerEdge.ProjectPoint(point).Param;
			var f = anchorNomEdge.ModelerEdge.Interval.GetProportion(param);
			// The cross-boundary tangent is taken at the midpoint's proportion along the edge.
			if (!EdgeHelper.TryGetCrossBoundaryTangent(conicalFace.ModelerFace, anchorNomEdge.ModelerEdge, f, out tangentOut, out constraint))
				return false;

			// line on cone
			ILine line;
			if (!OblaLio.Modeler.EdgeHelper.IsLinearEdge(anchorNomEdge.ModelerEdge, out line))
				return false;

			// scale
			var scale = 1.0;
			var isOuterFace = false;
			var kFactor = 0.5;

			// parameter by specifying scale
			if (bendUnfoldParameters.GeneralizedConeScale != null)
			{
				scale = bendUnfoldParameters.GeneralizedConeScale.Value;
			}
			// compute by analyzing the neutral surface
			else
			{
				ComputeGeneralizedConeScale(behavior, conicalFace.ModelerFace, point, bendUnfoldParameters, bendAngle, out scale, out isOuterFace, out kFactor);
			}

			// create aligned cone
			ISurface skewConeSurf;
			IPlane skewConePlane;
			Vector colinearVec;
			Direction alignDirZ, alignDirX;
			Matrix solutionTrans;

			// skew Cone, not applicable to calculate bending apex
			if (SheetMetalGeometry.IsSkewConicalModelerSurface(conicalFace.ModelerFace, point, out Point3D apex))
			{
				double lengthToApex;
				var baseTrimmedCurve = SheetMetalBendGeometry.ComputeSkewConicalBaseCurve(conicalFace.ModelerFace, apex, anchorNomEdge.ModelerEdge, otherSupport.ModelerEdge, out lengthToApex);
				if (baseTrimmedCurve == null)
				{
					return false;
				}

				var rotationDir = -tangentOut;
				var axisDir = (apex - point).Direction;
				var radialDir = Direction.Cross(rotationDir, axisDir);

				var anotherPoint = otherSupport.ModelerEdge.MidPoint;
				var radialDir2 = (anotherPoint - apex).Direction;

				Point3D otherPlanarPoint;
				SheetMetalBendGeometry.ComputeSkewConicalPlanarPoint(baseTrimmedCurve, radialDir, point, anotherPoint, apex, lengthToApex, scale, out otherPlanarPoint);
				var axisDir2 = FaceGeometry.Normal(conicalFace.ModelerFace, anotherPoint);

				Direction alignDirZ2;
				Direction alignDirX2;
				if (!PerformFrameDirection(axisDir2, radialDir2, out alignDirZ2, out alignDirX2))
				{
					return false;
				}

				var frame2 = new Frame(anotherPoint, alignDirZ2, alignDirX2);

				// colinearVec runs from apex to the flattened other point.
				colinearVec = otherPlanarPoint - apex;

				Direction alignDirZ3;
				Direction alignDirX3;
				if (!PerformFrameDirection(constraint, colinearVec.Direction, out alignDirZ3, out alignDirX3))
				{
					return false;
				}

				var frame3 = new Frame(otherPlanarPoint, alignDirZ3, alignDirX3);

				// The transform moves the frame on the real surface to the frame at the flattened
				// point.
				trans = Matrix.CreateTransformFromFrameToFrame(frame2, frame3);

				return true;
			}


			// align cone
			if (!SheetMetalBendGeometry.CreateAlignedConicalSurfaceAndPlane(conicalFace.ModelerFace, point, tangentOut, out skewConeSurf, out skewConePlane, out apex))
			{
				return false;
			}

			// X-Axis is the cone center line
			colinearVec = point - apex;
			alignDirZ = colinearVec.Direction;

			// Z-Axis is the the Normal Line of planar base
			alignDirX = FaceGeometry.Normal(conicalFace.ModelerFace, point);
			alignDirX = Direction.Cross(alignDirZ, alignDirX);
			if (Vector.Dot(alignDirX, tangentOut) > 0)
			{
				alignDirX = -alignDirX;
			}

			solutionTrans = Matrix.CreateTransformToFrame(point, alignDirX, alignDirZ);

			// The other support's edge is flattened with the chosen scale and placed in the anchor
			// frame.
			var baseCurve = TrimmedCurve.Create(CreateConicalSurfacePlanarCurveForEdge(skewConeSurf, apex, point, otherSupport.ModelerEdge, false, scale), solutionTrans);

			// compute result matrix by specific the movement of two edges(neuter from the aligned cone)
			// Bend Line
			ILine refedLine;
			if (!OblaLio.Modeler.EdgeHelper.IsLinearEdge(otherSupport.ModelerEdge, out refedLine))
				return false;
			// RotationDir
			var refDir = refedLine.Direction;
			colinearVec = otherSupport.ModelerEdge.EndVertexPoint - otherSupport.ModelerEdge.StartVertexPoint;
			var colinearDir = colinearVec.Direction;
			// The other edge's direction is made to agree with its start-to-end direction.
			refDir = Vector.Dot(refDir, colinearDir) < 0 ? -refDir : refDir;
			var refDirZ = FaceGeometry.Normal(conicalFace.ModelerFace, otherSupport.ModelerEdge.StartVertexPoint);

			if (!PerformFrameDirection(refDir, refDirZ, out refDir, out refDirZ))
			{
				return false;
			}
			// Constraint Line
			var areplaceFrame = new Frame(otherSupport.ModelerEdge.StartVertexPoint, refDir, refDirZ);

			// Bend Line
			colinearVec = baseCurve.EndPoint - baseCurve.StartPoint;
			colinearDir = colinearVec.Direction;
			refDirZ = FaceGeometry.Normal(conicalFace.ModelerFace, point);
			if (!PerformFrameDirection(colinearDir, refDirZ, out refDir, out refDirZ))
			{
				return false;
			}
			var originalFrame = new Frame(baseCurve.StartPoint, refDir, refDirZ);

			// result matrix
			trans = Matrix.CreateTransformFromFrameToFrame(areplaceFrame, originalFrame);

			return true;
		}

		/// <summary>
		/// Flattens one point of a skew cone: base-curve arc length between anchor and point, times
		/// scale over lengthToApex, gives a rotation about the apex; the rotated base point is then
		/// pushed out by the point's signed distance from its own base point.
		/// </summary>
		private static void ComputeSkewConicalPlanarPoint(ITrimmedCurve baseTrimmedCurve, Direction axisDir, Point3D anchorPoint, Point3D anotherPoint, Point3D apex,
			double lengthToApex, double scale, out Point3D planarPoint)
		{
			planarPoint = Point3D.Origin;
			double anchorParam;
			Point3D anchorCentralPoint;
			SheetMetalBendGeometry.TryGetSkewConicalBaseCurveParam(baseTrimmedCurve, anchorPoint, apex, out anchorParam, out anchorCentralPoint);

			double anotherParam;
			Point3D anotherCentralPoint;
			SheetMetalBendGeometry.TryGetSkewConicalBaseCurveParam(baseTrimmedCurve, anotherPoint, apex, out anotherParam, out anotherCentralPoint);

			var param = new Interval((anchorParam < anotherParam ? anchorParam : anotherParam), anchorParam < anotherParam ? anotherParam : anchorParam);
			var trimmed = TrimmedCurve.Create(baseTrimmedCurve.Curve, param);
			var arcAngle = scale * trimmed.Length / lengthToApex;

			var l1 = (anotherCentralPoint - apex).Direction;
			var l2 = (anotherPoint - anotherCentralPoint).Direction;
			var length = (anotherPoint - anotherCentralPoint).Magnitude;
			// The distance is negative when the point lies between its base point and the apex.
			if (Vector.Dot(l1, l2) < 0)
			{
				length = -length;
			}

			var planarCentral = (Matrix.CreateRotationAboutAxis(new Line(apex, axisDir), arcAngle)) * anchorCentralPoint;
			var centralDir = (planarCentral - apex).Direction;
			planarPoint = planarCentral + (centralDir * length);
		}

		/// <summary>
		/// Finds where the line from apex through pt meets the base curve; a unique hit is used,
		/// otherwise the ray point at the base start's distance from the apex is projected onto the
		/// curve.
		/// </summary>
		public static void TryGetSkewConicalBaseCurveParam(ITrimmedCurve baseTrimmedCurve, Point3D pt, Point3D apex, out double param, out Point3D nearestPoint)
		{
			param = 0.0;
			nearestPoint = Point3D.Origin;
			var dir = (pt - apex).Direction;
			var ints = TrimHelper.IntersectCurves(new Line(pt, dir), baseTrimmedCurve);

			if (ints.Count == 1)
			{
				var item = ints.GetFirstMember();
				param = item.Second.Param;
				nearestPoint = item.Point;
			}
			else
			{
				var l = (baseTrimmedCurve.StartPoint - apex).Magnitude;
				var pointToCompute = apex + l * dir;
				var pointOnCurve = (baseTrimmedCurve.ProjectPointToCurve(pointToCompute));
				param = pointOnCurve.Param;
				nearestPoint = pointOnCurve.Point;
			}
		}

		/// <summary>
		/// Among straight edges of the face that lie on the same line as refEdge, picks the one
		/// whose midpoint is farthest from the apex; null if refEdge is not straight.
		/// </summary>
		private static IEdge GetFarestEdge(IFace face, Point3D apex, IEdge refEdge)
		{
			ILine refLine;
			if (!EdgeHelper.IsLinearEdge(refEdge, out refLine))
				return null;

			var dist = double.MinValue;
			IEdge refNormalEdge = null;
			foreach (var extendEdge in face.Edges)
			{
				ILine extendLine;
				if (EdgeHelper.IsLinearEdge(extendEdge, out extendLine) &&
					Geometry.GeometryComparisonHelper.CoincidentForms(extendLine, refLine))
				{
					var l = (extendEdge.MidPoint - apex).Magnitude;
					if (l > dist)
					{
						refNormalEdge = extendEdge;
						dist = l;
					}
				}
			}
			return refNormalEdge;
		}

		/// <summary>
		/// Builds the base curve of a skew cone: walks fins from the anchor's far vertex to the
		/// other support, samples the edges, moves each sample to the shortest distance to the
		/// apex, and fits a curve on the face surface.
		/// </summary>
		public static ITrimmedCurve ComputeSkewConicalBaseCurve(IFace face, Point3D apex, IEdge anchorEdge, IEdge otherSupportEdge, out double lengthToApex)
		{
			lengthToApex = double.MaxValue;
			var anchorRefEdge = GetFarestEdge(face, apex, anchorEdge);
			if (anchorRefEdge == null)
				return null;

			//If it is the start vertex of bend curve
			if (anchorRefEdge != anchorEdge)
			{
				anchorEdge = anchorRefEdge;
			}

			var otherSupportRefEdge = GetFarestEdge(face, apex, otherSupportEdge);
			if (otherSupportRefEdge == null)
				return null;

			//If it is the start vertex of bend curve
			if (otherSupportRefEdge != otherSupportEdge)
			{
				otherSupportEdge = otherSupportRefEdge;
			}

			var anchorFin = EdgeHelper.GetFin(anchorEdge, face);
			var otherSupportFin = EdgeHelper.GetFin(otherSupportEdge, face);

			if (anchorFin == null || otherSupportFin == null)
				return null;

			IVertex firstVertex = null;
			var length = double.MinValue;
			// The first vertex is the anchor end farther from the apex.
			foreach (IVertex vertex in Walk.Over(anchorEdge.Start, anchorEdge.End))
			{
				var vecToApex = vertex.Position - apex;
				var l = vecToApex.Magnitude;
				if (l > length)
				{
					length = l;
					firstVertex = vertex;
				}
			}
			if (firstVertex == null)
				return null;
			var isAnchorEdgeStartVertexCoincident = false;

			IFin fin = null;

			// The walk follows the neighbour fin that touches that vertex; if both neighbours
			// touch it, the previous fin wins.
			if (anchorFin.Next.Start == firstVertex || anchorFin.Next.End == firstVertex)
			{
				isAnchorEdgeStartVertexCoincident = true;
				fin = anchorFin.Next;
			}
			if (anchorFin.Previous.Start == firstVertex || anchorFin.Previous.End == firstVertex)
			{
				isAnchorEdgeStartVertexCoincident = false;
				fin = anchorFin.Previous;
			}

			if (fin == null)
				return null;

			var pts = new List<Point3D>();

			Point3D? abutterPoint = null;
			// The walk ends only on reaching the other support's fin.
			while ((fin != otherSupportFin))
			{
				var tempEdge = fin.Edge;

				var edgePoints = new List<Point3D>(tempEdge.Curve.GetPolyline(tempEdge.Interval));
				var startPoint = edgePoints.GetFirstMember();
				if (abutterPoint == null)
				{
					// Each edge's polyline is turned so it continues from the last point, and the
					// shared point is dropped.
					if (!anchorEdge.ContainsPoint(startPoint))
					{
						edgePoints.Reverse();
					}
				}
				else
				{
					if (abutterPoint.Value != startPoint)
					{
						edgePoints.Reverse();
					}
					edgePoints.RemoveAt(0);
				}

				abutterPoint = edgePoints.GetLastMember();
				foreach (var pt in edgePoints)
				{
					var vecToApex = pt - apex;
					var l = vecToApex.Magnitude;
					// lengthToApex ends as the smallest sampled distance to the apex.
					if (l < lengthToApex)
					{
						lengthToApex = l;
					}
				}
				pts.AddRange(edgePoints);

				if (isAnchorEdgeStartVertexCoincident)
				{
					fin = fin.Next;
				}
				else
				{
					fin = fin.Previous;
				}
			}

			BoxUV uv = face.BoxUV;
			Interval u, v;
			// A tighter UV box is used when one can be found; an empty box gives null.
			if (FaceGeometry.TryTightenUVbox(face, out u, out v))
			{
				uv = new BoxUV(u, v);
			}

			if (uv.IsEmpty)
				return null;

			var body = DefaultModeler.Modeler.CreateModel().CreateSheet(face.Surface, uv);
			if (body == null)
				return null;

			var paramList = new List<ParamUV>();

			// The temporary sheet is disposed when this block ends, after it is used to project
			// points.
			using (body)
			{
				var f = ((IBodyWithFacesInternal) body).Faces.GetFirstMember();

				if (f == null)
					return null;

				var projectedPoints = new List<Point3D>();
				var surface = f.Surface;
				foreach (var pt in pts)
				{
					var temp = pt - apex;

					var proj = temp.Direction;
					// Each sample is moved along its ray from the apex to distance lengthToApex
					// before projecting.
					var point = apex + lengthToApex * proj;
					var foundation = surface.ProjectPoint(point);

					paramList.Add(foundation.Param);
					projectedPoints.Add(foundation.Point);
				}

				// On ACIS a UV spline is built on the surface; otherwise a cubic is interpolated
				// through the projected points.
				if (DefaultModeler.IsAcis)
					return DefaultModeler.Modeler.CreateSplineUV(paramList, surface);
				else
				{
					var spline = SplineCurve.InterpolateCubic(projectedPoints);
					return TrimmedCurve.Create(spline.Curve, spline.GetInterval());
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the support plane to this edge.
		/// </summary>
		/// <param name="nomEdge">The nominal edge.</param>
		/// <returns></returns>
		public IPlane GetSupportPlane(INominalEdge nomEdge)
		{
			foreach (var junctionEdge in Supports)
			{
				if (junctionEdge.ContainsEdge(nomEdge))
				{
					var modelEdge = nomEdge.ModelerEdge;
					if (modelEdge.IsSmooth)
					{
						var neighborFace = EdgeHelper.GetNeighborFace(modelEdge, this.bendFace.ModelerFace);
						if (neighborFace != null && neighborFace.SurfaceType == OblaLio.Geometry.SurfaceType.Plane)
						{
							var fr = neighborFace.ProjectPointToSurface(modelEdge.MidPoint);

							return new OblaLio.Geometry.Plane(fr.Point, neighborFace.IsReversed ? -fr.Normal : fr.Normal);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Compute the angle between two bend tangent from support edges.
		/// </summary>
		/// <returns></returns>
		public bool ComputeBendArcAngle(out double angle)
		{
			angle = 0.0;
			if (bendFace == null || bendFace.IsDeleted)
				return false;

			if (supportEdge1 == null)
				return false;

			if (supportEdge2 == null)
			{
				return ComputeBendArcAngleForSingleSupportBend(supportEdge1.GetOneNominalEdge(), bendFace, out angle);
			}

			var axisLine = supportEdge1.BoundaryLine();
			var refAxisLine = supportEdge2.BoundaryLine();
			if (axisLine == null || refAxisLine == null)
				return false;

			Direction dir1, dir2;
			var firstEdge = supportEdge1.GetOneNominalEdge().ModelerEdge;
			OblaLio.Geometry.Direction cp;
			// Cylinder: both boundary lines must be parallel to the axis; dir1 points radially to
			// the first edge's midpoint and dir2 from the axis toward the second boundary line.
			if (BendType == BendGeometryType.Cylinder)
			{
				var cyl = this.bendFace.ModelerFace.GetSurface<ICylinder>();
				if (cyl == null)
					return false;

				var cylAxisLine = cyl.Axis;

				if (!axisLine.Direction.IsParallelTo(cylAxisLine.Direction))
				{
					return false;
				}
				if (!refAxisLine.Direction.IsParallelTo(cylAxisLine.Direction))
				{
					return false;
				}

				var center = firstEdge.MidPoint;
				var cPt1 = cylAxisLine.ProjectPoint(center).Point;
				var cPt2 = refAxisLine.ProjectPoint(center).Point;

				dir1 = new Vector(cPt1, center).Direction;
				dir2 = new Vector(cPt1, cPt2).Direction;
				var SupportPlane1 = GetSupportPlane(supportEdge1.GetOneNominalEdge());
				if (SupportPlane1 != null)
				{
					// Planar supports replace each direction by the plane normal, turned to agree
					// with the radial one.
					dir1 = OblaLio.Geometry.Vector.Dot(dir1, SupportPlane1.Direction) < 0
							? -SupportPlane1.Direction
							: SupportPlane1.Direction;
				}
				
				var SupportPlane2 = GetSupportPlane(supportEdge2.GetOneNominalEdge());
				if (SupportPlane2 != null)
				{
					dir2 =
						OblaLio.Geometry.Vector.Dot(dir2, SupportPlane2.Direction) < 0
							? -SupportPlane2.Direction
							: SupportPlane2.Direction;
				}
			}
			else if (BendType == BendGeometryType.Cone)
			{
				// Cone: radial directions from the axis to each support midpoint.
				var cone = this.bendFace.ModelerFace.GetSurface<ICone>();
				if (cone == null)
					return false;

				var coneAxisLine = cone.Axis;

				var edge2 = supportEdge2.GetOneNominalEdge().ModelerEdge;

				var center1 = firstEdge.MidPoint;
				var center2 = edge2.MidPoint;
				var point1 = coneAxisLine.ProjectPoint(center1).Point;
				var point2 = coneAxisLine.ProjectPoint(center2).Point;

				dir1 = new Vector(point1, center1).Direction;
				dir2 = new Vector(point2, center2).Direction;
			}
			else if (BendType == BendGeometryType.GeneralizedCone)
			{
				// Generalized cone: face normals at both midpoints.
				var edge2 = supportEdge2.GetOneNominalEdge().ModelerEdge;
				var center1 = firstEdge.MidPoint;
				var center2 = edge2.MidPoint;
				dir1 = FaceGeometry.Normal(this.bendFace.ModelerFace, center1);
				dir2 = FaceGeometry.Normal(this.bendFace.ModelerFace, center2);
				// Correct the direction if the face is convex
				var refOffsetFace = GetOffsetFace();
				if (refOffsetFace != null)
				{
					var innerFace = refOffsetFace.ModelerFace;
					var param1 = innerFace.ProjectPointToSurface(center1).Point;
					var param2 = innerFace.ProjectPointToSurface(center2).Point;
					// the direction of outer face should be reversed normal of the inner face
					if ((center1 - center2).Magnitude <= (param1 - param2).Magnitude)
					{
						dir1 = -dir1;
						dir2 = -dir2;
					}
				}
			}
			else
			{
				return false;
			}

			// Equal directions count as a full turn of 2 pi.
			if (dir1.IsSameAs(dir2))
			{
				angle = 2 * Math.PI;
				return true;
			}

			cp = EdgeHelper.OutwardNormal(this.bendFace.ModelerFace, firstEdge, 0.5);
			return AngleHelper.TryGetAngle(dir1, dir2, cp, out angle);
		}

		/// <summary>
		/// Computes the bend angle and bend allowance.
		/// </summary>
		/// <param name="behavior">The behavior.</param>
		/// <param name="veeDieWidth">Width of the vee die.</param>
		/// <param name="r1">The r1.</param>
		/// <param name="t">The t.</param>
		/// <param name="bendArcAngle">The bend angle.</param>
		/// <param name="bendAllowance">The bend allowance.</param>
		/// <param name="bendDeduction">The bend deduction.</param>
		/// <returns></returns>
		public bool ComputeBendAngleAndAllowance(ISheetMetalBehavior behavior, double? veeDieWidth, double r1, double t, out double bendArcAngle, out double bendAllowance, out double bendDeduction)
		{
			bendAllowance = 0;
			bendDeduction = 0;
			if (!ComputeBendArcAngle(out bendArcAngle))
				return false;

			return ComputeBendAllowance(behavior, bendArcAngle, veeDieWidth, r1, t, out bendAllowance, out bendDeduction);
		}

		/// <summary>
		/// BA = (r1 + K t) x |angle|; the setback uses the outer radius r1 + t; e.g. r1 = 2, t = 1,
		/// K = 0.4 at pi/2 gives 3.77.
		/// </summary>
		public static bool ComputeBendAllowance(ISheetMetalBehavior behavior, double bendArcAngle, double? veeDieWidth, double r1, double t, out double bendAllowance, out double bendDeduction)
		{
			bendAllowance = 0;
			bendDeduction = 0;
			double kFactor;
			if (!SheetWrapper.FindKFactor(behavior, veeDieWidth, r1, t, bendArcAngle, out kFactor))
			{
				return false;
			}
			else
			{
				var aveRadius = r1 + (kFactor * t);
				bendAllowance = aveRadius * Math.Abs(bendArcAngle);
				var setback = SheetMetalGeometry.GetSetback((r1 + t), bendArcAngle);
				bendDeduction = SheetMetalGeometry.GetBendDeduction(setback, bendAllowance);
				return true;
			}
		}

		/// <summary>
		/// Pairs the face with its offset partner; the smaller mid radius is inner and innerRadius
		/// is set; if a radius cannot be read, the smaller area is inner and innerRadius stays
		/// null.
		/// </summary>
		public static bool ComputeBendInformation(INominalFace oneBendFace, double thickness, out INominalFace innerFace, out INominalFace outerFace, out double? innerRadius)
		{
			innerRadius = null;
			innerFace = outerFace = null;
			if (oneBendFace == null || (oneBendFace).IsDeleted)
				return false;
			var oneBendModelerFace = oneBendFace.ModelerFace;
			if (oneBendModelerFace == null)
				return false;

			var offsetFace = SheetMetalGeometry.SearchOffsetFace(oneBendFace.Parent, oneBendFace, thickness);
			if (offsetFace == null || (offsetFace).IsDeleted)
				return false;
			var offsetModelerFace = offsetFace.ModelerFace;
			if (offsetModelerFace == null)
				return false;

			double radius1;
			if (SheetWrapper.GetMidRadius(oneBendModelerFace, out radius1))
			{
				double radius2;
				if (SheetWrapper.GetMidRadius(offsetModelerFace, out radius2))
				{
					// Equal radii make the partner the inner face; in the area fallback, equal
					// areas make the given face inner.
					if (radius1 < radius2)
					{
						innerFace = oneBendFace;
						outerFace = offsetFace;
						innerRadius = radius1;
					}
					else
					{
						innerFace = offsetFace;
						outerFace = oneBendFace;
						innerRadius = radius2;
					}
					return true;
				}
			}
			if (oneBendModelerFace.Area > offsetModelerFace.Area)
			{
				innerFace = offsetFace;
				outerFace = oneBendFace;
			}
			else
			{
				innerFace = oneBendFace;
				outerFace = offsetFace;
			}
			return true;
		}

		/// <summary>
		/// Faces across the smooth edges of the support opposite the seed, excluding the bend face;
		/// false when there are none, including when that support is null.
		/// </summary>
		public bool GetContinuationFaceEdgePairs(INominalEdge seedEdge, out
			OblaLio.Collections.MultiValueDictionary<INominalFace, INominalEdge> nextFaceEdgePairs)
		{
			IJunctionEdge refSupportEdge;
			refSupportEdge = supportEdge1.NominalEdges.Contains(seedEdge) ? supportEdge2 : supportEdge1;
			nextFaceEdgePairs = new OblaLio.Collections.MultiValueDictionary<INominalFace, INominalEdge>();
			if (refSupportEdge != null)
			{
				foreach (var edge in refSupportEdge.NominalEdges)
				{
					if (edge.ModelerEdge.IsSmooth)
					{
						foreach (var face in edge.Faces)
						{
							if (face != null && face != this.bendFace)
								nextFaceEdgePairs.Add(face, edge);
						}
					}
				}
			}
			return nextFaceEdgePairs.KeyCount > 0;
		}

		/// <summary>
		/// Maps the points of an edge to the unrolled plane: two points give a segment, a circle
		/// with three gives an arc, anything else a fitted spline that is simplified when possible.
		/// </summary>
		public static ITrimmedCurve CreatePlanarCurveForEdge(ICone neutralCone, IEdge edge, IList<ParamUV> paramPts)
		{
			ITrimmedCurve planarCurve = null;
			var edgeCurveType = TrimmedCurve.GetCurveType(edge);
			var ptsArray = paramPts.ToArray();
			if (ptsArray.Length == 2)
			{
				var planarStartPoint = SheetWrapper.MapConeParamPointToPlanePoint(neutralCone, ptsArray[0]);
				var planarEndPoint = SheetWrapper.MapConeParamPointToPlanePoint(neutralCone, ptsArray[1]);
				return new LineSegment(planarStartPoint, planarEndPoint);
			}

			if (edgeCurveType == CurveType.Circle && ptsArray.Length == 3)
			{
				var p3Prev = SheetWrapper.MapConeParamPointToPlanePoint(neutralCone, ptsArray[0]);
				var p3 = SheetWrapper.MapConeParamPointToPlanePoint(neutralCone, ptsArray[1]);
				var p3Next = SheetWrapper.MapConeParamPointToPlanePoint(neutralCone, ptsArray[2]);

				var v2 = p3Next - p3;
				var l2 = v2.Direction;
				var v1 = p3 - p3Prev;
				var l1 = v1.Direction;
				if (l1.IsZero || l2.IsZero)
					return null;

				var normal = Direction.Cross(l1, l2);

				// Collinear arc points collapse to a segment, and to null when the end points
				// coincide.
				if (l1.IsSameAs(l2) || normal.IsZero)
				{
					if (p3Prev == p3Next)
						return null;

					return new LineSegment(p3Prev, p3Next);
				}

				var tempdir1 = Direction.Cross(normal, l1);
				var tempdir2 = Direction.Cross(normal, l2);

				if (!tempdir1.IsParallelTo(tempdir2))
				{
					var circle = CircleFactory.CreateCircle(p3Prev, p3, p3Next);
					if (circle != null)
						return new Arc(circle.Origin, p3Prev, p3Next, circle.Direction);
				}
				return null;
			}
			var cpts = new List<Point3D>();
			for (var i = 0; i < ptsArray.Length; i++)
			{
				cpts.Add(SheetWrapper.MapConeParamPointToPlanePoint(neutralCone, ptsArray[i]));
			}
			// A closed spline is requested only for a periodic edge that starts and ends at the
			// same vertex.
			var close = edge.Start == edge.End && edge.Parameterization.IsPeriodic;
			var precision = Accuracy.LengthAccuracy;
			double error;

			planarCurve = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(cpts, new Vector(0.0, 0.0, 0.0),
				new Vector(0.0, 0.0, 0.0), precision, close, out error);

			if (planarCurve == null)
			{
				return null;
			}
			ITrimmedCurve simplifiedTrimmedCurve;
			CurveType simplifiedCurveType;
			if (TrimmedCurve.GetCurveType(planarCurve) == CurveType.Spline &&
				CurveSimplifyHelper.TrySimplifyGeometry(planarCurve, out simplifiedTrimmedCurve, out simplifiedCurveType))
			{
				planarCurve = simplifiedTrimmedCurve;
			}

			return planarCurve;
		}

		/// <summary>
		/// Creates the aligned conical surface and plane.
		/// </summary>
		/// <param name="conicalFace">The source conical face.</param>
		/// <param name="anchorPoint">The anchor point.</param>
		/// <param name="cbtOut">The constrained bend OUT direction. </param>
		/// <param name="alignedConicalSurf">out: the aligned surface.</param>
		/// <param name="alignedPlane">out: its' axis align the y axis.</param>
		/// <param name="apex">The out apex point.</param>
		/// <returns></returns>
		public static bool CreateAlignedConicalSurfaceAndPlane(IFace conicalFace, Point3D anchorPoint, Direction cbtOut, out ISurface alignedConicalSurf, out IPlane alignedPlane, out Point3D apex)
		{
			alignedPlane = null;
			alignedConicalSurf = null;
			ISurface surface;
			if (!SheetMetalGeometry.IsConicalModelerSurface(conicalFace, true, out apex, out surface))
			{
				return false;
			}

			var nurbsSurface = surface as IModelerSurface;
			if (nurbsSurface == null)
			{
				return false;
			}
			Line firstLine = null;
			Line secondLine = null;
			IEdge firstEdge = null;
			IEdge secondEdge = null;

			foreach (var edge in conicalFace.Edges)
			{
				var edgeStart = edge.StartPoint;
				var normal = (edge.EndPoint - edgeStart).Direction;
				if (normal.IsZero)
				{
					continue;
				}
				var line = new Line(edgeStart, normal);

				if (!line.ContainsPoint(apex))
				{
					// Lines that miss the apex are kept only when the apex distance is within a
					// hundred times FitTolerance.
					var dis = (line.ProjectPoint(apex).Point - apex).Magnitude;
					var sameRadii = OblaLio.Geometry.Accuracy.CompareWithTolerance(1.0, 1 + dis, OblaLio.Geometry.Accuracy.FitTolerance * 100,
						OblaLio.Geometry.Accuracy.FitTolerance * 100);
					if (sameRadii != 0)
						continue;
				}

				if (firstLine == null)
				{
					firstLine = line;
					firstEdge = edge;
				}
				else if (secondLine == null)
				{
					secondLine = line;
					secondEdge = edge;

					// With more than four edges the search continues past the second line.
					if (conicalFace.Edges.Count > 4)
					{
						continue;
					}
					break;
				}
				else
				{
					if (conicalFace.Edges.Count <= 4)
					{
						// This is a cone with two off-axis edges, we should return false right away
						break;
					}

					// A third line replaces the second only when the first two coincide.
					if (!Line.Coincident(firstLine, secondLine))
					{
						// There might be another pair of parallel edges on a cone
						// In order to make sure the bending of a cone pill body always do the right thing, we need to make sure
						// the surface edges are colined
						break;
					}
					
					secondLine = line;
					secondEdge = edge;
					break;
				}
			}

			if (firstLine == null || secondLine == null || firstEdge == null || secondEdge == null)
				return false;
		
			// The anchor must lie on one of the two lines.
			if (!firstLine.ContainsPoint(anchorPoint) && !secondLine.ContainsPoint(anchorPoint))
				return false;

			var l1 = (apex - firstEdge.StartPoint).Magnitude;
			var l2 = (apex - firstEdge.EndPoint).Magnitude;
			// Each line is rebuilt to start at its end nearer the apex and point away from it.
			if (l1 > l2)
			{
				firstLine = new Line(firstEdge.EndPoint, (firstEdge.StartPoint - firstEdge.EndPoint).Direction);
			}

			var l3 = (apex - secondEdge.StartPoint).Magnitude;
			l2 = (apex - secondEdge.EndPoint).Magnitude;
			if (l3 > l2)
			{
				secondLine = new Line(secondEdge.EndPoint, (secondEdge.StartPoint - secondEdge.EndPoint).Direction);
			}

			var u1 = surface.ProjectPoint(firstLine.Origin).Param.U;
			var u2 = surface.ProjectPoint(secondLine.Origin).Param.U;
			// The lines are swapped so the first one has the smaller U.
			if (u1 > u2)
			{
				var tempLine = firstLine;
				firstLine = secondLine;
				secondLine = tempLine;
				var tempEdge = firstEdge;
				firstEdge = secondEdge;
				secondEdge = tempEdge;
			}

			var nurbsSurfaceData = nurbsSurface.GetNurbsData(true);

			if (secondLine.ContainsPoint(anchorPoint))
			{
				// Mirroring swaps control point rows across U.
				for (var ii = 0; ii < nurbsSurfaceData.uN / 2; ii++)
				{
					for (var j = 0; j < nurbsSurfaceData.vN; j++)
					{
						var jj = nurbsSurfaceData.uN - 1 - ii;
						var cp = nurbsSurfaceData.ControlPoints[ii, j];
						nurbsSurfaceData.ControlPoints[ii, j] = nurbsSurfaceData.ControlPoints[jj, j];
						nurbsSurfaceData.ControlPoints[jj, j] = cp;
					}
				}
				IList<double> knots;
				knots = new List<double>();
				for (var i = nurbsSurfaceData.uKnotsList.Count - 1; i >= 0; i--)
				{
					// Knots become last minus each value in reverse order, e.g. [0, 0, 0.3, 1, 1]
					// becomes [0, 0, 0.7, 1, 1].
					knots.Add(nurbsSurfaceData.uKnotsList[nurbsSurfaceData.uKnotsList.Count - 1] - nurbsSurfaceData.uKnotsList[i]);
				}
				nurbsSurfaceData.uKnotsList = knots;
			}
			
			alignedConicalSurf = ModelerHelper.CreateNurbsSurface(nurbsSurfaceData);

			if (alignedConicalSurf == null)
				return false;

			// No matter of the bend direciton, y-Axis always points to the align
			alignedPlane = new Plane(Point3D.Origin, conicalFace.IsReversed ? (-Direction.DirX) : Direction.DirX, Direction.DirY);
			return true;
		}

		/// <summary>
		/// Flattens one edge with GetConicalSurfaceFlattenPoint: lines by their ends, circles
		/// through start, middle and end, and other curves by sampled points and a fitted spline;
		/// reverse flips the result's direction.
		/// </summary>
		public static ITrimmedCurve CreateConicalSurfacePlanarCurveForEdge(ISurface conicalSurf, Point3D apex, Point3D anchorPoint,
			IEdge edge, bool reverse, double scale)
		{
			ITrimmedCurve edgeBoundCurve;
			var edgeCurveType = TrimmedCurve.GetCurveType(edge);
			var edgeStart = edge.Start;
			var edgeEnd = edge.End;

			if (edgeCurveType == CurveType.Line)
			{
				var point1 = GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edgeStart.Position, scale);
				var point2 = GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edgeEnd.Position, scale);
				edgeBoundCurve = reverse
					? ((ITrimmedCurve)new LineSegment(point2, point1))
					: ((ITrimmedCurve)new LineSegment(point1, point2));
			}
			else if (edgeCurveType == CurveType.Circle)
			{
				var point1 = GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edgeStart.Position, scale);
				var point2 = GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edgeEnd.Position, scale);
				var point3 = GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edge.MidPoint, scale);
				if (reverse)
				{
					var c = CircleFactory.CreateCircle(point2, point3, point1);
					edgeBoundCurve = new Arc(c.Origin, point2, point1, c.Direction);
				}
				else
				{
					var c = CircleFactory.CreateCircle(point1, point3, point2);
					edgeBoundCurve = new Arc(c.Origin, point1, point2, c.Direction);
				}
			}
			else
			{
				var pts = new List<Point3D>
				          {
				          	GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edgeStart.Position, scale)
				          };
				var points = edge.Curve.GetPolyline(edge.Interval);
				var pointNum = points.Length;
				if (edge.IsReversed)
				{
					// Inner polyline points are taken in reverse for a reversed edge, ends
					// excluded, since the vertices are added separately.
					for (var i = pointNum - 2; i > 0; i--)
					{
						var pt = points[i];
						pts.Add(SheetMetalBendGeometry.GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, pt, scale));
					}
				}
				else
				{
					for (var i = 1; i < pointNum - 1; i++)
					{
						var pt = points[i];
						pts.Add(SheetMetalBendGeometry.GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, pt, scale));
					}
				}
				pts.Add(GetConicalSurfaceFlattenPoint(conicalSurf, apex, anchorPoint, edgeEnd.Position, scale));

				var close = edgeStart == edgeEnd && edge.Parameterization.IsPeriodic;
				var precision = Accuracy.LengthAccuracy;
				if (reverse)
				{
					pts.Reverse();
				}

				double error;
				edgeBoundCurve = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(pts, new Vector(0.0, 0.0, 0.0),
					new Vector(0.0, 0.0, 0.0), precision, close, out error);

				if (edgeBoundCurve == null)
				{
					return null;
				}
				ITrimmedCurve simplifiedTrimmedCurve;
				CurveType simplifiedCurveType;
				if (TrimmedCurve.GetCurveType(edgeBoundCurve) == CurveType.Spline &&
					CurveSimplifyHelper.TrySimplifyGeometry(edgeBoundCurve, out simplifiedTrimmedCurve, out simplifiedCurveType))
				{
					edgeBoundCurve = simplifiedTrimmedCurve;
				}
			}
			return edgeBoundCurve;
		}

		/// <summary>
		/// Unrolls a point by distance d from the apex and angle scale x surface arc length / d;
		/// the anchor maps to the origin, e.g. d = d1 and angle 0 give (0, 0, 0).
		/// </summary>
		public static Point3D GetConicalSurfaceFlattenPoint(ISurface conicalSurf, Point3D apex, Point3D anchorPoint, Point3D point, double scale)
		{
			double d1 = (apex - anchorPoint).Magnitude;
			var uv = conicalSurf.ProjectPoint(point).Param;

			double d = (apex - point).Magnitude;
			// A point at the apex maps to (0, -d1, 0).
			if (Accuracy.LengthIsZero(d))
			{
				return new Point3D(0, -d1, 0);
			}
			var ptOnCone = apex + ((anchorPoint - apex).Direction * d);
			var coneUV = conicalSurf.ProjectPoint(ptOnCone).Param;
			
			var trim = DefaultModeler.Modeler.CreateSplineUV(coneUV, uv, conicalSurf);

			// Without a spline the angle is 0.
			double theta2 = trim != null ? scale * trim.Length / d : 0;

			var x2 = d * Math.Sin(theta2);
			var y2 = d * Math.Cos(theta2);

			return new Point3D(x2, y2 - d1, 0);
		}

		/// <summary>
		/// Builds a cylinder on the projected axis point with the radial direction to the anchor
		/// and -cbtOut; these must be perpendicular, otherwise false.
		/// </summary>
		public static bool CreateAlignedCylinderAndPlane(IFace cylFace, ICylinder cyl, Point3D anchorPoint, Direction cbtOut,
			out ICylinder alignedCylinder, out IPlane alignedPlane)
		{
			alignedCylinder = null;
			alignedPlane = null;

			// align cylinder
			var coneAxisPt = cyl.Axis.ProjectPoint(anchorPoint).Point;

			// cylinder axis dir
			var axisDir = (anchorPoint - coneAxisPt).Direction;

			// rotation axis dir
			var rotationAxisDir = -cbtOut;

			if (!axisDir.IsPerpendicularTo(rotationAxisDir))
				return false;

			alignedCylinder = new Cylinder(coneAxisPt, axisDir, rotationAxisDir, cyl.Radius);
			// No matter of the bend direciton, y-Axis always points to the align
			alignedPlane = new Plane(Point3D.Origin, cylFace.IsReversed ? (-Direction.DirX) : Direction.DirX, Direction.DirY);
			return true;
		}

		#endregion

		#region Sheet metal check and repair

		/// <summary>
		/// Finds reliefs on the body's parent that own a neighbour face of any stitched bend face
		/// with no offset relationship.
		/// </summary>
		public static ICollection<ISheetMetalBendRelief> GetSheetMetalBendReliefs(SheetMetalBendGeometry bendGeom)
		{
			if (bendGeom == null)
				return EmptyCollection<ISheetMetalBendRelief>.Default;
			var refBendBody = bendGeom.GetBendBody();
			if (refBendBody == null)
				return EmptyCollection<ISheetMetalBendRelief>.Default;
			var refBodyPart = refBendBody.Parent;

			// Gets the the adjacent faces of this bend part of sheet metal, including the possible relief,
			// so that we could fix the missing triming of bend face, if only return direct neighbor faces
			// we might not find the relief and trimed any more.

			var reliefFaces = new Set<INominalFace>();
			foreach (var bendFace in bendGeom.GetBendFaces())
			{
				reliefFaces.AddRange(bendFace.AdjacentFaces);
			}

			var remainReliefFaces = new Set<INominalFace>();
			foreach (var reliefFace in reliefFaces)
			{
				var relationship = OffsetRelationshipHelper.FindRelationship(reliefFace);
				if (relationship == null)
				{
					remainReliefFaces.Add(reliefFace);
				}
			}

			var reliefs = new Set<ISheetMetalBendRelief>();
			// Each relief is added once, as soon as one of its faces matches.
			foreach (ISheetMetalBendRelief relief in refBodyPart.GetChildren<ISheetMetalBendRelief>())
			{
				foreach (var remainReliefFace in remainReliefFaces)
				{
					bool in_reliefs = false;
					foreach (var reliefFace1 in relief.Faces)
					{
						if (reliefFace1 == remainReliefFace)
						{
							reliefs.Add(relief);
							in_reliefs = true;
							break;
						}
					}
					if(in_reliefs)
					{
						break;
					}
				}
			}
			return reliefs;
		}

		#region Statics
		/// <summary>
		/// Builds one bend per unfoldable face, marking the face and its partner as handled so a
		/// pair yields one bend.
		/// </summary>
		public static ICollection<SheetMetalBendGeometry> GetBendGeometries(ICollection<INominalFace> faces, double thickness)
		{
			var boundGeoms = new OblaLio.Collections.Set<SheetMetalBendGeometry>();
			var handledFaces = new Set<INominalFace>();
			foreach (var face in faces)
			{
				if (face.IsAlive() && !handledFaces.Contains(face) && SheetMetalGeometry.IsUnfoldableSurface(face.ModelerFace))
				{
					var bendGeom = SheetMetalBendGeometry.Find(face, thickness);
					if (bendGeom != null)
					{
						boundGeoms.Add(bendGeom);
						handledFaces.Add(face);
						var offsetFace = SheetMetalGeometry.SearchOffsetFace(face.Parent, face, thickness);
						// A dead partner makes the whole result empty.
						if (!offsetFace.IsAlive())
							return EmptyCollection<SheetMetalBendGeometry>.Default;
						handledFaces.Add(offsetFace);
					}
				}
			}
			return boundGeoms;
		}

		/// <summary>
		/// Sums allowance and deduction over all bends; one failure makes the total false; vee die
		/// width is read only from junction objects.
		/// </summary>
		public static bool TryComputeBendAllowance(ISheetMetalBase smObj, out double bendAllowance, out double bendDeduction)
		{
			bendAllowance = -1;
			bendDeduction = -1;
			var behavior = SheetMetalBehavior.GetBehavior(smObj);
			if (behavior == null)
				return false;
			var t = behavior.Thickness;
			var bendGeoms = GetBendGeometries(smObj.Faces, t);
			if (bendGeoms.Count == 0)
				return false;
			double bendAllowanceSum = 0;
			double bendDeductionSum = 0;
			double? veeDieWidth = null;
			var smbObj = smObj as ISheetMetalJunction;
			if (smbObj != null)
			{
				veeDieWidth = smbObj.VeeDieWidth;
			}
			foreach (var bendGeom in bendGeoms)
			{
				double innerRadius;
				if (!bendGeom.TryGetInnerRadius(out innerRadius))
					return false;
				double angle, bendAlw, bendDed;
				if (!bendGeom.ComputeBendAngleAndAllowance(behavior, veeDieWidth, innerRadius, t, out angle, out bendAlw, out bendDed))
					return false;
				bendAllowanceSum += bendAlw;
				bendDeductionSum += bendDed;
			}
			bendAllowance = bendAllowanceSum;
			bendDeduction = bendDeductionSum;
			return true;
		}

		/// <summary>
		/// Sums absolute arc angles of all bends; any failure gives false.
		/// </summary>
		public static bool TryComputeBendArcAngle(ISheetMetalBase smObj, out double bendArcAngle)
		{
			bendArcAngle = -1;
			var behavior = SheetMetalBehavior.GetBehavior(smObj);
			if (behavior == null)
				return false;
			var t = behavior.Thickness;
			var bendGeoms = GetBendGeometries(smObj.Faces, t);
			if (bendGeoms.Count == 0)
				return false;
			bendArcAngle = 0;
			foreach (var bendGeom in bendGeoms)
			{
				double angle;
				if (!bendGeom.ComputeBendArcAngle(out angle))
					return false;
				bendArcAngle += Math.Abs(angle);
			}
			return true;
		}

		/// <summary>
		/// Sums setbacks from outer radius and angle.
		/// </summary>
		public static bool TryComputeSetback(ISheetMetalBase smObj, out double setBack)
		{
			setBack = -1;
			var behavior = SheetMetalBehavior.GetBehavior(smObj);
			if (behavior == null)
				return false;
			var bendGeoms = GetBendGeometries(smObj.Faces, behavior.Thickness);
			if (bendGeoms.Count == 0)
				return false;
			double setBackSum = 0;
			foreach (var bendGeom in bendGeoms)
			{
				double outerRadius;
				if (!bendGeom.TryGetOuterRadius(out outerRadius))
					return false;
				double angle;
				if (!bendGeom.ComputeBendArcAngle(out angle))
					return false;
				setBackSum += SheetMetalGeometry.GetSetback(outerRadius, angle);
			}
			setBack = setBackSum;
			return true;
		}

		#endregion

		/// <summary>
		/// Valid when the faces are alive, the pair is found and the arc angle exceeds
		/// AngleAccuracy; single-support bends follow the rule in the comment below.
		/// </summary>
		public bool IsValid()
		{
			if (this.bendFace == null || (this.bendFace).IsDeleted)
				return false;

			foreach (var e in this.supportEdge1.NominalEdges)
			{
				if ((e).IsDeleted)
					return false;
			}
				
			if (supportEdge2 == null)
			{
				// Need to Consider a special situation this bend face may connect with no bend faces
				// Since it it is only a single bend and the support edge is a truely edge shared by two not seamless neighbor faces.
				// Since we can only bending bends with two support edges, the situation of a single bend is excluded here simply.
				// This situation is popular in native part.
				if (SheetMetalGeometry.HasNoOtherSmoothEdges(bendFace, this.supportEdge1.NominalEdges))
				{
					double angle;
					return ComputeBendArcAngleForSingleSupportBend(this.supportEdge1.NominalEdges.GetFirstMember(), this.bendFace, out angle);
				}
				return false;
			}
			foreach (var e in this.supportEdge2.NominalEdges)
			{
				if ((e).IsDeleted)
					return false;
			}

			INominalFace innerFace, outerFace;
			double? innerRadius;
			if (!ComputeBendInformation(bendFace, thickness, out innerFace, out outerFace, out innerRadius))
				return false;

			double angle1;
			if (!ComputeBendArcAngle(out angle1))
				return false;

			// Flat or negative angles fail.
			if (angle1 < Accuracy.AngleAccuracy)
				return false;

			return true;
		}


		/// <summary>
		/// Gets the outer bend of double wall inner bend.
		/// </summary>		
		public SheetMetalBendGeometry GetOuterBendOfDoubleWallInnerBend()
		{
			var cylForm = GetOuterFace();
			if (cylForm == null || (cylForm).IsDeleted)
				return null;

			var offsetRelationship = OffsetRelationshipHelper.FindNearestOffsetFaceRelationship(cylForm.GetMaster());
			if (offsetRelationship == null || offsetRelationship.Type != OffsetRelationshipType.Gap)
				return null;

			var refCylForm = (offsetRelationship.FirstFace == cylForm ? offsetRelationship.SecondFace : offsetRelationship.FirstFace);
			if (refCylForm == null)
				return null;

			var cyl = (cylForm.ModelerFace.Surface as ICylinder);
			var refCyl = (refCylForm.ModelerFace.Surface as ICylinder);
			if (cyl == null || refCyl == null)
				return null;

			if (cyl.Radius > refCyl.Radius)
				return null;
			return SheetMetalBendGeometry.Find(refCylForm, thickness);
		}

		/// <summary>
		/// Gets the inner bend of double wall outer bend.
		/// </summary>		
		public SheetMetalBendGeometry GetInnerBendOfDoubleWallOuterBend()
		{
			var cylForm = GetInnerFace();
			if (cylForm == null || (cylForm).IsDeleted)
				return null;

			var offsetRelationship = OffsetRelationshipHelper.FindNearestOffsetFaceRelationship(cylForm.GetMaster());
			if (offsetRelationship == null || offsetRelationship.Type != OffsetRelationshipType.Gap)
				return null;

			var refCylForm = (offsetRelationship.FirstFace == cylForm ? offsetRelationship.SecondFace : offsetRelationship.FirstFace);
			if (refCylForm == null)
				return null;

			var cyl = (cylForm.ModelerFace.Surface as ICylinder);
			var refCyl = (refCylForm.ModelerFace.Surface as ICylinder);
			if (cyl == null || refCyl == null)
				return null;

			if (cyl.Radius < refCyl.Radius)
				return null;
			return SheetMetalBendGeometry.Find(refCylForm, thickness);
		}

		/// <summary>
		/// True when a support has no support faces or has no sheet face among them; bIsolated
		/// stays true only when no support has a sheet face.
		/// </summary>
		public bool IsBendWithout2Walls(out bool bIsolated)
		{
			bIsolated = true;
			var bFound = false;
			foreach (var junction in Walk.Over(supportEdge1, supportEdge2))
			{
				var supportFaces = GetSupportFaces(junction);
				// A null support gives no faces, so single-support bends always return true.
				if (supportFaces == null || supportFaces.Count == 0)
				{
					return true;
				}

				var tempFound = false;
				foreach (var f in supportFaces)
				{
					if (SheetMetalHelper.IsSheetFace(f))
					{
						tempFound = true;
						bIsolated = false;
						break;
					}
				}

				if (!tempFound)
					bFound = true;
			}

			return bFound;
		}

		/// <summary>
		/// True when any gusset owns a face adjacent to either face of the pair.
		/// </summary>
		public bool IsBendAdjacentWithGusset()
		{
			if (bendFace == null || bendFace.IsDeleted)
				return false;
			var body = bendFace.Parent.Parent;
			var neighborFaces = new OblaLio.Collections.Set<INominalFace>();
			foreach (var face in (Walk.Over(bendFace, GetOffsetFace())))
			{
				if (face != null && !face.IsDeleted)
				{
					neighborFaces.AddRange(face.AdjacentFaces);
				}
			}

			foreach (ISheetMetalGusset gusset in body.GetChildren<ISheetMetalGusset>())
			{
				if (CollectionHelper.ContainsAny(neighborFaces, gusset.Faces))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Finds the bend at a face, reads or creates its unfold parameters, then fills step info
		/// from angle, inner radius and allowance; created parameters stay in the map even if a
		/// later step fails.
		/// </summary>
		public static bool ComputeBendStepToUnfoldInfo(ISheetMetalBehavior behavior, INominalEdge refNomEdge, IDictionary<INominalFace, BendUnfoldParameters> bendFaceToProperties,
			INominalFace bendFace, Point3D anchorPoint, Matrix transformToCylFrame, Dictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendStepToUnfoldInfo,
			out SheetMetalBendGeometry bendGeometry, out BendUnfoldParameters bendUnfoldParameters, out double angle)
		{
			angle = 0.0;
			if( bendFaceToProperties.ContainsKey(bendFace) )
			{
				bendUnfoldParameters = bendFaceToProperties[bendFace];
			}
			else
			{
				bendUnfoldParameters = new BendUnfoldParameters();
				bendFaceToProperties.Add(bendFace, bendUnfoldParameters);
			}
			bendGeometry = SheetMetalBendGeometry.Find(bendFace, Math.Abs(behavior.Thickness));
			if (bendGeometry == null)
				return false;

			if (refNomEdge == null)
				return false;
			if (!bendGeometry.ComputeBendArcAngle(out angle))
				return false;
			INominalEdge edge = null;
			// The first straight edge other than refNomEdge is used to pick the anchor.
			foreach (var e in bendFace.Edges)
			{
				if (e != refNomEdge)
				{
					ILine line;
					if (OblaLio.Modeler.EdgeHelper.IsLinearEdge(e.ModelerEdge, out line))
					{
						edge = e;
						break;
					}
				}
			}
			if (edge == null)
				return false;

			var modelEdge = edge.ModelerEdge;
			// The anchor support is the one not containing that edge.
			var anchorSupport = (bendGeometry.Support1.ContainsEdge(edge)) ? bendGeometry.Support2.GetOneNominalEdge()
				: bendGeometry.Support1.GetOneNominalEdge();
			if (anchorSupport == null)
				return false;
			var supportModelEdge = anchorSupport.ModelerEdge;
			OblaLio.Geometry.Direction n1;
			n1 = FaceGeometry.Normal(bendFace.ModelerFace, anchorPoint);
			// Concave when the vector from edge to anchor agrees with the normal.
			var concave = Vector.Dot((supportModelEdge.MidPoint - modelEdge.MidPoint).Direction, n1) > 0;
			double radius;
			if (!bendGeometry.TryGetInnerRadius(out radius))
				return false;
			var t = Math.Abs(behavior.Thickness);
			double bendAllowance, bendDeduction;
			if (!ComputeBendAllowance(behavior, angle, bendUnfoldParameters.VeeDieWidth, radius, t, out bendAllowance, out bendDeduction))
				return false;
			// Here, We want to get the exact angle and allow but not adjust the normal angle and allow
			if (bendUnfoldParameters.OverrideBendAllowance != null)
				bendAllowance = bendUnfoldParameters.OverrideBendAllowance.Value;
			bendGeometry.ComputeBendStepInfo(null, bendUnfoldParameters, angle, bendAllowance, radius, concave, bendStepToUnfoldInfo);
			return true;
		}

		/// <summary>
		/// Judgment whether the bend is an inconsistent bend or not. The current limit is method to 
		/// cylinder bends only.
		/// </summary>
		/// <returns></returns>
		public bool IsIncorrectBend()
		{
			// Other types do not apply to the following steps.
			if (BendType != BendGeometryType.Cylinder)
				return false;

			foreach (var support in Supports)
			{
				foreach (var nomEdge in support.NominalEdges)
				{
					var supportPlane = GetSupportPlane(nomEdge);
					if (supportPlane != null)
					{
						// Gets the offset edge of a smooth edge(MidPoint is general point of possible shorter edges) on the edge lists.
						var offsetSupportEdges = GetOffsetSupportEdge(support);
						if (!CollectionHelper.IsEmpty(offsetSupportEdges))
						{
							var modelEdge = nomEdge.ModelerEdge;
							var refModelEdge = CollectionHelper.ConvertAll(offsetSupportEdges,
								ofc_edge => ofc_edge.ModelerEdge);
							var edges = new OblaLio.Collections.Set<Geometry.ITrimmedCurve>();
							edges.AddRange(refModelEdge);
							edges.Add(modelEdge);

							IPlane plane;
							if (TrimmedCurve.IsPlanarSet(edges, out plane))
							{
								if (!plane.Direction.IsPerpendicularTo(supportPlane.Direction))
								{
									return true;
								}
							}

						}
					} // if supportPlane
				} // foreach(var nomEdge in support.NominalEdges)
			} // foreach(var support in sheetMetalBendGeometry.Supports)
			return false;
		}

		/// <summary>
		/// Rebuilds both bend faces as coaxial cylinders of inner radius r and r + t, tangent to
		/// the outer-side support planes.
		/// </summary>
		public bool Repair(double defaultInnerRadius, out double? innerRadius)
		{
			//1. Computes the inner and outer bend faces
			INominalFace innerFace, outerFace;
			var bRet = ComputeBendInformation(bendFace, thickness, out innerFace, out outerFace, out innerRadius);
			if (!bRet)
				return false;
			double refInnerRadius;

			if (innerRadius != null)
				refInnerRadius = (double) innerRadius;
			else
			{
				double outerRadius;
				if (!TryGetOuterRadius(out outerRadius))
					return false;
				// Without a stored inner radius, outer minus thickness is used.
				refInnerRadius = outerRadius - thickness;
			}

			// Radii within FitTolerance snap to the default.
			if (Math.Abs(refInnerRadius - defaultInnerRadius) < Accuracy.FitTolerance)
				refInnerRadius = defaultInnerRadius;

			//2. Computes the support faces of both support edges
			var innerEdges1 = GetSupportFaces(supportEdge1);
			var innerEdges2 = GetSupportFaces(supportEdge2);
			if (innerEdges1.Count == 0 || innerEdges2.Count == 0)
				return false;

			//3. Computes the ref(out) face or ins face parameters used to compute the center circle and boundary cylinders
			INominalFace innerFace1, innerFace2, refOuterFace1, refOuterFace2;
			// Support faces come from bendFace's side; partners give the other side.
			if (innerFace == bendFace)
			{
				innerFace1 = innerEdges1.GetFirstMember();
				innerFace2 = innerEdges2.GetFirstMember();
				if (innerFace1 == null || innerFace2 == null)
					return false;
				refOuterFace1 = this.FindOffsetFace(innerFace1);
				refOuterFace2 = this.FindOffsetFace(innerFace2);
				if (refOuterFace1 == null || refOuterFace2 == null)
					return false;
			}
			else
			{
				refOuterFace1 = innerEdges1.GetFirstMember();
				refOuterFace2 = innerEdges2.GetFirstMember();
				if (refOuterFace1 == null || refOuterFace2 == null)
					return false;
				innerFace1 = this.FindOffsetFace(refOuterFace1);
				innerFace2 = this.FindOffsetFace(refOuterFace2);
				if (innerFace1 == null || innerFace2 == null)
					return false;
			}

			//4. Computes the ref angle(bend angle)
			var refOffsetPlane1 = refOuterFace1.ModelerFace.GetSurface<IPlane>();
			var refOffsetPlane2 = refOuterFace2.ModelerFace.GetSurface<IPlane>();
			var offsetPlane1 = innerFace1.ModelerFace.GetSurface<IPlane>();
			var offsetPlane2 = innerFace2.ModelerFace.GetSurface<IPlane>();
			if (refOffsetPlane1 == null || refOffsetPlane2 == null)
				return false;
			if (offsetPlane1 == null || offsetPlane2 == null)
				return false;

			var offsetNormalLine1 = FaceGeometry.NormalLine(refOuterFace1.ModelerFace);
			var offsetNormalLine2 = FaceGeometry.NormalLine(refOuterFace2.ModelerFace);
			var innerNormalLine1 = FaceGeometry.NormalLine(innerFace1.ModelerFace);
			var orientationLine = refOffsetPlane1.Intersect(refOffsetPlane2);
			if (orientationLine == null)
				return false;
			var cylinderRadius = refInnerRadius + thickness;
			// Outer planes offset by r + t along their normal lines meet in the centre line.
			var innerOffsetPlane = new Plane(offsetNormalLine1.Origin - cylinderRadius * offsetNormalLine1.Direction, offsetNormalLine1.Direction);
			var outerOffsetPlane = new Plane(offsetNormalLine2.Origin - cylinderRadius * offsetNormalLine2.Direction, offsetNormalLine2.Direction);
			var offsetCenterLine = innerOffsetPlane.Intersect(outerOffsetPlane);
			if (offsetCenterLine == null)
				return false;
			var centerPoint = offsetCenterLine.ProjectPoint(offsetNormalLine1.Origin).Point;

			//5. Computes the boundary cylinders, with bend thickness, and smooth this step.
			var cylAxisDir = (centerPoint - orientationLine.ProjectPoint(centerPoint).Point).Direction;
			var cylDirection = Direction.Cross(cylAxisDir, offsetCenterLine.Direction);
			var insideCyl = new Cylinder(centerPoint, cylAxisDir, cylDirection, refInnerRadius);

			var outsideCyl = new Cylinder(centerPoint, cylAxisDir, cylDirection, cylinderRadius);

			var points = new List<IFaceGeometry>();

			GetNewFaceGeometry(innerFace, innerNormalLine1, insideCyl, points);
			GetNewFaceGeometry(outerFace, offsetNormalLine1, outsideCyl, points);

			var innerTracker = new BodyTracker(innerFace.Parent);

			var option = new RepairOptions()
			{
				CheckRemoteFaceFaceIntersections = false,
				RepairSelfIntersections = false
			};

			// Face replacement skips remote and self-intersection checks.
			return innerFace.Parent.Form.Body.ReplaceFaceGeometry(points, null, null, null, option, innerTracker);
		}

		private static void GetNewFaceGeometry(INominalFace nomFace, ILine faceNormalLine, ICylinder cyl, ICollection<IFaceGeometry> faceGeometries)
		{
			var face = nomFace.ModelerFace;
			var prefparam = cyl.ProjectPoint(faceNormalLine.Origin);
			var reversed = Vector.Dot(faceNormalLine.Direction, prefparam.Normal) < 0; // Reverse the surface if its normal opposes the face normal.
			var geom = new FaceGeometry(face, cyl, reversed);
			faceGeometries.Add(geom);
		}

		#endregion

		#region Drafting

		/// <summary>
		/// Skew-cone counterpart of CreateConicalSurfacePlanarCurveForEdge: each point is flattened
		/// with ComputeSkewConicalPlanarPoint about an axis from the anchor's tangent and the apex
		/// direction.
		/// </summary>
		public static ITrimmedCurve CreateSkewConePlanarCurveForEdge(INominalFace skewConicalFace, OblaLio.Geometry.Point3D apex, INominalEdge anchorNomEdge, IEdge edge,
			bool reverse, ITrimmedCurve baseTrimmedCurve, double lengthToApex, double scale)
		{
			var dr = skewConicalFace.ModelerFace;
			var anchorEdge = anchorNomEdge.ModelerEdge;
			var point = anchorEdge.MidPoint;
			Direction tangentOut, constraint;

			var param = anchorEdge.ProjectPoint(point).Param;
			var f = anchorEdge.Interval.GetProportion(param);
			if (!EdgeHelper.TryGetCrossBoundaryTangent(dr, anchorEdge, f, out tangentOut, out constraint))
				return null;

			tangentOut = -tangentOut;
			var alignDir = (apex - point).Direction;
			var alignDirX = Direction.Cross(tangentOut, alignDir);
			var edgeCurveType = TrimmedCurve.GetCurveType(edge);
			var startvertex = edge.Start;
			var endvertex = edge.End;

			ITrimmedCurve edgeBoundCurve = null;
			if (edgeCurveType == CurveType.Line)
			{
				Point3D outPoint1, outPoint2;
				ComputeSkewConicalPlanarPoint(baseTrimmedCurve, alignDirX, point, startvertex.Position, apex, lengthToApex, scale, out outPoint1);
				ComputeSkewConicalPlanarPoint(baseTrimmedCurve, alignDirX, point, endvertex.Position, apex, lengthToApex, scale, out outPoint2);
				edgeBoundCurve = reverse
					    ? ((ITrimmedCurve)new LineSegment(outPoint2, outPoint1))
					    : ((ITrimmedCurve)new LineSegment(outPoint1, outPoint2));
			}
			else
			{
				Point3D outPoint;
				ComputeSkewConicalPlanarPoint(baseTrimmedCurve, alignDirX, point, startvertex.Position, apex, lengthToApex, scale, out outPoint);
				var pts = new List<Point3D>
				          	{
				          		outPoint
				          	};
				var points = edge.Curve.GetPolyline(edge.Interval);
				var pointNum = points.Length;
				if (edge.IsReversed)
				{
					for (var i = pointNum - 2; i > 0; i--)
					{
						var pt = points[i];
						Point3D outPoint1;
						ComputeSkewConicalPlanarPoint(baseTrimmedCurve, alignDirX, point, pt, apex, lengthToApex, scale, out outPoint1);
						pts.Add(outPoint1);
					}
				}
				else
				{
					for (var i = 1; i < pointNum - 1; i++)
					{
						var pt = points[i];
						Point3D outPoint1;
						ComputeSkewConicalPlanarPoint(baseTrimmedCurve, alignDirX, point, pt, apex, lengthToApex, scale, out outPoint1);
						pts.Add(outPoint1);
					}
				}

				ComputeSkewConicalPlanarPoint(baseTrimmedCurve, alignDirX, point, endvertex.Position, apex, lengthToApex, scale, out outPoint);
				pts.Add(outPoint);

				var close = startvertex == endvertex && edge.Parameterization.IsPeriodic;
				var precision = Accuracy.LengthAccuracy;

				if (reverse)
				{
					pts.Reverse();
				}

				double error;
				edgeBoundCurve = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(pts, new Vector(0.0, 0.0, 0.0),
					new Vector(0.0, 0.0, 0.0), precision, close, out error);

				if (edgeBoundCurve == null)
				{
					return null;
				}
				// Try to simplify the fitted spline curve to line segment
				ITrimmedCurve simplifiedTrimmedCurve;
				CurveType simplifiedCurveType;
				if (TrimmedCurve.GetCurveType(edgeBoundCurve) == CurveType.Spline &&
					CurveSimplifyHelper.TrySimplifyGeometry(edgeBoundCurve, out simplifiedTrimmedCurve, out simplifiedCurveType))
				{
					edgeBoundCurve = simplifiedTrimmedCurve;
				}
			}
			return edgeBoundCurve;
		}

		/// <summary>
		/// True when the bend face is the outer one; pairing runs on each access.
		/// </summary>
		public bool IsConvex
		{
			get 
			{
				return bendFace == GetOuterFace();
			}
		}
		#endregion
	}
	#endregion
}
