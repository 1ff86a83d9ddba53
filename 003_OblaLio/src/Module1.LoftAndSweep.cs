/*
 * Builds and adjusts guide curves and take-off vectors for a loft, checks a finished loft body
 * against its start and end tangency conditions, and wraps native containers, iterators and kernel
 * objects in small pointer helpers. ShiftPeriodicLoftSections and BuiltMappingGuideCurves rewrite
 * loftSet.GuideCurves in place, so later loft steps see their changes. GetEdgeTakeOffVectors
 * matches a native coedge against the take-off dictionaries stored on the loft set.
 * IsLoftWithLawsOK compares the built body with the tangency face and edge pairs. The remaining
 * methods do raw pointer arithmetic: fixed element strides, node addresses held in the first eight
 * bytes of an iterator, and fixed offsets into nodes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

internal partial class Module1
{
	/// <summary>
	/// Acts only on a periodic set whose first guide is a circle. It returns false, with the set
	/// untouched, unless the first guide's parameters at its mapped point rise from section to
	/// section by at most pi in total. On success the sections shift left by one, and each guide
	/// whose three points are found is replaced by a full circle. Guides missing a point are kept,
	/// and true is still returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShiftPeriodicLoftSections(ILoftSet loftSet)
	{
		// Shared out-value for every tbs call in the guide loop; it is read only right after a
		// call that returned true.
		double distance = 0.0;
		if (loftSet.Periodic && null != loftSet.GuideCurves && 0 != loftSet.GuideCurves.Count)
		{
			Pair<Guide, int> firstGuide = loftSet.GuideCurves[0];
			ITrimmedCurve first = firstGuide.First.GuideTcurve;
			Pair<Guide, int> firstGuide2 = loftSet.GuideCurves[0];
			// The first guide's integer is the point index read in every section for the parameter
			// check.
			int second = firstGuide2.Second;
			if (null == ((IHasCurve)first).GetCurve<ICircle>())
			{
				return false;
			}
			// Running sum of parameter steps. For example, params 0.2, 0.9 and 1.5 give steps 0.7
			// and 0.6, a total of 1.3, which passes. A drop such as 0.9 followed by 0.4 fails at
			// once.
			double num = 0.0;
			Point3D point = loftSet[0].Points[second].Point;
			double param = ((IHasCurve)first).ProjectPoint(point).Param;
			for (int i = 1; i < loftSet.SectionsCount; i++)
			{
				Point3D point2 = loftSet[i].Points[second].Point;
				double param3 = ((IHasCurve)first).ProjectPoint(point2).Param;
				if (param3 < param)
				{
					return false;
				}
				num += param3 - param;
				if (num > Math.PI)
				{
					return false;
				}
				param = param3;
			}
			// Rotation: sections A B C D become B C D A, so every index read below sees the
			// shifted order.
			ILoftSection iLoftSection = loftSet[0];
			for (int j = 0; j < loftSet.SectionsCount - 1; j++)
			{
				loftSet[j] = loftSet[j + 1];
			}
			loftSet[loftSet.SectionsCount - 1] = iLoftSection;
			for (int k = 0; k < loftSet.GuideCurves.Count; k++)
			{
				Pair<Guide, int> guide = loftSet.GuideCurves[k];
				Point3D startPoint = Point3D.UnDefined;
				Point3D endPoint = Point3D.UnDefined;
				Point3D secondPoint = Point3D.UnDefined;
				// An integer below PointsCount is a section point index, so the three points come
				// straight from the first, second and last shifted sections.
				if (guide.Second < loftSet.PointsCount)
				{
					startPoint = loftSet[0].Points[guide.Second].Point;
					endPoint = loftSet[loftSet.SectionsCount - 1].Points[guide.Second].Point;
					secondPoint = loftSet[1].Points[guide.Second].Point;
				}
				else
				{
					// Otherwise each point comes from a section edge that tbs pairs with the guide
					// curve within the guide's Precision. A later matching edge in the same
					// section overwrites an earlier one.
					Point3D otherPoint = Point3D.UnDefined;
					Point3D foundPoint = Point3D.UnDefined;
					// l visits 0, 1, then 1 + max(n-2, 1). With n = 5 that is 0, 1, 4; with n = 3
					// it is 0, 1, 2; with n = 2 only 0 and 1. The end test comes before the l == 1
					// test, so with two sections l = 1 fills only endPoint and the guide stays
					// unchanged.
					for (int l = 0; l < loftSet.SectionsCount; l = (0 == l) ? 1 : l + Math.Max(loftSet.SectionsCount - 2, 1))
					{
						foreach (ITrimmedCurve curve in loftSet[l].Curves)
						{
							if (curve is IEdge edge && tbs((IBoundedSpatialWithExtremePointsAndSpan)edge, (IBoundedSpatialWithExtremePointsAndSpan)guide.First.GuideTcurve, ref foundPoint, ref otherPoint, ref distance) && distance <= guide.First.Precision)
							{
								if (0 == l)
								{
									startPoint = foundPoint;
								}
								else if (loftSet.SectionsCount - 1 == l)
								{
									endPoint = foundPoint;
								}
								else if (1 == l)
								{
									secondPoint = foundPoint;
								}
							}
						}
					}
				}
				// All three points are needed. The guide keeps its integer and its list position
				// because RemoveAt and Insert use the same k.
				if (startPoint.IsSet && endPoint.IsSet && secondPoint.IsSet)
				{
					ICircle circle = CircleFactory.CreateCircle(startPoint, secondPoint, endPoint);
					Interval interval = new Interval(0.0, Math.PI * 2.0);
					TrimmedCurve curve2 = new TrimmedCurve(circle, interval);
					Guide first2 = new Guide(curve2);
					int second2 = guide.Second;
					Pair<Guide, int> item = new Pair<Guide, int>(first2, second2);
					loftSet.GuideCurves.RemoveAt(k);
					loftSet.GuideCurves.Insert(k, item);
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Fits one guide curve through one extreme point per section and appends it to
	/// loftSet.GuideCurves, creating the list if needed. It returns a status list with one entry: 0
	/// when a curve was made, -1 when not. It returns null when a planar section has fewer points
	/// than PointsCount.
	/// </summary>
	internal unsafe static IList<int> BuiltMappingGuideCurves(ILoftSet loftSet, AcisLoftingInterface* pLoftInterface, [MarshalAs(UnmanagedType.U1)] bool doJournal)
	{
		IList<int> list = new List<int>();
		IList<Point3D> list2 = new List<Point3D>();
		Point3D centerOfMass = loftSet[0].CenterOfMass;
		Point3D centerOfMass2 = loftSet[loftSet.SectionsCount - 1].CenterOfMass;
		Direction direction = new Direction(centerOfMass, centerOfMass2);
		swg();
		int num = 0;
		// The body runs once, since num reaches 1 after the first pass.
		do
		{
			Point3D centerOfMass3 = loftSet[loftSet.SectionsCount - 1].CenterOfMass;
			Point3D centerOfMass4 = loftSet[0].CenterOfMass;
			// Direction from the first section's center of mass to the last. It orients each plane
			// normal and serves as the third search direction.
			Direction direction2 = new Direction(centerOfMass4, centerOfMass3);
			for (int i = 0; i < loftSet.SectionsCount; i++)
			{
				Point3D extremePoint = Point3D.UnDefined;
				ITrimmedCurve iTrimmedCurve = CollectionHelper.GetFirstMember(loftSet[i].Curves);
				// Search directions for a non-planar section: -Z first, then +Y, then +X.
				Direction direction3 = new Direction(0.0, 0.0, -1.0);
				Direction direction4 = new Direction(0.0, 1.0, 0.0);
				Direction direction5 = new Direction(1.0, 0.0, 0.0);
				IPlane plane = null;
				ITrimmedCurve[] array = new ITrimmedCurve[1];
				array[0] = iTrimmedCurve;
				if (TrimmedCurve.IsPlanarSet(CollectionHelper.Create(array), out plane))
				{
					Direction directionToUse = plane.DirZ;
					// A normal pointing against the first-to-last direction is flipped, so every
					// section plane faces the same way along the loft.
					if (Vector.Dot(directionToUse, direction2) < 0.0)
					{
						directionToUse = -directionToUse;
					}
					if (loftSet[i].Points.Count == 0 || loftSet[i].Points.Count < loftSet.PointsCount)
					{
						return null;
					}
					// vOut runs from point 0 to point PointsCount-1 of this section. Crossing the
					// normal with it gives an in-plane direction perpendicular to that chord.
					Point3D point = loftSet[i].Points[loftSet.PointsCount - 1].Point;
					Point3D point2 = loftSet[i].Points[0].Point;
					Direction vOut = new Direction(point2, point);
					direction3 = Direction.Cross(directionToUse, vOut);
					Point3D point3 = loftSet[i].Points[0].Point;
					Point3D centerOfMass5 = loftSet[i].CenterOfMass;
					Direction vOut2 = new Direction(centerOfMass5, point3);
					// After this flip, direction3 has a non-positive dot product with the vector
					// from the center of mass to point 0.
					if (Vector.Dot(direction3, vOut2) > 0.0)
					{
						direction3 = -direction3;
					}
					direction4 = vOut;
					direction5 = direction2;
				}
				// This stops collecting only when the search reports failure and leaves the point
				// unset. A failure that still returns a point falls through to the projection.
				if (!EdgeHelper.TryGetExtremePoint(iTrimmedCurve, direction3, direction4, direction5, ModelerBehavior.Precise, true, out extremePoint) && !extremePoint.IsSet)
				{
					break;
				}
				// Projection puts the found point onto the section curve before it joins the fit.
				Point3D point4 = iTrimmedCurve.ProjectPoint(extremePoint).Point;
				list2.Add(point4);
			}
			ITrimmedCurve iTrimmedCurve2;
			// Two points give a straight segment. Any other count, including zero or one after an
			// early break, goes to the spline fit with zero tangents, section 0's precision and
			// the set's periodic flag.
			if (2 == list2.Count)
			{
				Point3D endPoint = list2[1];
				iTrimmedCurve2 = new LineSegment(list2[0], endPoint);
			}
			else
			{
				Vector endTangency = Vector.Zero;
				Vector startTangency = Vector.Zero;
				iTrimmedCurve2 = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(list2, endTangency, startTangency, loftSet[0].SectionPrecision, loftSet.Periodic, out _);
			}
			// ~(-1) is 0, so a created curve yields status 0 and a null curve keeps -1.
			int num3 = -1;
			if (null != iTrimmedCurve2)
			{
				num3 = ~num3;
			}
			int num4 = num3;
			list.Add(num4);
			if (num4 == 0)
			{
				if (null == loftSet.GuideCurves)
				{
					loftSet.GuideCurves = new List<Pair<Guide, int>>();
				}
				// The new guide's integer is the guide count before the add, which is its own list
				// index.
				Pair<Guide, int> item = new Pair<Guide, int>(new Guide(iTrimmedCurve2), loftSet.GuideCurves.Count);
				loftSet.GuideCurves.Add(item);
			}
			num++;
		}
		while (num < 1);
		return list;
	}

	/// <summary>
	/// Returns true when user-assigned take-off vectors are enforced, or when every checked
	/// tangency pair passes. A pair passes when it has no matching loft edge, or when some face on
	/// that edge has a normal parallel to the tangency face's normal. A null loft skips the loop
	/// and yields true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLoftWithLawsOK(ILoftSet loftSet, ISolidBody loft)
	{
		if (loftSet.UseTakeOffVects.UseThem && loftSet.UseTakeOffVects.EnforceUserAssigned)
		{
			return true;
		}
		// i jumps from 0 straight to SectionsCount-1, so only the start and end tangency lists are
		// read.
		for (int i = 0; null != loft && i < loftSet.SectionsCount; i += loftSet.SectionsCount - 1)
		{
			IList<Pair<IFace, IEdge>> list = ((0 == i) ? loftSet.StartTangencyFaceEdgePairs : loftSet.EndTangencyFaceEdgePairs);
			for (int j = 0; list != null && j < list.Count; j++)
			{
				Pair<IFace, IEdge> pair = list[j];
				IEdge second = pair.Second;
				pair = list[j];
				IFace first = pair.First;
				// The pair edge's midpoint is projected onto its tangency face to read the
				// reference normal there.
				Point3D edgeMidPoint = ((ITrimmedCurve)second).MidPoint;
				Point3D point = ((IHasSurface)first).ProjectPoint(edgeMidPoint).Point;
				Direction direction = FaceGeometry.Normal(first, point);
				IEdge iEdge = null;
				// The first loft edge whose midpoint lies within this section's precision is
				// taken. Pairs with no such edge are skipped, not failed.
				foreach (IEdge edge in ((IBodyWithEdgesInternal)loft).Edges)
				{
					Point3D loftEdgeMidPoint = ((ITrimmedCurve)edge).MidPoint;
					if (loftEdgeMidPoint.IsInVicinity(edgeMidPoint, loftSet[i].SectionPrecision))
					{
						iEdge = edge;
						break;
					}
				}
				if (null == iEdge)
				{
					continue;
				}
				bool flag = false;
				foreach (IFace face in iEdge.Faces)
				{
					// Each face is evaluated at its own projection of the same midpoint.
					Point3D point3d = ((IHasSurface)face).ProjectPoint(edgeMidPoint).Point;
					Direction direction2 = FaceGeometry.Normal(face, point3d);
					if (direction2.IsParallelTo(direction))
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Looks up take-off vectors for a native coedge of the first or last section. Middle sections
	/// and unmatched edges get all-zero vectors. A key matches when its span equals the edge's
	/// span, its ends coincide in the same or reversed order, and its midpoint equals the edge's;
	/// the first match wins.
	/// </summary>
	internal unsafe static LoftEdgeTakeOffVectors GetEdgeTakeOffVectors(ILoftSet loftSet, int secNum, COEDGE* kernCoedge)
	{
		Vector atMiddle = Vector.Zero;
		Vector atStart = Vector.Zero;
		Vector atEnd = Vector.Zero;
		LoftEdgeTakeOffVectors loftEdgeTakeOffVectors = new LoftEdgeTakeOffVectors();
		IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> dictionary;
		if (0 == secNum)
		{
			dictionary = loftSet.StartTakeOffs;
		}
		else if (loftSet.SectionsCount - 1 == secNum)
		{
			dictionary = loftSet.EndTakeOffs;
		}
		else
		{
			dictionary = null;
		}
		if (null == dictionary)
		{
			return loftEdgeTakeOffVectors;
		}
		// The model edge is obtained by Edge.GetEdge on abmk(kernCoedge).
		IEdge edge = Edge.GetEdge(abmk(kernCoedge));
		foreach (ITrimmedCurve key in dictionary.Keys)
		{
			Interval interval = key.Interval;
			Interval interval2 = edge.Interval;
			if (!OblaLio.Geometry.Accuracy.EqualDoubles(interval2.Span, interval.Span))
			{
				continue;
			}
			// flag marks a key that runs opposite to the edge; it decides whether start and end
			// vectors are swapped.
			bool flag = false;
			Point3D startPoint = key.StartPoint;
			Point3D startPoint2 = edge.StartPoint;
			bool sameDirection = false;
			if (startPoint2.Equals(startPoint))
			{
				Point3D endPoint = key.EndPoint;
				Point3D endPoint2 = edge.EndPoint;
				sameDirection = endPoint2.Equals(endPoint);
			}
			// If the ends do not match in the same order, the reversed order is tried. For
			// example, key A to B against edge B to A sets flag.
			if (!sameDirection)
			{
				Point3D endPoint3 = key.EndPoint;
				Point3D startPoint3 = edge.StartPoint;
				if (!startPoint3.Equals(endPoint3))
				{
					continue;
				}
				Point3D startPoint4 = key.StartPoint;
				Point3D endPoint4 = edge.EndPoint;
				if (!endPoint4.Equals(startPoint4))
				{
					continue;
				}
				flag = true;
			}
			int num = is_linear_edge((ENTITY*)abmk(kernCoedge));
			int num2 = is_circular_edge((ENTITY*)abmk(kernCoedge));
			// For an edge that is neither linear nor circular, flag is toggled when acjj and acso
			// both return non-null, acmr is nonzero for the coedge, and acmr is zero for both of
			// those results.
			if (num == 0 && num2 == 0 && acjj(kernCoedge) != null && acso(kernCoedge) != null && acmr(kernCoedge) != 0 && acmr(acjj(kernCoedge)) == 0 && acmr(acso(kernCoedge)) == 0)
			{
				flag = !flag;
			}
			Point3D midPoint = key.MidPoint;
			Point3D midPoint2 = edge.MidPoint;
			// The midpoint test still rejects a key whose span and ends already matched.
			if (!midPoint2.Equals(midPoint))
			{
				continue;
			}
			LoftEdgeTakeOffVectors loftEdgeTakeOffVectors2 = dictionary[key];
			// With flag set, the key's end vector becomes the start vector and vice versa. The
			// middle vector is never swapped.
			Vector vector = (flag ? loftEdgeTakeOffVectors2.AtEnd : loftEdgeTakeOffVectors2.AtStart);
			atStart = vector;
			atMiddle = loftEdgeTakeOffVectors2.AtMiddle;
			Vector vector2 = (flag ? loftEdgeTakeOffVectors2.AtStart : loftEdgeTakeOffVectors2.AtEnd);
			atEnd = vector2;
			break;
		}
		loftEdgeTakeOffVectors.AtStart = atStart;
		loftEdgeTakeOffVectors.AtMiddle = atMiddle;
		loftEdgeTakeOffVectors.AtEnd = atEnd;
		return loftEdgeTakeOffVectors;
	}

	/// <summary>
	/// The element array's address sits in the first eight bytes of a.
	/// </summary>
	internal unsafe static BODY** BodyArrayFirst(cpv* a)
	{
		return *(BODY***)a;
	}

	internal unsafe static BODY** BodyArrayAt(cpv* a, int i)
	{
		// Offsets by i BODY* elements; i is not compared with any length here.
		return *(BODY***)a + i;
	}

	internal unsafe static void BodyArrayRelease(cpv* a)
	{
		// Passes the first eight bytes of a, read as a long, to abxu.
		abxu(*(long*)a);
	}

	internal unsafe static SPAposition* PositionArrayFirst(cpx* a)
	{
		return *(SPAposition**)a;
	}

	internal unsafe static SPAposition* PositionArrayAt(cpx* a, int i)
	{
		// Same layout as the body array, stepping by whole SPAposition elements.
		return *(SPAposition**)a + i;
	}

	internal unsafe static void PositionArrayRelease(cpx* a)
	{
		acgr(*(long*)a);
	}

	internal unsafe static void coedge_set_start_vertex_geom(COEDGE* coedge, SPAposition* pos)
	{
		// Uses acbq when acmr(coedge) is zero and acbp otherwise; coedge_set_end_vertex_geom makes
		// the opposite choice for each acmr result.
		if (acmr(coedge) == 0)
		{
			abzw(abnc(acbq(abmk(coedge))), pos);
		}
		else
		{
			abzw(abnc(acbp(abmk(coedge))), pos);
		}
	}

	internal unsafe static void coedge_set_end_vertex_geom(COEDGE* coedge, SPAposition* pos)
	{
		if (acmr(coedge) == 0)
		{
			abzw(abnc(acbp(abmk(coedge))), pos);
		}
		else
		{
			abzw(abnc(acbq(abmk(coedge))), pos);
		}
	}

	internal unsafe static int SweepCombineLawTerm(sweep_combine_surface_law* a, int t)
	{
		return adea((law*)a, t);
	}

	internal static int SweepCombineLawStaticId()
	{
		return addz();
	}

	/// <summary>
	/// Ignores a and returns the same addz() value as SweepCombineLawStaticId.
	/// </summary>
	internal unsafe static int SweepCombineLawId(sweep_combine_surface_law* a)
	{
		return addz();
	}

	/// <summary>
	/// Fixed counts, whatever a is: the law returns 3 values and takes 2.
	/// </summary>
	internal unsafe static int SweepCombineLawReturnSize(sweep_combine_surface_law* a)
	{
		return 3;
	}

	internal unsafe static int SweepCombineLawTakeSize(sweep_combine_surface_law* a)
	{
		return 2;
	}

	internal unsafe static void SweepCombineLawRelease(sweep_combine_surface_law* a)
	{
		adeb((law*)a);
	}

	/// <summary>
	/// aeeq runs on every path and a is always returned. If bit 1 of flags is clear, no further
	/// call is made. If bit 1 is set, abmr is called when bit 4 is clear and delete when bit 4 is
	/// set, both with 104.
	/// </summary>
	internal unsafe static void* SkinOptionsDelete(skin_options* a, uint flags)
	{
		aeeq(a);
		if ((flags & 1) != 0)
		{
			if ((flags & 4) == 0)
			{
				abmr(a, 104uL);
				return a;
			}
			delete(a, 104uL);
		}
		return a;
	}

	internal unsafe static SPApar_pos* ParPosVectorAt(std.cpy* a, ulong _Pos)
	{
		SPApar_pos** obj = (SPApar_pos**)aeju((std.cqb*)a);
		// Elements lie 16 bytes apart from the data pointer read via aeju, so _Pos 3 gives offset
		// 48. _Pos is not range-checked.
		return (SPApar_pos*)((byte*)*obj + (long)(_Pos * 16uL));
	}

	internal unsafe static void ParPosVectorPushBack(std.cpy* a, SPApar_pos* _Val)
	{
		wys(a, _Val);
	}

	internal unsafe static void ParPosVectorClear(std.cpy* a)
	{
		wzk(a);
	}

	internal unsafe static BODY** BodyListFront(std.ue* a)
	{
		return *(BODY***)acnj((std.vt*)a);
	}

	internal unsafe static void EdgeListPushBack(std.tw* a, EDGE** _Val)
	{
		wyy(a, aekb(_Val));
	}

	internal unsafe static SPAposition* PositionListFront(std.km* a)
	{
		return *(SPAposition**)alne((std.mj*)a);
	}

	internal unsafe static void PositionListPushBack(std.km* a, SPAposition* _Val)
	{
		wzd(a, _Val);
	}

	internal unsafe static SPApar_pos** ParPosVectorFirstPointer(std.cpy* a)
	{
		return (SPApar_pos**)aeju((std.cqb*)a);
	}

	internal unsafe static std.cpz* ParPosVectorPair(std.cpy* a)
	{
		return aeju((std.cqb*)a);
	}

	internal unsafe static std.cqa* ParPosVectorAllocator(std.cpy* a)
	{
		return aejv((std.cqb*)a);
	}

	internal unsafe static void ParPosVectorOrphanRange(std.cpy* a, SPApar_pos* _First, SPApar_pos* _Last)
	{
	}

	internal unsafe static void ParPosVectorFreeStorage(std.cpy* a)
	{
		abqf((std._Container_base0*)aeju((std.cqb*)a));
	}

	internal unsafe static void ParPosVectorDestroyRange(std.cpy* a, SPApar_pos* _First, SPApar_pos* _Last)
	{
		aekg(_First, _Last, aejv((std.cqb*)a));
	}

	internal unsafe static std.cpz* ParPosVectorPairConst(std.cpy* a)
	{
		return alrd((std.cqb*)a);
	}

	internal unsafe static void ParPosVectorMoveRange(std.cpy* a, SPApar_pos* _First, SPApar_pos* _Last, SPApar_pos* _Dest)
	{
		aekj(_First, _Last, _Dest, aejv((std.cqb*)a));
	}

	internal unsafe static SPApar_pos* ParPosVectorMoveRangeEnd(std.cpy* a, SPApar_pos* _First, SPApar_pos* _Last, SPApar_pos* _Dest)
	{
		std.cqa* argAl = aejv((std.cqb*)a);
		return aekj(_First, _Last, _Dest, argAl);
	}

	internal unsafe static SPApar_pos** ParPosVectorFirstPointerConst(std.cpy* a)
	{
		return (SPApar_pos**)alrd((std.cqb*)a);
	}

	internal unsafe static std.cqa* ParPosVectorAllocatorConst(std.cpy* a)
	{
		return alre((std.cqb*)a);
	}

	internal unsafe static void ParPosVectorMoveRangeTagged(std.cpy* a, SPApar_pos* _First, SPApar_pos* _Last, SPApar_pos* _Dest, std.gg tag)
	{
		aekj(_First, _Last, _Dest, aejv((std.cqb*)a));
	}

	/// <summary>
	/// Starts at acjj(coedge) and keeps stepping with acjj while the edge is degenerate. It stops
	/// on null or on returning to coedge, so the result can be null or coedge itself.
	/// </summary>
	internal unsafe static COEDGE* NextNonDegenerateCoedge(COEDGE* coedge)
	{
		if (coedge == null)
		{
			return null;
		}
		COEDGE* ptr = acjj(coedge);
		while (Edge.EdgeIsDegenerate(abmk(ptr)))
		{
			ptr = acjj(ptr);
			if (ptr == null || ptr == coedge)
			{
				break;
			}
		}
		return ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AlignSideDirection(surfBoundaryAligner* a, SPAposition* inPos, SPAunit_vector* inVec, surfBoundaryAligner.side which, SPAunit_vector* outVec)
	{
		return false;
	}

	internal unsafe static bs3_curve_def** CurveVectorAt(std.bkn* a, ulong _Pos)
	{
		bs3_curve_def*** obj = (bs3_curve_def***)adnp((std.bmv*)a);
		// Stride is 8 bytes, so _Pos 3 gives offset 24.
		return (bs3_curve_def**)((byte*)*obj + (long)(_Pos * 8uL));
	}

	internal unsafe static std.bkn* CurveVectorConstruct(std.bkn* a, ulong _Count, bs3_curve_def** _Val, std.bls* _Al)
	{
		std._One_then_variadic_args_t _One_then_variadic_args_t = default(std._One_then_variadic_args_t);
		aelt((std.bmv*)a, _One_then_variadic_args_t, _Al);
		xdc(a, _Count, _Val);
		return a;
	}

	internal unsafe static void QuadSideListTidy(std.cqk* a)
	{
		xbg(a);
	}

	internal unsafe static std.cqm* SideIteratorValue(std.cqg* a)
	{
		// The iterator holds its node address in its first eight bytes, and aelb receives that
		// address plus 28.
		return aelb(*(long*)a + 28);
	}

	internal unsafe static std.bkp* CurveHolderVectorAt(std.bkm* a, ulong _Pos)
	{
		std.bkp** obj = (std.bkp**)adns((std.bmw*)a);
		// Stride is 16 bytes, as in ParPosVectorAt.
		return (std.bkp*)((byte*)*obj + (long)(_Pos * 16uL));
	}

	internal unsafe static FACE** FaceVectorAt(std.ala* a, ulong _Pos)
	{
		FACE*** obj = (FACE***)alpv((std.atq*)a);
		// Stride is 8 bytes per FACE* slot.
		return (FACE**)((byte*)*obj + (long)(_Pos * 8uL));
	}

	/// <summary>
	/// Does nothing when a equals aemb(_Right). Otherwise it calls aemc on the acdv results of both
	/// lists and then xck.
	/// </summary>
	internal unsafe static void ListAssign(std.qa* a, std.qa* _Right)
	{
		if (a != aemb(_Right))
		{
			std.qb* a3 = acdv((std.qe*)_Right);
			aemc(acdv((std.qe*)a), a3);
			xck(a, _Right);
		}
	}

	internal unsafe static std.cqr* QuadSideConstIteratorValue(std.cqq* a)
	{
		return aelk(*(long*)a + 28);
	}

	/// <summary>
	/// Equality compares only the node addresses stored in the first eight bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QuadSideIteratorEquals(std.cqf* a, std.cqf* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal unsafe static std.cqr* QuadSideIteratorValue(std.cqf* a)
	{
		return aelj(*(long*)a + 28);
	}

	internal unsafe static std.cqs* QuadSideMapHead(std.cql* a)
	{
		return aeln(aell((std.crh*)a));
	}

	internal unsafe static std.cqs* QuadSideMapHeadConst(std.cql* a)
	{
		return alrh(alrf((std.crh*)a));
	}

	internal unsafe static std.cqt* QuadSideMapTree(std.cql* a)
	{
		return aelo(alrf((std.crh*)a));
	}

	internal unsafe static std.cqu* QuadSideMapCompare(std.cql* a)
	{
		return aelm((std.crh*)a);
	}

	internal unsafe static std.cqw* QuadSideMapLookup(std.cql* a, std.cqw* b, bs3CurveLoopKnotFinder.quadSide* _Keyval)
	{
		xdj(a, b, _Keyval);
		return b;
	}

	/// <summary>
	/// Stores the node from xdk in b's first eight bytes, then passes b and the head-derived
	/// pointer from aemd to abxr.
	/// </summary>
	internal unsafe static std.cqf* QuadSideMapFind(std.cql* a, std.cqf* b, bs3CurveLoopKnotFinder.quadSide* _Keyval)
	{
		std.cqs* ptrA = aemd(aeln(aell((std.crh*)a)));
		*(long*)b = xdk(a, _Keyval);
		abxr((std._Iterator_base0*)b, (void*)ptrA);
		return b;
	}

	internal unsafe static std.cqf* QuadSideMapBegin(std.cql* a, std.cqf* b)
	{
		// Begin takes its node address from the first eight bytes of the head.
		std.cqs* ptr = aeln(aell((std.crh*)a));
		std.cqs* ptr2 = aemd(ptr);
		*(long*)b = *(long*)ptr;
		abxr((std._Iterator_base0*)b, (void*)ptr2);
		return b;
	}

	internal unsafe static std.cqm* SideConstIteratorValue(std.cqx* a)
	{
		return aeli(*(long*)a + 28);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SideIteratorEquals(std.cqg* a, std.cqg* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal unsafe static std.cqm* SideIteratorPointer(std.cqg* a)
	{
		return (std.cqm*)(*(long*)a + 28);
	}

	internal unsafe static std.cqy* SideMapHead(std.cqn* a)
	{
		return aelr(aelp((std.crj*)a));
	}

	internal unsafe static std.cqz* SideMapTree(std.cqn* a)
	{
		return aels(aelp((std.crj*)a));
	}

	internal unsafe static std.cra* SideMapCompare(std.cqn* a)
	{
		return aelq((std.crj*)a);
	}

	internal unsafe static std.crc* SideMapLookup(std.cqn* a, std.crc* b, surfBoundaryAligner.side* _Keyval)
	{
		xdl(a, b, _Keyval);
		return b;
	}

	/// <summary>
	/// Same steps as QuadSideMapFind, using xdm and the alrj, alrl and aemf chain.
	/// </summary>
	internal unsafe static std.cqg* SideMapFind(std.cqn* a, std.cqg* b, surfBoundaryAligner.side* _Keyval)
	{
		std.cqy* ptrA = aemf(alrl(alrj((std.crj*)a)));
		*(long*)b = xdm(a, _Keyval);
		abxr((std._Iterator_base0*)b, (void*)ptrA);
		return b;
	}

	internal unsafe static std.cqg* SideMapBegin(std.cqn* a, std.cqg* b)
	{
		std.cqy* ptr = alrl(alrj((std.crj*)a));
		std.cqy* ptr2 = aemf(ptr);
		*(long*)b = *(long*)ptr;
		abxr((std._Iterator_base0*)b, (void*)ptr2);
		return b;
	}

	/// <summary>
	/// Storage is the list object's own address.
	/// </summary>
	internal unsafe static void* QuadSideListStorage(std.cqk* a)
	{
		return (void*)a;
	}

	internal unsafe static std.cqr* QuadSideConstIteratorPointer(std.cqq* a)
	{
		return (std.cqr*)(*(long*)a + 28);
	}

	internal unsafe static std.cqr* QuadSideIteratorPointer(std.cqf* a)
	{
		return (std.cqr*)(*(long*)a + 28);
	}

	/// <summary>
	/// Writes the node address into the first eight bytes, then registers the list pointer through
	/// abxr.
	/// </summary>
	internal unsafe static std.cqf* QuadSideIteratorConstruct(std.cqf* a, std.cqv* _Pnode, std.cqs* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((std._Iterator_base0*)a, (void*)_Plist);
		return a;
	}

	/// <summary>
	/// Key and value share an address, so the value pointer is returned as the key pointer.
	/// </summary>
	internal unsafe static bs3CurveLoopKnotFinder.quadSide* QuadSideMapKey(std.cql* a, std.cqr* _Val)
	{
		return (bs3CurveLoopKnotFinder.quadSide*)_Val;
	}

	internal unsafe static std.cqm* SideConstIteratorPointer(std.cqx* a)
	{
		return (std.cqm*)(*(long*)a + 28);
	}

	internal unsafe static std.cqg* SideIteratorConstruct(std.cqg* a, std.crb* _Pnode, std.cqy* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((std._Iterator_base0*)a, (void*)_Plist);
		return a;
	}

	internal unsafe static std.cqy* SideMapHeadConst(std.cqn* a)
	{
		return alrl(alrj((std.crj*)a));
	}

	internal unsafe static surfBoundaryAligner.side* SideMapKey(std.cqn* a, std.cqm* _Val)
	{
		return (surfBoundaryAligner.side*)_Val;
	}

	internal unsafe static void ListSwapProxy(std.qa* a, std.qa* _Right)
	{
		std.qd* ptr = acdu((std.qe*)_Right);
		acse((std._Container_base0*)acdu((std.qe*)a), (std._Container_base0*)ptr);
	}

	internal unsafe static void* QuadSideListStorageConst(std.cqk* a)
	{
		return (void*)a;
	}

	internal unsafe static std.crl* QuadSideUncheckedIteratorConstruct(std.crl* a, std.cqv* _Pnode, std.cqs* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((std._Iterator_base0*)a, (void*)_Plist);
		return a;
	}

	internal unsafe static std.crm* SideUncheckedIteratorConstruct(std.crm* a, std.crb* _Pnode, std.cqy* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((std._Iterator_base0*)a, (void*)_Plist);
		return a;
	}

	/// <summary>
	/// Returns _Right only when it is strictly smaller. Ties, and any comparison involving NaN,
	/// return _Left.
	/// </summary>
	internal unsafe static double* MinDouble(double* _Left, double* _Right)
	{
		if (*_Right < *_Left)
		{
			return _Right;
		}
		return _Left;
	}

	/// <summary>
	/// Passes aelw(_Keyval) to xek and returns b.
	/// </summary>
	internal unsafe static std.crn* QuadSideSetLookup(std.cqi* a, std.crn* b, bs3CurveLoopKnotFinder.quadSide* _Keyval)
	{
		xek(a, b, aelw(_Keyval));
		return b;
	}
}
