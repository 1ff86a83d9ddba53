/*
 * Classifies three datum slots (indices 0, 1 and 2) into one DatumSystemType whose name lists what
 * each slot holds, in order. Each slot is read across three parallel collections: a point with no
 * axis counts as Point, an axis with no point as Axis, a non-null plane as Plane, and a point
 * together with an axis as Cone. Within a slot the tests run in that order and the first match
 * wins. Evaluation stops at the first slot that matches nothing, giving the shorter name for the
 * slots already matched, or None when slot 0 is empty.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    internal partial class PositionAndOrientationInfo
    {
		/// <summary>
		/// The collections are only read through their indexers at 0 to 2, and the result depends
		/// only on which entries are null. For example, points {p, null, q}, axes {null, a, b} and
		/// all planes null make slot 0 a lone point, slot 1 a lone axis and slot 2 a point with an
		/// axis, so the method returns PointAxisCone.
		/// </summary>
		private static DatumSystemType GetDatumSystemTypeFromSimulatedDatums(SimulatedDatums<IPlane> simulatedPlanes, SimulatedDatums<ILine> simulatedAxes, SimulatedDatums<Point3D?> simulatedPoints)
		{
			// Slot 0 counts as Point only when its axis is null. A point paired with an axis falls
			// through this block and the Axis block below, and is then classed by the plane and
			// cone tests.
			if (simulatedPoints[0] != null)
			{
				if (simulatedAxes[0] == null)
				{
					// When this lone-point test fails, control drops to the lone-axis test below
					// rather than returning, so each slot is tried in the same order.
					if (simulatedPoints[1] != null)
					{
						if (simulatedAxes[1] == null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.PointPointPoint;
								}
							}
							// Reached when slot 2 is not a lone point. An axis with no point here
							// gives the Axis suffix.
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.PointPointAxis;
								}
							}
							// The plane in slot 2 is only tested after the lone-point and
							// lone-axis cases. A slot 2 holding a lone point and a plane therefore
							// still yields PointPointPoint, and a plane outranks a point-plus-axis
							// pair.
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.PointPointPlane;
							}
							// With the plane null, this pair is the last match left for slot 2.
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.PointPointCone;
							}
							// Slot 2 matched nothing, which is only possible when its point, axis
							// and plane are all null, so the name covers just slots 0 and 1.
							return DatumSystemType.PointPoint;
						}
					}
					// Reached when slot 1 is not a lone point. A lone axis selects the PointAxis
					// family.
					if (simulatedAxes[1] != null)
					{
						if (simulatedPoints[1] == null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.PointAxisPoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.PointAxisAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.PointAxisPlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.PointAxisCone;
							}
							return DatumSystemType.PointAxis;
						}
					}
					// The slot 1 plane is only tested after the lone-point and lone-axis cases
					// fail. A slot 1 with a point, an axis and a plane all set therefore counts as
					// Plane, not Cone.
					if (simulatedPlanes[1] != null)
					{
						if (simulatedPoints[2] != null)
						{
							if (simulatedAxes[2] == null)
							{
								return DatumSystemType.PointPlanePoint;
							}
						}
						if (simulatedAxes[2] != null)
						{
							if (simulatedPoints[2] == null)
							{
								return DatumSystemType.PointPlaneAxis;
							}
						}
						if (simulatedPlanes[2] != null)
						{
							return DatumSystemType.PointPlanePlane;
						}
						if (simulatedPoints[2] != null && simulatedAxes[2] != null)
						{
							return DatumSystemType.PointPlaneCone;
						}
						return DatumSystemType.PointPlane;
					}
					else
					{
						// Here slot 1 has no plane and is neither a lone point nor a lone axis, so
						// its point and axis are either both set (Cone) or both null.
						if (simulatedPoints[1] != null && simulatedAxes[1] != null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.PointConePoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.PointConeAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.PointConePlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.PointConeCone;
							}
							return DatumSystemType.PointCone;
						}
						else
						{
							// Slot 1 is empty, so index 2 is never read. For example, points {p,
							// null, q} with all axes and planes null returns Point, not a
							// three-slot type.
							return DatumSystemType.Point;
						}
					}
				}
			}
			// Slot 0 holds an axis. The nested point check keeps the point-plus-axis case out of
			// this branch so it reaches the plane and cone tests. The slot 1 and slot 2 tests
			// inside repeat those of the Point branch with the Axis prefix.
			if (simulatedAxes[0] != null)
			{
				if (simulatedPoints[0] == null)
				{
					if (simulatedPoints[1] != null)
					{
						if (simulatedAxes[1] == null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.AxisPointPoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.AxisPointAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.AxisPointPlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.AxisPointCone;
							}
							return DatumSystemType.AxisPoint;
						}
					}
					if (simulatedAxes[1] != null)
					{
						if (simulatedPoints[1] == null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.AxisAxisPoint;
								}
							}
							// A lone axis in slot 2 after two lone axes gives AxisAxisAxis. An
							// axis with a point in slot 2 skips this and reaches the plane or cone
							// test.
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.AxisAxisAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.AxisAxisPlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.AxisAxisCone;
							}
							return DatumSystemType.AxisAxis;
						}
					}
					if (simulatedPlanes[1] != null)
					{
						if (simulatedPoints[2] != null)
						{
							if (simulatedAxes[2] == null)
							{
								return DatumSystemType.AxisPlanePoint;
							}
						}
						if (simulatedAxes[2] != null)
						{
							if (simulatedPoints[2] == null)
							{
								return DatumSystemType.AxisPlaneAxis;
							}
						}
						if (simulatedPlanes[2] != null)
						{
							return DatumSystemType.AxisPlanePlane;
						}
						if (simulatedPoints[2] != null && simulatedAxes[2] != null)
						{
							return DatumSystemType.AxisPlaneCone;
						}
						return DatumSystemType.AxisPlane;
					}
					else
					{
						if (simulatedPoints[1] != null && simulatedAxes[1] != null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.AxisConePoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.AxisConeAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.AxisConePlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.AxisConeCone;
							}
							return DatumSystemType.AxisCone;
						}
						else
						{
							// As in the Point branch, an empty slot 1 ends classification with the
							// single-slot name, whatever index 2 holds.
							return DatumSystemType.Axis;
						}
					}
				}
			}
			// Reached when slot 0 is neither a lone point nor a lone axis. A plane wins here even
			// if slot 0 also has both a point and an axis, so Plane outranks Cone in slot 0 as in
			// the later slots.
			if (simulatedPlanes[0] != null)
			{
				if (simulatedPoints[1] != null)
				{
					if (simulatedAxes[1] == null)
					{
						if (simulatedPoints[2] != null)
						{
							if (simulatedAxes[2] == null)
							{
								return DatumSystemType.PlanePointPoint;
							}
						}
						if (simulatedAxes[2] != null)
						{
							if (simulatedPoints[2] == null)
							{
								return DatumSystemType.PlanePointAxis;
							}
						}
						if (simulatedPlanes[2] != null)
						{
							return DatumSystemType.PlanePointPlane;
						}
						if (simulatedPoints[2] != null && simulatedAxes[2] != null)
						{
							return DatumSystemType.PlanePointCone;
						}
						return DatumSystemType.PlanePoint;
					}
				}
				// Only a lone axis in slot 1 enters here. A point-plus-axis slot 1 skips it and
				// reaches the plane test, then the cone test.
				if (simulatedAxes[1] != null)
				{
					if (simulatedPoints[1] == null)
					{
						if (simulatedPoints[2] != null)
						{
							if (simulatedAxes[2] == null)
							{
								return DatumSystemType.PlaneAxisPoint;
							}
						}
						if (simulatedAxes[2] != null)
						{
							if (simulatedPoints[2] == null)
							{
								return DatumSystemType.PlaneAxisAxis;
							}
						}
						if (simulatedPlanes[2] != null)
						{
							return DatumSystemType.PlaneAxisPlane;
						}
						if (simulatedPoints[2] != null && simulatedAxes[2] != null)
						{
							return DatumSystemType.PlaneAxisCone;
						}
						return DatumSystemType.PlaneAxis;
					}
				}
				// Both slot 0 and slot 1 carry planes. The slot 2 tests keep the same order, so a
				// lone point or lone axis in slot 2 outranks a plane there.
				if (simulatedPlanes[1] != null)
				{
					if (simulatedPoints[2] != null)
					{
						if (simulatedAxes[2] == null)
						{
							return DatumSystemType.PlanePlanePoint;
						}
					}
					if (simulatedAxes[2] != null)
					{
						if (simulatedPoints[2] == null)
						{
							return DatumSystemType.PlanePlaneAxis;
						}
					}
					if (simulatedPlanes[2] != null)
					{
						return DatumSystemType.PlanePlanePlane;
					}
					if (simulatedPoints[2] != null && simulatedAxes[2] != null)
					{
						return DatumSystemType.PlanePlaneCone;
					}
					return DatumSystemType.PlanePlane;
				}
				else
				{
					// Slot 1's plane is null here, so its point and axis are either both set
					// (Cone) or both null.
					if (simulatedPoints[1] != null && simulatedAxes[1] != null)
					{
						if (simulatedPoints[2] != null)
						{
							if (simulatedAxes[2] == null)
							{
								return DatumSystemType.PlaneConePoint;
							}
						}
						if (simulatedAxes[2] != null)
						{
							if (simulatedPoints[2] == null)
							{
								return DatumSystemType.PlaneConeAxis;
							}
						}
						if (simulatedPlanes[2] != null)
						{
							return DatumSystemType.PlaneConePlane;
						}
						if (simulatedPoints[2] != null && simulatedAxes[2] != null)
						{
							return DatumSystemType.PlaneConeCone;
						}
						return DatumSystemType.PlaneCone;
					}
					else
					{
						// Slot 1 is empty, so the plane in slot 0 alone names the type.
						return DatumSystemType.Plane;
					}
				}
			}
			else
			{
				// Slot 0 has no plane and is neither a lone point nor a lone axis, so its point
				// and axis are both set or both null. Both set makes slot 0 a Cone. Both null
				// leads to None.
				if (simulatedPoints[0] != null && simulatedAxes[0] != null)
				{
					if (simulatedPoints[1] != null)
					{
						if (simulatedAxes[1] == null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.ConePointPoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.ConePointAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.ConePointPlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.ConePointCone;
							}
							return DatumSystemType.ConePoint;
						}
					}
					// The tests for slot 1 and slot 2 in this branch follow the same order as in
					// the branches above, with the Cone prefix.
					if (simulatedAxes[1] != null)
					{
						if (simulatedPoints[1] == null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.ConeAxisPoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.ConeAxisAxis;
								}
							}
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.ConeAxisPlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.ConeAxisCone;
							}
							return DatumSystemType.ConeAxis;
						}
					}
					// A plane in slot 1 after a cone slot 0. As elsewhere, it is only reached once
					// the lone-point and lone-axis tests have failed.
					if (simulatedPlanes[1] != null)
					{
						if (simulatedPoints[2] != null)
						{
							if (simulatedAxes[2] == null)
							{
								return DatumSystemType.ConePlanePoint;
							}
						}
						if (simulatedAxes[2] != null)
						{
							if (simulatedPoints[2] == null)
							{
								return DatumSystemType.ConePlaneAxis;
							}
						}
						if (simulatedPlanes[2] != null)
						{
							return DatumSystemType.ConePlanePlane;
						}
						if (simulatedPoints[2] != null && simulatedAxes[2] != null)
						{
							return DatumSystemType.ConePlaneCone;
						}
						return DatumSystemType.ConePlane;
					}
					else
					{
						// Slot 1 has no plane, so only a point-plus-axis pair can still match.
						// Without one, the result is the single-slot Cone.
						if (simulatedPoints[1] != null && simulatedAxes[1] != null)
						{
							if (simulatedPoints[2] != null)
							{
								if (simulatedAxes[2] == null)
								{
									return DatumSystemType.ConeConePoint;
								}
							}
							if (simulatedAxes[2] != null)
							{
								if (simulatedPoints[2] == null)
								{
									return DatumSystemType.ConeConeAxis;
								}
							}
							// A plane in slot 2 outranks a point-plus-axis pair there, so
							// ConeConePlane is returned before ConeConeCone is considered.
							if (simulatedPlanes[2] != null)
							{
								return DatumSystemType.ConeConePlane;
							}
							if (simulatedPoints[2] != null && simulatedAxes[2] != null)
							{
								return DatumSystemType.ConeConeCone;
							}
							return DatumSystemType.ConeCone;
						}
						else
						{
							return DatumSystemType.Cone;
						}
					}
				}
				else
				{
					// None is returned only when slot 0 has no point, axis or plane. Indices 1 and
					// 2 are never read on this path.
					return DatumSystemType.None;
				}
			}
		}
    }
}
