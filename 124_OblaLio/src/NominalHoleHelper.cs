/*
 * Sorts the faces that bound a hole on one nominal body into roles (straight hole cylinders,
 * counterbore, countersink cone, bottom face and a planar neutral face), checks measured geometry
 * against a NominalHoleCreationInfo, and re-projects hole points after a transform.
 * TryIdentifyHoleFaces buckets faces by surface type and picks the counterbore cylinder by radius.
 * It then hands a HoleFaces value by ref to the counterbore or non-counterbore helper, which fill
 * the remaining roles using adjacency, axis coincidence and depression tests. A successful
 * HoleFaces is then meant for ValidateHoleDimensions, which measures radii, angles and depths with
 * TryGetConeRadius and the two cylinder-depth helpers.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using Math = System.Math;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using GeometryHelper = OblaLio.Modeler.GeometryHelper;

	public static class NominalHoleHelper
	{
		/// <summary>
		/// Result of face identification. Holes holds the cylinders of the smallest radius, and
		/// every other field stays null when that feature is absent. Because this is a struct, the
		/// private helpers take it by ref so their assignments reach the caller.
		/// </summary>
		public struct HoleFaces
		{
			public ICollection<INominalFace> Holes;
			public INominalFace Countersink;
			public INominalFace NeutralFace;
			public INominalFace Counterbore;
			public INominalFace Bottom;
		}

		/// <summary>
		/// Returns false as soon as the face set fails a structural rule or disagrees with which
		/// counterbore values the creation info carries. On success Holes is non-empty and the
		/// other roles are set as found.
		/// </summary>
		public static bool TryIdentifyHoleFaces(IFrame alternateReferenceFrame, NominalHoleCreationInfo info, INominalFace referenceNomFace, ICollection<INominalFace> holeNomFaces, out HoleFaces holeFaces)
		{
			INominalBody nomBody;
			// All faces must belong to one nominal body. On failure holeFaces is given its default
			// value through TryGetHelper.Failed, so every field, Holes included, is null.
			if (!NominalHelper.TryGetCommonNominalBody(holeNomFaces, out nomBody))
				return TryGetHelper.Failed(out holeFaces);
			holeFaces = new HoleFaces
			{
				Holes = new List<INominalFace>(),
				Countersink = null,
				NeutralFace = null,
				Counterbore = null,
				Bottom = null
			};
			ICollection<INominalFace> cylFaces = new List<INominalFace>();
			ICollection<INominalFace> coneFaces = new List<INominalFace>();
			ICollection<INominalFace> planarFaces = new List<INominalFace>();
			ICollection<INominalFace> otherFaces = new List<INominalFace>();
			// Classification uses only the modeler surface type, so faces arrive here in
			// holeNomFaces order, and that order decides which cylinders count as first and last
			// below.
			foreach (INominalFace nomFace in holeNomFaces)
			{
				IFace face = nomFace.ModelerFace;
				if (face.SurfaceType == SurfaceType.Cylinder)
					cylFaces.Add(nomFace);
				else if (face.SurfaceType == SurfaceType.Cone)
					coneFaces.Add(nomFace);
				else if (face.SurfaceType == SurfaceType.Plane)
					planarFaces.Add(nomFace);
				else
					otherFaces.Add(nomFace);
			}
			// Any face that is not a cylinder, cone or plane rejects the whole set.
			if (otherFaces.Count > 0)
				// Shouldn't hit this except if someone calls within invalid scenario.
				return false;
			// Shape limits: at most two planes (neutral plus bottom), at least one cylinder, and
			// at most two cones (countersink plus drill point).
			if (planarFaces.Count > 2)
				return false;
			if (cylFaces.Count == 0)
				return false;
			if (coneFaces.Count > 2)
				return false;
			INominalFace mainBottomFace = null;
			if (cylFaces.Count == 1)
				holeFaces.Holes.Add(cylFaces.GetFirstMember());
			else if (cylFaces.Count > 1)
			{
				// The smaller radius of the first and last cylinders is taken as the hole radius.
				// Example: radii 3, 5, 3 give minRadius 3, so both 3s become Holes and the 5
				// becomes the counterbore candidate. Radii 5, 2, 3 give minRadius 3, and the 2 is
				// smaller than that, so the set fails.
				INominalFace firstNomFace = cylFaces.GetFirstMember();
				INominalFace lastNomFace = cylFaces.GetLastMember();
				ICylinder firstCylGeom = firstNomFace.ModelerFace.GetGeometry<ICylinder>();
				ICylinder lastCylGeom = lastNomFace.ModelerFace.GetGeometry<ICylinder>();
				if (firstCylGeom == null || lastCylGeom == null)
					return false;
				double minRadius;
				if (Accuracy.EqualLengths(firstCylGeom.Radius, lastCylGeom.Radius))
					minRadius = firstCylGeom.Radius;
				else if (firstCylGeom.Radius < lastCylGeom.Radius)
					minRadius = firstCylGeom.Radius;
				else
					minRadius = lastCylGeom.Radius;

				foreach (INominalFace cylFace in cylFaces)
				{
					ICylinder cylGeom = cylFace.ModelerFace.GetGeometry<ICylinder>();
					if (Accuracy.EqualLengths(cylGeom.Radius, minRadius))
						holeFaces.Holes.Add(cylFace);
					else
					{
						if (cylGeom.Radius < minRadius)
							return false;
						// Only one cylinder may be larger than the hole radius; a second one
						// rejects the set.
						if (mainBottomFace != null)
							return false;
						mainBottomFace = cylFace;
					}
				}
			}
			if (holeFaces.Holes.Count == 0)
				return false;
			// With no larger cylinder the hole has no counterbore, so info that gives both
			// counterbore radius and depth contradicts the geometry.
			if (mainBottomFace == null)
			{
				if (info.CounterboreRadius.HasValue && info.CounterboreDepth.HasValue)
					return false;
				return TryIdentifyHoleFacesForNonCounterbore(alternateReferenceFrame, info, coneFaces, planarFaces, referenceNomFace, ref holeFaces);

			}
			if (mainBottomFace != null)
			{
				// A counterbore cylinder was found, so info must give at least one counterbore
				// value. It is assigned to Counterbore before the helper runs because that helper
				// reads it.
				if (!info.CounterboreRadius.HasValue && !info.CounterboreDepth.HasValue)
					return false;
				holeFaces.Counterbore = mainBottomFace;
				return TryIdentifyHoleFaceForCounterbore(alternateReferenceFrame, info, coneFaces, planarFaces, referenceNomFace, ref holeFaces);
			}
			return false;
		}

		/// <summary>
		/// Compares the identified faces with the creation info within Accuracy tolerances. Any
		/// mismatch, or a feature present in geometry whose values are missing from info, returns
		/// false. Holes must be non-empty, as TryIdentifyHoleFaces guarantees on success.
		/// </summary>
		public static bool ValidateHoleDimensions(INominalHoleDef nomHoleDef, NominalHoleCreationInfo info, HoleFaces holeFaces)
		{
			ICylinder holeGeom = holeFaces.Holes.GetFirstMember().ModelerFace.GetSurface<ICylinder>();
			// Only the first hole cylinder's radius is compared, since all Holes share the
			// smallest radius within tolerance.
			if (!Accuracy.EqualLengths(holeGeom.Radius, info.HoleRadius))
				return false;
			double? countersinkDepth = null;
			double? counterboreDepth = null;
			if (holeFaces.Countersink != null)
			{
				IFace countersinkFace = holeFaces.Countersink.ModelerFace;
				ICone coneGeom = countersinkFace.GetGeometry<ICone>();
				if (!info.CountersinkRadius.HasValue || !info.CountersinkAngle.HasValue)
					return false;
				INominalFace adjacentHoleFace = FindAdjacentHoleFace(holeFaces.Countersink, holeFaces.Holes);
				if (adjacentHoleFace == null)
					return false;
				// The countersink radius is measured where the cone meets its neighbouring hole
				// cylinder, passing the alternate frame so TryGetConeRadius can use its
				// frame-based fallback.
				if (!TryGetConeRadius(countersinkFace, adjacentHoleFace.ModelerFace, out double countersinkRadius, nomHoleDef.AlternateReferenceFrame))
					return false;
				if (!Accuracy.EqualLengths(countersinkRadius, info.CountersinkRadius.Value))
					return false;
				// Info stores the included angle, so the cone's half-angle is doubled before
				// comparing; a 45° half-angle matches a 90° countersink.
				if (!Accuracy.EqualAngles(Math.Abs(2 * coneGeom.HalfAngle), info.CountersinkAngle.Value))
					return false;
				// Axial length of the countersink cone. Example: countersink radius 5, hole radius
				// 3 and half-angle 45° give (5 − 3) / tan 45° = 2. It is added to the hole depth
				// below.
				countersinkDepth = (countersinkRadius - info.HoleRadius) / Math.Tan(Math.Abs(coneGeom.HalfAngle));
			}
			if (holeFaces.Counterbore != null)
			{
				IFace counterboreFace = holeFaces.Counterbore.ModelerFace;
				ICylinder counterboreGeom = counterboreFace.GetGeometry<ICylinder>();
				if (!info.CounterboreRadius.HasValue || !info.CounterboreDepth.HasValue)
					return false;
				if (!Accuracy.EqualLengths(counterboreGeom.Radius, info.CounterboreRadius.Value))
					return false;
				double depth;
				// The alternate reference frame, when present, measures counterbore depth from the
				// frame origin instead of between the cylinder's own circular edges.
				if (nomHoleDef.AlternateReferenceFrame != null)
				{
					if (!TryGetCylinderDepthFromAlternateReference(nomHoleDef.AlternateReferenceFrame, counterboreFace, out depth))
						return false;
				}
				else if (!TryGetCylinderDepth(counterboreFace, out depth))
					return false;
				if (!Accuracy.EqualLengths(depth, info.CounterboreDepth.Value))
					return false;
				counterboreDepth = depth;
			}
			if (holeFaces.Bottom != null)
			{
				if (!info.HoleDepth.HasValue)
					return false;
				IFace bottomFace = holeFaces.Bottom.ModelerFace;
				if (bottomFace.SurfaceType == SurfaceType.Plane)
				{
					// A flat bottom carries no drill point, so info giving a drill-point angle or
					// depth measurement does not match.
					if (info.DrillPointAngle.HasValue || info.DepthMeasurement.HasValue)
						return false;
					// Depth is only checked when there is a single hole cylinder. With several,
					// the depth check is skipped and the bottom passes on its other tests.
					if (holeFaces.Holes.Count == 1)
					{
						IFace holeFace = holeFaces.Holes.GetFirstMember().ModelerFace;
						double holeDepth;
						// The frame-based depth is used only for a plain hole. With a countersink
						// or counterbore the hole cylinder starts below the top, so its own
						// edge-to-edge length is used and the other feature depths are added.
						if (nomHoleDef.AlternateReferenceFrame != null && holeFaces.Countersink == null && holeFaces.Counterbore == null)
						{
							if (!TryGetCylinderDepthFromAlternateReference(nomHoleDef.AlternateReferenceFrame, holeFace, out holeDepth))
								return false;
						}
						else if (!TryGetCylinderDepth(holeFace, out holeDepth))
							return false;
						// Total depth is the hole cylinder plus any counterbore and countersink
						// depths. Example: cylinder 10, counterbore 4, no countersink must match
						// HoleDepth 14.
						if (!Accuracy.EqualLengths(holeDepth + (counterboreDepth ?? 0) + (countersinkDepth ?? 0), info.HoleDepth.Value))
							return false;
					}
				}
				else if (bottomFace.SurfaceType == SurfaceType.Cone)
				{
					if (!info.DrillPointAngle.HasValue || !info.DepthMeasurement.HasValue)
						return false;
					ICone drillPointGeom = bottomFace.GetGeometry<ICone>();
					if (!Accuracy.EqualAngles(Math.Abs(2 * drillPointGeom.HalfAngle), info.DrillPointAngle.Value))
						return false;
					if (holeFaces.Holes.Count == 1)
					{
						IFace holeFace = holeFaces.Holes.GetFirstMember().ModelerFace;
						double holeDepth;
						if (nomHoleDef.AlternateReferenceFrame != null && holeFaces.Countersink == null && holeFaces.Counterbore == null)
						{
							if (!TryGetCylinderDepthFromAlternateReference(nomHoleDef.AlternateReferenceFrame, holeFace, out holeDepth))
								return false;
						}
						else if (!TryGetCylinderDepth(holeFace, out holeDepth))
							return false;
						// When DepthMeasurement holds its type's default value, the drill-point
						// tip is left out of the total. Otherwise the cone tip length holeRadius /
						// tan(halfAngle) is added, for example radius 3 with a 45° half-angle adds
						// 3.
						if (info.DepthMeasurement.Value == default)
						{
							if (!Accuracy.EqualLengths(holeDepth + (counterboreDepth ?? 0) + (countersinkDepth ?? 0), info.HoleDepth.Value))
								return false;
						}
						else if (!Accuracy.EqualLengths(holeDepth + (counterboreDepth ?? 0) + (countersinkDepth ?? 0) + info.HoleRadius / Math.Tan(Math.Abs(drillPointGeom.HalfAngle)), info.HoleDepth.Value))
							return false;
					}
				}
				else
					return false;
			}
			return true;
		}

		/// <summary>
		/// Fills roles for a hole whose Counterbore is already set, branching on how many cones (0,
		/// 1 or 2) and planes remain. Returns false for any combination not matched below.
		/// </summary>
		private static bool TryIdentifyHoleFaceForCounterbore(IFrame alternateReferenceFrame, NominalHoleCreationInfo info, ICollection<INominalFace> coneFaces,
			ICollection<INominalFace> planarFaces, INominalFace referenceNomFace, ref HoleFaces holeFaces)
		{
			ICylinder cylGeom = holeFaces.Holes.GetFirstMember().ModelerFace.GetGeometry<ICylinder>();
			ICylinder counterboreGeom = holeFaces.Counterbore.ModelerFace.GetGeometry<ICylinder>();
			if (cylGeom == null || counterboreGeom == null)
				return false;

			if (coneFaces.Count == 0)
			{
				// Without cones there is no countersink, so info giving both countersink values
				// contradicts the geometry. A counterbore also needs at least one plane.
				if (info.CountersinkRadius.HasValue && info.CountersinkAngle.HasValue)
					return false;
				if (planarFaces.Count == 0)
					return false;
				// A single plane is the neutral face: it must border the counterbore and have its
				// direction parallel to the hole cylinder's direction.
				if (planarFaces.Count == 1)
				{
					INominalFace planeNomFace = planarFaces.GetFirstMember();
					if (!planeNomFace.AdjacentFaces.Contains(holeFaces.Counterbore))
						return false;
					IPlane planarGeom = planeNomFace.ModelerFace.GetGeometry<IPlane>();
					if (planarGeom == null)
						return false;
					if (!planarGeom.Direction.IsParallelTo(cylGeom.Direction))
						return false;
					holeFaces.NeutralFace = planeNomFace;
					return true;
				}
				// With two planes, one is the bottom and one is neutral. The first plane with
				// exactly one loop is tested as the bottom. If that plane fails the adjacency or
				// depression test, the method returns false without trying the other plane. If
				// neither plane has one loop, control falls to the final false.
				if (planarFaces.Count == 2)
				{
					if (!info.HoleDepth.HasValue)
						return false;
					if (!planarFaces.TryGetMembers(out INominalFace firstNomFace, out INominalFace secondNomFace))
						return false;
					IPlane firstPlaneGeom = firstNomFace.ModelerFace.GetGeometry<IPlane>();
					IPlane secondPlaneGeom = secondNomFace.ModelerFace.GetGeometry<IPlane>();
					if (firstPlaneGeom == null || secondPlaneGeom == null)
						return false;
					if (!firstPlaneGeom.Direction.IsParallelTo(cylGeom.Direction))
						return false;
					if (!secondPlaneGeom.Direction.IsParallelTo(cylGeom.Direction))
						return false;
					if (firstNomFace.ModelerFace.Loops.Count == 1)
					{
						INominalFace adjacentHole = FindAdjacentHoleFace(firstNomFace, holeFaces.Holes);
						if (adjacentHole == null)
							return false;
						// IsDepression on the plane and the hole cylinder it borders decides that
						// the plane closes the hole rather than sitting at its opening.
						if (!GeometryHelper.IsDepression(new List<IFace> {firstNomFace.ModelerFace, adjacentHole.ModelerFace}))
							return false;
						holeFaces.Bottom = firstNomFace;
						holeFaces.NeutralFace = secondNomFace;
						return true;
					}
					if (secondNomFace.ModelerFace.Loops.Count == 1)
					{
						INominalFace adjacentHole = FindAdjacentHoleFace(secondNomFace, holeFaces.Holes);
						if (adjacentHole == null)
							return false;
						if (!GeometryHelper.IsDepression(new List<IFace> {secondNomFace.ModelerFace, adjacentHole.ModelerFace}))
							return false;
						holeFaces.Bottom = secondNomFace;
						holeFaces.NeutralFace = firstNomFace;
						return true;
					}
				}
			}
			else if (coneFaces.Count == 1)
			{
				INominalFace coneNomFace = coneFaces.GetFirstMember();
				// The helper sets exactly one of Bottom (drill-point cone) or Countersink, which
				// decides the branch taken next.
				if (!TryIdentifyHoleFacesForOneCone(alternateReferenceFrame, info, coneNomFace, ref holeFaces))
					return false;
				if (holeFaces.Bottom != null)
				{
					// A drill-point bottom leaves only the neutral face to place, so exactly one
					// plane must remain, and it must border the counterbore.
					if (planarFaces.Count != 1)
						// Assume it would only have one. Returning false because this doesn't look like a valid situation.
						return false;
					INominalFace planeNomFace = planarFaces.GetFirstMember();
					IPlane planarGeom = planeNomFace.ModelerFace.GetGeometry<IPlane>();
					if (planarGeom == null)
						return false;
					if (!planarGeom.Direction.IsParallelTo(cylGeom.Direction))
						return false;
					if (!planeNomFace.AdjacentFaces.Contains(holeFaces.Counterbore))
						return false;
					holeFaces.NeutralFace = planeNomFace;
					return true;
				}
				if (holeFaces.Countersink != null)
				{
					INominalFace adjacentHoleFace = FindAdjacentHoleFace(holeFaces.Countersink, holeFaces.Holes);
					if (adjacentHoleFace == null)
						return false;
					if (!TryGetConeRadius(holeFaces.Countersink.ModelerFace, adjacentHoleFace.ModelerFace, out double csinkRadius, alternateReferenceFrame))
						return false;
					// With a countersink and no plane, the countersink must open to the
					// counterbore's radius within tolerance, so the two meet without a step.
					if (planarFaces.Count == 0)
					{
						if (!Accuracy.LengthIsZero(csinkRadius - counterboreGeom.Radius))
							return false;
						return true;
					}
					if (planarFaces.Count == 1)
					{
						INominalFace planeNomFace = planarFaces.GetFirstMember();
						IPlane planeGeom = planeNomFace.ModelerFace.GetGeometry<IPlane>();
						if (planeGeom == null)
							return false;
						if (!planeGeom.Direction.IsParallelTo(cylGeom.Direction))
							return false;
						// A single-loop plane is treated as a flat bottom and still needs the
						// countersink to match the counterbore radius. Otherwise the plane is
						// neutral and must border both the counterbore and the countersink.
						if (planeNomFace.ModelerFace.Loops.Count == 1)
						{
							adjacentHoleFace = FindAdjacentHoleFace(planeNomFace, holeFaces.Holes);
							if (adjacentHoleFace == null)
								return false;
							if (!GeometryHelper.IsDepression(new List<IFace> {planeNomFace.ModelerFace, adjacentHoleFace.ModelerFace}))
								return false;
							if (!info.HoleDepth.HasValue)
								return false;
							if (!Accuracy.LengthIsZero(csinkRadius - counterboreGeom.Radius))
								return false;
							holeFaces.Bottom = planeNomFace;
							return true;
						}
						if (!planeNomFace.AdjacentFaces.Contains(holeFaces.Counterbore) || !(planeNomFace.AdjacentFaces.Contains(holeFaces.Countersink)))
							return false;
						holeFaces.NeutralFace = planeNomFace;
						return true;
					}
					// Two planes with a countersink follow the same first-single-loop-plane rule
					// as the cone-free case. This path does not compare the countersink radius
					// with the counterbore radius.
					if (planarFaces.Count == 2)
					{
						if (!info.HoleDepth.HasValue)
							return false;
						if (!planarFaces.TryGetMembers(out INominalFace firstNomFace, out INominalFace secondNomFace))
							return false;
						IPlane firstPlaneGeom = firstNomFace.ModelerFace.GetGeometry<IPlane>();
						IPlane secondPlaneGeom = secondNomFace.ModelerFace.GetGeometry<IPlane>();
						if (firstPlaneGeom == null || secondPlaneGeom == null)
							return false;
						if (!firstPlaneGeom.Direction.IsParallelTo(cylGeom.Direction))
							return false;
						if (!secondPlaneGeom.Direction.IsParallelTo(cylGeom.Direction))
							return false;
						if (firstNomFace.ModelerFace.Loops.Count == 1)
						{
							adjacentHoleFace = FindAdjacentHoleFace(firstNomFace, holeFaces.Holes);
							if (adjacentHoleFace == null)
								return false;
							if (!GeometryHelper.IsDepression(new List<IFace> {firstNomFace.ModelerFace, adjacentHoleFace.ModelerFace}))
								return false;
							holeFaces.Bottom = firstNomFace;
							holeFaces.NeutralFace = secondNomFace;
							return true;
						}
						if (secondNomFace.ModelerFace.Loops.Count == 1)
						{
							adjacentHoleFace = FindAdjacentHoleFace(secondNomFace, holeFaces.Holes);
							if (adjacentHoleFace == null)
								return false;
							if (!GeometryHelper.IsDepression(new List<IFace> {secondNomFace.ModelerFace, adjacentHoleFace.ModelerFace}))
								return false;
							holeFaces.Bottom = secondNomFace;
							holeFaces.NeutralFace = firstNomFace;
							return true;
						}
					}
				}
			}
			else if (coneFaces.Count == 2)
			{
				// The two-cone helper sets Countersink on success and Bottom only when the drill
				// point passes its depression test. The countersink radius is then measured
				// against its adjacent hole cylinder.
				if (!TryIdentifyHoleFacesForTwoCones(alternateReferenceFrame, info, coneFaces, ref holeFaces))
					return false;
				INominalFace csinkAdjacentCylFace = FindAdjacentHoleFace(holeFaces.Countersink, holeFaces.Holes);
				if (csinkAdjacentCylFace == null)
					return false;
				if (!TryGetConeRadius(holeFaces.Countersink.ModelerFace, csinkAdjacentCylFace.ModelerFace, out double radius, alternateReferenceFrame))
					return false;
				// No plane: the countersink must meet the counterbore radius. One plane: it is
				// neutral and must border both. Two planes with two cones fall through to false.
				if (planarFaces.Count == 0)
				{
					if (!Accuracy.LengthIsZero(radius - counterboreGeom.Radius))
						return false;
					return true;
				}
				if (planarFaces.Count == 1)
				{
					INominalFace planeNomFace = planarFaces.GetFirstMember();
					IPlane planeGeom = planeNomFace.ModelerFace.GetGeometry<IPlane>();
					if (planeGeom == null)
						return false;
					if (!planeGeom.Direction.IsParallelTo(cylGeom.Direction))
						return false;
					if (!planeNomFace.AdjacentFaces.Contains(holeFaces.Counterbore) || !(planeNomFace.AdjacentFaces.Contains(holeFaces.Countersink)))
						return false;
					holeFaces.NeutralFace = planeNomFace;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first face, in AdjacentFaces order, that is also in holes, or null when the
		/// face borders no hole cylinder.
		/// </summary>
		private static INominalFace FindAdjacentHoleFace(INominalFace nomFace, ICollection<INominalFace> holes)
		{
			foreach (INominalFace otherFace in nomFace.AdjacentFaces)
			{
				if (holes.Contains(otherFace))
					return otherFace;
			}
			return null; // Didn't find.
		}

		/// <summary>
		/// Fills roles for a hole without a counterbore. No cones and no planes is accepted as a
		/// bare hole. Each other case must place every remaining plane, or it returns false.
		/// </summary>
		private static bool TryIdentifyHoleFacesForNonCounterbore(IFrame alternateReferenceFrame, NominalHoleCreationInfo info, ICollection<INominalFace> coneFaces,
			ICollection<INominalFace> planarFaces, INominalFace referenceNomFace,
			ref HoleFaces holeFaces)
		{
			ICylinder cylGeom = holeFaces.Holes.GetFirstMember().ModelerFace.GetGeometry<ICylinder>();
			if (cylGeom == null)
				return false;
			if (coneFaces.Count == 0)
			{
				if (info.CountersinkAngle.HasValue && info.CountersinkRadius.HasValue)
					return false;
				if (planarFaces.Count == 0)
					return true;
				// One plane without cones can only be a flat bottom. If it borders a hole cylinder
				// but fails the depression test, control falls to the final false.
				if (planarFaces.Count == 1)
				{
					INominalFace planeNomFace = planarFaces.GetFirstMember();
					IPlane planeGeom = planeNomFace.GetGeometry<IPlane>();
					if (planeGeom == null)
						return false;
					//Always requiring planar be parallel to not allow for flat-bottomed BORE.
					if (!planeGeom.Direction.IsParallelTo(cylGeom.Axis.Direction))
						return false;
					INominalFace adjacentHoleFace = FindAdjacentHoleFace(planeNomFace, holeFaces.Holes);
					if (adjacentHoleFace == null)
						return false;
					if (GeometryHelper.IsDepression(new[] {adjacentHoleFace.ModelerFace, planeNomFace.ModelerFace}))
					{
						if (!info.HoleDepth.HasValue)
							return false;
						holeFaces.Bottom = planeNomFace;
						return true;
					}
				}
			}
			else
			{
				if (coneFaces.Count == 1)
				{
					if (!TryIdentifyHoleFacesForOneCone(alternateReferenceFrame, info, coneFaces.GetFirstMember(), ref holeFaces))
						return false;
					// A countersink must border the reference face, which places it at the hole's
					// opening.
					if (holeFaces.Countersink != null)
					{
						if (!holeFaces.Countersink.AdjacentFaces.Contains(referenceNomFace))
							return false;
						// A plane left beside a countersink can only be a flat bottom. If it fails
						// the depression test, the count check that follows rejects it.
						if (planarFaces.Count == 1)
						{
							INominalFace planeNomFace = planarFaces.GetFirstMember();
							IPlane planeGeom = planeNomFace.GetGeometry<IPlane>();
							if (planeGeom == null)
								return false;
							if (!planeGeom.Direction.IsParallelTo(cylGeom.Axis.Direction))
								return false;
							INominalFace adjacentHole = FindAdjacentHoleFace(planeNomFace, holeFaces.Holes);
							if (adjacentHole == null)
								return false;
							if (GeometryHelper.IsDepression(new[] {adjacentHole.ModelerFace, planeNomFace.ModelerFace}))
							{
								if (!info.HoleDepth.HasValue)
									return false;
								holeFaces.Bottom = planeNomFace;
								return true;
							}
						}
						if (planarFaces.Count != 0)
							return false;
					}
					// A drill-point bottom already closes the hole, so no plane may remain.
					if (holeFaces.Bottom != null)
					{
						if (planarFaces.Count != 0)
							return false;
					}
					return true;
				}
				if (coneFaces.Count == 2)
				{
					// Two cones use both the countersink and drill-point roles, so no plane may
					// remain for a bottom.
					if (planarFaces.Count != 0)
						return false;
					if (!TryIdentifyHoleFacesForTwoCones(alternateReferenceFrame, info, coneFaces, ref holeFaces))
						return false;
					if (!holeFaces.Countersink.AdjacentFaces.Contains(referenceNomFace))
						return false;
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Decides whether a single cone is a drill-point bottom or a countersink. The cone must
		/// border a hole cylinder and share its axis, as judged by CoincidentForms.
		/// </summary>
		private static bool TryIdentifyHoleFacesForOneCone(IFrame frame, NominalHoleCreationInfo info, INominalFace coneFace, ref HoleFaces holeFaces)
		{
			ICone coneGeom = coneFace.ModelerFace.GetGeometry<ICone>();
			if (coneGeom == null)
				return false;
			INominalFace adjacentHoleFace = FindAdjacentHoleFace(coneFace, holeFaces.Holes);
			if (adjacentHoleFace == null)
				return false;
			ICylinder cylGeom = adjacentHoleFace.GetGeometry<ICylinder>();
			if (cylGeom == null)
				return false;
			if (!GeometryComparisonHelper.CoincidentForms(coneGeom.Axis, cylGeom.Axis))
				return false;
			// A cone face with an apex point loop ends in a point, so it is a drill tip. That
			// needs depth, drill-point angle and depth measurement in info, and a depression with
			// its cylinder. Without the depression it returns false.
			if (HasConeApexPoint(coneFace.ModelerFace))
			{
				if (!info.HoleDepth.HasValue)
					return false;
				if (!info.DrillPointAngle.HasValue)
					return false;
				if (!info.DepthMeasurement.HasValue)
					return false;
				if (GeometryHelper.IsDepression(new List<IFace>() {adjacentHoleFace.ModelerFace, coneFace.ModelerFace}))
				{
					holeFaces.Bottom = coneFace;
					return true;
				}
			}
			else
			{
				// Otherwise it is a countersink: its measured outer radius must be strictly larger
				// than the hole radius, and info must give at least one countersink value.
				if (!TryGetConeRadius(coneFace.ModelerFace, adjacentHoleFace.ModelerFace, out double radius, frame))
					return false;
				if (!Accuracy.LengthIsPositive(radius - cylGeom.Radius))
					return false;
				if (!info.CountersinkAngle.HasValue && !info.CountersinkRadius.HasValue)
					return false;
				holeFaces.Countersink = coneFace;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Expects one apex cone (drill point) and one open cone (countersink), both on the first
		/// hole cylinder's axis. Info must give a hole depth, a drill-point angle or depth
		/// measurement, and a countersink radius or angle.
		/// </summary>
		private static bool TryIdentifyHoleFacesForTwoCones(IFrame frame, NominalHoleCreationInfo info, ICollection<INominalFace> coneFaces, ref HoleFaces holeFaces)
		{
			ICylinder cylGeom = holeFaces.Holes.GetFirstMember().ModelerFace.GetGeometry<ICylinder>();
			if (cylGeom == null)
				return false;
			if (!coneFaces.TryGetMembers(out INominalFace firstNomFace, out INominalFace secondNomFace))
				return false;
			if (!info.HoleDepth.HasValue)
				return false;
			if (!info.DepthMeasurement.HasValue && !info.DrillPointAngle.HasValue)
				return false;
			if (!info.CountersinkRadius.HasValue && !info.CountersinkAngle.HasValue)
				return false;
			ICone firstConeGeom = firstNomFace.ModelerFace.GetGeometry<ICone>();
			ICone secondConeGeom = secondNomFace.ModelerFace.GetGeometry<ICone>();
			if (firstConeGeom == null || secondConeGeom == null)
				return false;
			if (!GeometryComparisonHelper.CoincidentForms(firstConeGeom.Axis, cylGeom.Axis))
				return false;
			if (!GeometryComparisonHelper.CoincidentForms(secondConeGeom.Axis, cylGeom.Axis))
				return false;

			bool firstConeHasApex = HasConeApexPoint(firstNomFace.ModelerFace);
			bool secondConeHasApex = HasConeApexPoint(secondNomFace.ModelerFace);
			// Two apex cones, or no apex cone, match neither role, so both cases return false.
			if (firstConeHasApex && secondConeHasApex)
				// Shouldn't hit -- means two drill points, and that is handled in a different section of the code.
				return false;
			if (firstConeHasApex)
			{
				ICollection<IFace> adjacentFaceList = new List<IFace>();
				INominalFace adjacentNomFace = FindAdjacentHoleFace(firstNomFace, holeFaces.Holes);
				if (adjacentNomFace == null)
					return false;
				adjacentFaceList.Add(adjacentNomFace.ModelerFace);
				adjacentFaceList.Add(firstNomFace.ModelerFace);
				// The apex cone becomes Bottom only when IsDepression holds. Otherwise Bottom
				// stays null, but the method can still succeed with just the countersink set.
				if (GeometryHelper.IsDepression(adjacentFaceList))
					holeFaces.Bottom = firstNomFace;

				adjacentNomFace = FindAdjacentHoleFace(secondNomFace, holeFaces.Holes);
				if (adjacentNomFace == null)
					return false;
				if (!TryGetConeRadius(secondNomFace.ModelerFace, adjacentNomFace.ModelerFace, out double radius, frame))
					return false;
				if (!Accuracy.LengthIsPositive(radius - cylGeom.Radius))
					return false;
				holeFaces.Countersink = secondNomFace;
				return true;
			}
			if (secondConeHasApex)
			{
				ICollection<IFace> adjacentFaceList = new List<IFace>();
				INominalFace adjacentNomFace = FindAdjacentHoleFace(secondNomFace, holeFaces.Holes);
				if (adjacentNomFace == null)
					return false;
				adjacentFaceList.Add(adjacentNomFace.ModelerFace);
				adjacentFaceList.Add(secondNomFace.ModelerFace);
				if (GeometryHelper.IsDepression(adjacentFaceList))
					holeFaces.Bottom = secondNomFace;

				adjacentNomFace = FindAdjacentHoleFace(firstNomFace, holeFaces.Holes);
				if (adjacentNomFace == null)
					return false;
				if (!TryGetConeRadius(firstNomFace.ModelerFace, adjacentNomFace.ModelerFace, out double radius, frame))
					return false;
				if (!Accuracy.LengthIsPositive(radius - cylGeom.Radius))
					return false;
				holeFaces.Countersink = firstNomFace;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the cone's radius at its end away from the cylinder, trying three ways in order.
		/// Outputs are only meaningful when true is returned.
		/// </summary>
		public static bool TryGetConeRadius(IFace coneFace, IFace cylFace, out double radius, IFrame frame = null)
		{
			ICone coneGeom = coneFace.GetGeometry<ICone>();
			ICylinder cylGeom = cylFace.GetGeometry<ICylinder>();
			if (coneGeom == null || cylGeom == null)
				return TryGetHelper.Failed(out radius);
			double cylRadius = cylGeom.Radius;
			//Search starting with circle edges
			foreach (ILoop loop in coneFace.Loops)
			{
				if (!loop.IsOuter)
					continue;
				// First pass: the first circular outer-loop edge not shared with the cylinder
				// gives the radius directly. It must be strictly larger than the cylinder radius,
				// or the method fails with radius still set to that circle's radius.
				foreach (IFin fin in loop.Fins)
				{
					IEdge edge = fin.Edge;
					if (cylFace.Edges.Contains(edge))
						continue;
					ICircle circleGeom = edge.GetCurve<ICircle>();
					if (circleGeom != null)
					{
						radius = circleGeom.Radius;
						if (!Accuracy.LengthIsPositive(radius - cylRadius))
							return false;
						return true;
					}
				}
			}
			//Search ending with arc edges
			foreach (ILoop loop in coneFace.Loops)
			{
				if (!loop.IsOuter)
					continue;
				foreach (IFin fin in loop.Fins)
				{
					IEdge edge = fin.Edge;
					if (cylFace.Edges.Contains(edge))
						continue;
					// Second pass, used when that end is not a full circle: the face on the other
					// side of a non-shared edge is used if its normal at the projected cone axis
					// origin is parallel to the axis. Radius = distance from that point to the
					// apex × tan(halfAngle); a distance 5 at 45° gives 5. This pass does not
					// compare the result with the cylinder radius.
					IFin finOnOtherFace = FinHelper.GetPartner(fin);
					if (finOnOtherFace != null)
					{
						ISurfaceEvaluation surfaceEvalOnOtherFace = finOnOtherFace.Face.ProjectPointToSurface(coneGeom.Axis.Origin);
						if (surfaceEvalOnOtherFace.Normal.IsParallelTo(coneGeom.Axis.Direction))
						{
							double pointToApexDist = (surfaceEvalOnOtherFace.Point - coneGeom.Apex).Magnitude;
							radius = Math.Abs(pointToApexDist * Math.Tan(coneGeom.HalfAngle));
							return true;
						}
					}
				}
			}
			// Last pass, only with a frame: a shared circular edge of the cylinder's radius marks
			// the narrow end. Its distance to the frame origin is used as the cone's length.
			// Example: cylinder radius 3, distance 2 and half-angle 45° give 3 + 2 = 5.
			if (frame != null)
			{
				foreach (ILoop loop in coneFace.Loops)
				{
					if (!loop.IsOuter)
						continue;
					foreach (IFin fin in loop.Fins)
					{
						IEdge edge = fin.Edge;
						if (!cylFace.Edges.Contains(edge))
							continue;
						ICircle circleGeom = edge.GetCurve<ICircle>();
						if (circleGeom != null && Accuracy.EqualLengths(circleGeom.Radius, cylRadius))
						{
							radius = cylRadius + Math.Abs((circleGeom.Origin - frame.Origin).Magnitude * Math.Tan(coneGeom.HalfAngle));
							return true;
						}
					}
				}
			}
			return TryGetHelper.Failed(out radius);
		}

		/// <summary>
		/// True when any loop has no fins. Such a loop stands for a single point, which this code
		/// treats as the cone's apex.
		/// </summary>
		public static bool HasConeApexPoint(IFace coneFace)
		{
			foreach (ILoop loop in coneFace.Loops)
			{
				//This signals that the loop is created off a Point, and therefore no Edge data for Loop or Fin, etc.
				if (loop.Fins.Count == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Measures a cylinder's depth along its axis from the alternate frame's origin. The
		/// cylinder axis must be parallel to the frame's Z direction.
		/// </summary>
		public static bool TryGetCylinderDepthFromAlternateReference(IFrame alternateReferenceFrame, IFace face, out double depth)
		{
			ICylinder cylGeom = face.GetGeometry<ICylinder>();
			if (cylGeom == null)
				return TryGetHelper.Failed(out depth);

			IEdge basisEdge = null;
			IEdge finalEdge = null;
			foreach (ILoop loop in face.Loops)
			{
				if (!loop.IsOuter)
					continue;
				// Each outer loop contributes at most its first circular edge. The first edge
				// found becomes basisEdge and the next loop's edge becomes finalEdge, so finalEdge
				// is never set without basisEdge.
				foreach (IEdge edge in loop.Edges)
				{
					if (edge.GetGeometry<ICircle>() == null)
						continue;
					if (basisEdge == null)
					{
						basisEdge = edge;
						break;
					}
					finalEdge = edge;
					break;
				}
				if (basisEdge != null && finalEdge != null)
					break;
			}
			if (basisEdge == null && finalEdge == null)
				// Shouldn't really hit -- means that we don't have a circle edge at all for a cylinder face.
				return TryGetHelper.Failed(out depth);
			ILine axisLine = cylGeom.Axis;
			// Projecting the frame origin onto the axis gives the axial start point, so any
			// sideways offset of the frame does not count toward depth.
			Point3D projPt1 = axisLine.ProjectPoint(alternateReferenceFrame.Origin).Point;
			if (!axisLine.Direction.IsParallelTo(alternateReferenceFrame.DirZ))
				return TryGetHelper.Failed(out depth);
			if (basisEdge != null && finalEdge != null)
			{
				// With two circular ends, each end's axial distance from the projected frame
				// origin is computed. GetBestItem picks one edge, and its distance is returned as
				// depth; if it picks none, the method fails.
				if (new[] {basisEdge, finalEdge}.GetBestItem(edge =>
				{
					ICircle pointCircle = edge.GetGeometry<ICircle>();
					Point3D projPt = axisLine.ProjectPoint(pointCircle.Origin).Point;
					return (projPt1 - projPt).Magnitude;
				}, out depth) == null)
					return TryGetHelper.Failed(out depth);
			}
			else
			{
				// With one circular end, depth is the axial distance from the projected frame
				// origin to that circle's centre.
				ICircle circleGeom = basisEdge.GetGeometry<ICircle>();
				Point3D projPt2 = axisLine.ProjectPoint(circleGeom.Origin).Point;
				depth = ((projPt1 - projPt2).Magnitude);
			}
			return true;
		}

		/// <summary>
		/// Measures a cylinder's length along its axis using its own boundary. It collects circular
		/// ends the same way as the alternate-reference version.
		/// </summary>
		public static bool TryGetCylinderDepth(IFace face, out double depth)
		{
			ICylinder cylGeom = face.GetGeometry<ICylinder>();
			if (cylGeom == null)
				return TryGetHelper.Failed(out depth);

			IEdge basisEdge = null;
			IEdge finalEdge = null;
			foreach (ILoop loop in face.Loops)
			{
				if (!loop.IsOuter)
					continue;
				foreach (IEdge edge in loop.Edges)
				{
					if (edge.GetGeometry<ICircle>() == null)
						continue;
					if (basisEdge == null)
					{
						basisEdge = edge;
						break;
					}
					finalEdge = edge;
					break;
				}
				if (basisEdge != null && finalEdge != null)
					break;
			}
			if (basisEdge == null && finalEdge == null)
				// Shouldn't really hit -- means that we don't have a circle edge at all for a cylinder face.
				return TryGetHelper.Failed(out depth);
			ILine axisLine = cylGeom.Axis;
			ICircle cylCircle = basisEdge.GetGeometry<ICircle>();
			Point3D projPt1 = axisLine.ProjectPoint(cylCircle.Origin).Point;
			// Two circular ends: depth is the distance between their centres projected on the
			// axis. Centres at axial positions 0 and 10 give 10.
			if (basisEdge != null && finalEdge != null)
			{
				ICircle pointCircle = finalEdge.GetGeometry<ICircle>();
				Point3D projPt2 = axisLine.ProjectPoint(pointCircle.Origin).Point;
				depth = (projPt1 - projPt2).Magnitude;
			}
			else
			{
				//Try to find a point on another face that lies on the axis and gauge from that.
				ISurfaceEvaluation surfaceEval = null;
				// One circular end: outer loops other than the one holding basisEdge are searched.
				// A neighbouring face whose normal at the projected axis origin is parallel to the
				// axis closes the other end. With only one outer loop nothing is searched and the
				// method fails.
				foreach (ILoop loop in face.Loops)
				{
					if (!loop.IsOuter)
						continue;
					//Specially do not check edges on already found basis face.
					if (loop.Edges.Contains(basisEdge))
						continue;
					foreach (IEdge edge in loop.Edges)
					{
						foreach (IFace nextFace in edge.Faces)
						{
							if (nextFace == face)
								continue;
							ISurfaceEvaluation surfaceEvaluation = nextFace.ProjectPointToSurface(axisLine.Origin);
							//Model specific
							if (surfaceEvaluation.Normal.IsParallelTo(axisLine.Direction))
							{
								surfaceEval = surfaceEvaluation;
								break;
							}
						}
						if (surfaceEval != null)
							break;
					}
					if (surfaceEval != null)
						break;
				}
				if (surfaceEval == null)
					return TryGetHelper.Failed(out depth);
				// Depth runs from the basis circle's projected centre to the point found on that
				// neighbouring face.
				depth = ((projPt1 - surfaceEval.Point).Magnitude);
			}
			return true;
		}

		/// <summary>
		/// For each hole whose reference face is still alive, moves the hole point by its matrix
		/// and stores the UV parameters of its projection onto the reference face. Holes whose face
		/// is gone are skipped and keep their previous UV.
		/// </summary>
		public static void UpdateNomHoleToMatch(IDictionary<INominalHole, Matrix> nomHoleTransforms)
		{
			foreach (KeyValuePair<INominalHole, Matrix> nomHoleMatrix in nomHoleTransforms)
			{
				INominalHole nomHole = nomHoleMatrix.Key;
				INominalFace face = nomHole.ReferenceFace;
				if (!NominalHelper.IsAlive(face))
					continue;
				Point3D inputPoint = nomHoleMatrix.Value * nomHole.Point;
				ISurfaceEvaluation sEval = face.ModelerFace.ProjectPointToSurface(inputPoint);
				nomHole.UV = sEval.Param;
			}
		}
	}
}
