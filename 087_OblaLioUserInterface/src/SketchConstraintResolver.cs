/*
 * Captures, for a sketch dimension or relation, where its marker should be placed: an anchor point
 * and a drawing direction for each referenced curve, plus the update states and visibility of the
 * constraint and those curves. TryCreateConstraintItem picks the item class by the number of
 * dimension selections, one to four. It takes anchors from curve midpoints or selected curve
 * points, and directions from GetCircleDirection or GetCurveDirection. The stored update states
 * let Compare tell whether an item still matches a constraint, and TryUpdateConstraintItem
 * refreshes visibility. SketchConstraintItemRef links items sharing an anchor, and
 * SketchConstraintItemKey hashes a plane with two integers.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Sketch;
using ISketchConstraintType = OblaLio.Sketch.ConstraintType;

namespace OblaLio.UserInterface
{
    internal class SketchConstraintItem
    {
        /// <summary>
        /// Shared by every instance; each new item takes the current value and increments it, so
        /// internalId numbers items in creation order starting at 0.
        /// </summary>
        internal static int nextIinternalId = 0;
        internal int internalId = nextIinternalId++;

        internal int Id;
        internal ISketchConstraintProxy Constraint;
        /// <summary>
        /// Plane the item lies in; GetCurveDirection falls back to its axes.
        /// </summary>
        internal IPlane Plane;
        /// <summary>
        /// Update state of the constraint's master definition when the item was built; Compare
        /// checks it against the constraint.
        /// </summary>
        internal ObjectId UpdateState;
        /// <summary>
        /// Update state of the first curve's owning definition, as resolved by GetUpdateState.
        /// </summary>
        internal ObjectId UpdateState1;
        /// <summary>
        /// False when the first curve does not expose visibility.
        /// </summary>
        internal bool Visible1;
        /// <summary>
        /// Anchor1 is where the first curve's marker sits, and Dir1 is the direction it is drawn
        /// from there.
        /// </summary>
        internal Point3D Anchor1;
        internal Vector Dir1;



        /// <summary>
        /// Area and perimeter dimensions get Id 2; every other constraint gets its ConstraintType
        /// value plus 7, so a type whose underlying value is 0 gets Id 7.
        /// </summary>
        internal SketchConstraintItem(ISketchConstraintProxy constraint)
        {
            Constraint = constraint;
            if (constraint is ISketchDimensionProxy)
            {
                // Only dimension proxies are checked for the area and perimeter types; other
                // constraints go straight to the offset rule.
                if (Constraint.ConstraintType==ISketchConstraintType.DimensionArea ||
                    Constraint.ConstraintType == ISketchConstraintType.DimensionPerimeter)
                {
                    Id = 2;
                    return;
                }
            }
            Id = (int)Constraint.ConstraintType + 7;
        }

        /// <summary>
        /// Returns true only while both the constraint's definition and its first curve report the
        /// same update states captured at creation; it reads DimensionSelections[0], so the
        /// constraint needs at least one selection.
        /// </summary>
        internal virtual bool Compare(ISketchConstraintProxy constraint)
        {
            if (UpdateState != constraint.Definition.UpdateState)
                return false;

            var curves = constraint.DimensionSelections;
            if (UpdateState1 != GetUpdateState(curves[0].CurveEval))
                return false;

            return true;
        }

        /// <summary>
        /// Produces a direction at 45 degrees between the outward radial through anchor and its
        /// in-plane perpendicular, scaled by 1.41. For a radial of (1,0,0) and dirZ (0,0,1), the
        /// cross product gives (0,-1,0), the average (0.5,-0.5,0) normalizes to about
        /// (0.707,-0.707,0), and scaling yields about (1,-1,0).
        /// </summary>
        internal static Vector GetCircleDirection(ICircle circle, Point3D anchor, Direction dirZ)
        {
            Point3D center = circle.Origin;
            Direction dir = (anchor - center).Direction;

            Direction dirTip = Vector.Cross(dir, dirZ).Direction;

            return ((dir + dirTip) * 0.5).Direction.UnitVector * 1.41;
        }

        /// <summary>
        /// Returns the unit in-plane perpendicular of the segment from point to anchor: for anchor
        /// (2,0,0), point (0,0,0) and dirZ (0,0,1), the cross product is (0,-2,0), giving (0,-1,0).
        /// When the two points coincide the segment has no direction, so the plane's X/Y diagonal
        /// scaled by 1.41 is used instead.
        /// </summary>
        internal static Vector GetCurveDirection(Point3D anchor, Point3D point, Direction dirZ, IPlane plane)
        {
            if (anchor == point)
                return ((plane.DirX + plane.DirY) * 0.5).Direction.UnitVector * 1.41;

            return Vector.Cross(anchor - point, dirZ).Direction.UnitVector;
        }

        /// <summary>
        /// Resolves the curve to its master and returns the update state of the definition that
        /// owns it; the type checks run in order, so a curve matching several types takes the
        /// first, and ObjectId.Empty is returned when the master has no definition.
        /// </summary>
        internal static ObjectId GetUpdateState(IEvaluation curve)
        {
            var eval = Occurrence.GetMaster(curve);
            {
                var sectionCurve = eval as ISectionCurve;
                if (sectionCurve != null)
                    return sectionCurve.Face.Definition.UpdateState;
            }
            {
                var nominalCurve = eval as INominalEdge;
                if (nominalCurve != null)
                    return nominalCurve.Definition.UpdateState;
            }
            {
                var meshCurve = eval as IMeshSectionCurve;
                // A mesh section curve takes its state from two Parent levels up.
                if (meshCurve != null)
                    return meshCurve.Parent.Parent.Definition.UpdateState;
            }
            if (eval.Definition != null)
                return eval.Definition.UpdateState;

            return ObjectId.Empty;
        }

        /// <summary>
        /// Builds an item only for one to four dimension selections whose curves all implement
        /// IHasCurveProxy, choosing SketchConstraintItem, SketchConstraintItem2, 3 or 4 by that
        /// count; any other count, or a curve without a curve proxy, yields null. Update states are
        /// captured for the constraint and for each curve.
        /// </summary>
        internal static SketchConstraintItem TryCreateConstraintItem(ISketchConstraintProxy constraint, IPlane plane, Direction dirZ, IHasVisualOverride overrides)
        {
            var master = Occurrence.GetMaster(constraint);
            var curves = constraint.DimensionSelections;


            //1. One curve with a Dimension
            if (curves.Count == 1) 
            {
                var hasCurveProxy = curves[0].CurveEval as IHasCurveProxy;
                if (hasCurveProxy != null)
                {
                    var result = new SketchConstraintItem(constraint);
                    result.Plane = plane;
                    result.UpdateState = master.Definition.UpdateState;
                    result.UpdateState1 = GetUpdateState(curves[0].CurveEval);

                    IHasVisibility curve1 = curves[0].CurveEval as IHasVisibility;
                    // A curve without IHasVisibility is treated as hidden.
                    result.Visible1 = curve1 != null && AppearanceHelper.IsVisible(curve1, overrides);

                    var curveProxy = hasCurveProxy.ProxyTrimmedCurve;
                    var curvePoint = curves[0].Evaluation as ICurvePoint;
                    // When a point on the curve was selected, the marker sits at that point and
                    // points across the line from it to the curve's midpoint. Otherwise it sits at
                    // the midpoint, with a circle direction for circles and a perpendicular to the
                    // midpoint-to-start segment for other curves.
                    if (curvePoint != null)
                    {
                        result.Anchor1 = curvePoint.Point;
                        result.Dir1 = GetCurveDirection(result.Anchor1, curveProxy.EvalProportion(0.5).Point, dirZ, result.Plane);
                    }
                    else
                    {
                        result.Anchor1 = curveProxy.EvalProportion(0.5).Point;
                        var circle = curveProxy.Curve as ICircle;
                        if (circle != null)
                        {
                            result.Dir1 = GetCircleDirection(circle, result.Anchor1, dirZ);
                        }
                        else
                        {
                            result.Dir1 = GetCurveDirection(result.Anchor1, curveProxy.StartPoint, dirZ, result.Plane);
                        }
                    }
                    return result;
                }
            }

            //1. Two curves with a Relation
            if (curves.Count == 2) 
            {
                var hasCurveProxy1 = curves[0].CurveEval as IHasCurveProxy;
                var hasCurveProxy2 = curves[1].CurveEval as IHasCurveProxy;
                if (hasCurveProxy1 != null && hasCurveProxy2 != null)
                {
                    var result = new SketchConstraintItem2(constraint)
                    {
                        Plane = plane,
                        UpdateState = master.Definition.UpdateState,
                        UpdateState1 = GetUpdateState(curves[0].CurveEval),
                        UpdateState2 = GetUpdateState(curves[1].CurveEval)
                    };

                    IHasVisibility curve1 = curves[0].CurveEval as IHasVisibility;
                    IHasVisibility curve2 = curves[1].CurveEval as IHasVisibility;
                    result.Visible1 = curve1 != null && AppearanceHelper.IsVisible(curve1, overrides);
                    result.Visible2 = curve2 != null && AppearanceHelper.IsVisible(curve2, overrides);

                    // Anchors and directions for both curves are set by SketchConstraintItem2
                    // itself.
                    result.SetLocation(hasCurveProxy1, hasCurveProxy2, dirZ);
                    return result;
                }
            }


            //1. Three curves with a Relation
            if (curves.Count == 3)
            {
                // Every curve in the three-curve case must offer a curve proxy; the first curve is
                // always placed, at its midpoint.
                var hasCurveProxy1 = curves[0].CurveEval as IHasCurveProxy;
                var hasCurveProxy2 = curves[1].CurveEval as IHasCurveProxy;
                var hasCurveProxy3 = curves[2].CurveEval as IHasCurveProxy;
                if (hasCurveProxy1 != null && hasCurveProxy2 != null && hasCurveProxy3 != null)
                {
                    var result = new SketchConstraintItem3(constraint);
                    result.Plane = plane;
                    result.UpdateState = master.Definition.UpdateState;
                    result.UpdateState1 = GetUpdateState(curves[0].CurveEval);
                    result.UpdateState2 = GetUpdateState(curves[1].CurveEval);
                    result.UpdateState3 = GetUpdateState(curves[2].CurveEval);

                    IHasVisibility curve1 = curves[0].CurveEval as IHasVisibility;
                    result.Visible1 = curve1 != null && AppearanceHelper.IsVisible(curve1, overrides);

                    var curveProxy1 = hasCurveProxy1.ProxyTrimmedCurve;
                    var circle1 = curveProxy1.Curve as ICircle;
                    var anchor1 = curveProxy1.EvalProportion(0.5).Point;
                    result.Anchor1 = anchor1;
                    if (circle1 != null)
                    {
                        result.Dir1 = GetCircleDirection(circle1, anchor1, dirZ);
                    }
                    else
                    {
                        result.Dir1 = GetCurveDirection(anchor1, curveProxy1.StartPoint, dirZ, result.Plane);
                    }

                    // We can do one curve relations.  Targeting various points on the second curve
                    if (curves[1].CurveEval != curves[0].CurveEval)
                    {
                        // Reached only when the second curve differs from the first; a repeated
                        // curve is not placed again, so Anchor2, Dir2 and Visible2 keep their
                        // default values.
                        var curveProxy2 = hasCurveProxy2.ProxyTrimmedCurve;
                        var circle2 = curveProxy2.Curve as ICircle;
                        var anchor2 = curveProxy2.EvalProportion(0.5).Point;
                        result.Anchor2 = anchor2;
                        if (circle2 != null)
                        {
                            result.Dir2 = GetCircleDirection(circle2, anchor2, dirZ);
                        }
                        else
                        {
                            result.Dir2 = GetCurveDirection(anchor2, curveProxy2.StartPoint, dirZ, result.Plane);
                        }

                        IHasVisibility curve2 = curves[1].CurveEval as IHasVisibility;
                        result.Visible2 = curve2 != null && AppearanceHelper.IsVisible(curve2, overrides);
                    }

                    // We can do one curve relations.  Targeting various points on the third curve
                    if (curves[2].CurveEval != curves[1].CurveEval && curves[2].CurveEval != curves[0].CurveEval)
                    {
                        // Placed only when the third curve differs from both earlier ones;
                        // otherwise Anchor3, Dir3 and Visible3 stay at their defaults.
                        var curveProxy3 = hasCurveProxy3.ProxyTrimmedCurve;
                        var circle3 = curveProxy3.Curve as ICircle;
                        var anchor3 = curveProxy3.EvalProportion(0.5).Point;
                        result.Anchor3 = anchor3;
                        if (circle3 != null)
                        {
                            result.Dir3 = GetCircleDirection(circle3, anchor3, dirZ);
                        }
                        else
                        {
                            result.Dir3 = GetCurveDirection(anchor3, curveProxy3.StartPoint, dirZ, result.Plane);
                        }

                        IHasVisibility curve3 = curves[2].CurveEval as IHasVisibility;
                        result.Visible3 = curve3 != null && AppearanceHelper.IsVisible(curve3, overrides);
                    }
                    return result;
                }
            }

            //1. Four curves with a Relation
            if (curves.Count == 4)
            {
                var hasCurveProxy1 = curves[0].CurveEval as IHasCurveProxy;
                var hasCurveProxy2 = curves[1].CurveEval as IHasCurveProxy;
                var hasCurveProxy3 = curves[2].CurveEval as IHasCurveProxy;
                var hasCurveProxy4 = curves[3].CurveEval as IHasCurveProxy;
                if (hasCurveProxy1 != null && hasCurveProxy2 != null && hasCurveProxy3 != null && hasCurveProxy4 != null)
                {
                    // Follows the three-curve case and adds a fourth placement, made only when the
                    // fourth curve differs from all three before it.
                    var result = new SketchConstraintItem4(constraint);
                    result.Plane = plane;
                    result.UpdateState = master.Definition.UpdateState;
                    result.UpdateState1 = GetUpdateState(curves[0].CurveEval);
                    result.UpdateState2 = GetUpdateState(curves[1].CurveEval);
                    result.UpdateState3 = GetUpdateState(curves[2].CurveEval);
                    result.UpdateState4 = GetUpdateState(curves[3].CurveEval);

                    IHasVisibility curve1 = curves[0].CurveEval as IHasVisibility;
                    result.Visible1 = curve1 != null && AppearanceHelper.IsVisible(curve1, overrides);

                    var curveProxy1 = hasCurveProxy1.ProxyTrimmedCurve;
                    var circle1 = curveProxy1.Curve as ICircle;
                    var anchor1 = curveProxy1.EvalProportion(0.5).Point;
                    result.Anchor1 = anchor1;
                    if (circle1 != null)
                    {
                        result.Dir1 = GetCircleDirection(circle1, anchor1, dirZ);
                    }
                    else
                    {
                        result.Dir1 = GetCurveDirection(anchor1, curveProxy1.StartPoint, dirZ, result.Plane);
                    }

                    // We can do one curve relations.  Targeting various points on the second curve
                    if (curves[1].CurveEval != curves[0].CurveEval)
                    {
                        var curveProxy2 = hasCurveProxy2.ProxyTrimmedCurve;
                        var circle2 = curveProxy2.Curve as ICircle;
                        var anchor2 = curveProxy2.EvalProportion(0.5).Point;
                        result.Anchor2 = anchor2;
                        if (circle2 != null)
                        {
                            result.Dir2 = GetCircleDirection(circle2, anchor2, dirZ);
                        }
                        else
                        {
                            result.Dir2 = GetCurveDirection(anchor2, curveProxy2.StartPoint, dirZ, result.Plane);
                        }

                        IHasVisibility curve2 = curves[1].CurveEval as IHasVisibility;
                        result.Visible2 = curve2 != null && AppearanceHelper.IsVisible(curve2, overrides);
                    }

                    // We can do one curve relations.  Targeting various points on the third curve
                    if (curves[2].CurveEval != curves[1].CurveEval && curves[2].CurveEval != curves[0].CurveEval)
                    {
                        var curveProxy3 = hasCurveProxy3.ProxyTrimmedCurve;
                        var circle3 = curveProxy3.Curve as ICircle;
                        var anchor3 = curveProxy3.EvalProportion(0.5).Point;
                        result.Anchor3 = anchor3;
                        if (circle3 != null)
                        {
                            result.Dir3 = GetCircleDirection(circle3, anchor3, dirZ);
                        }
                        else
                        {
                            result.Dir3 = GetCurveDirection(anchor3, curveProxy3.StartPoint, dirZ, result.Plane);
                        }

                        IHasVisibility curve3 = curves[2].CurveEval as IHasVisibility;
                        result.Visible3 = curve3 != null && AppearanceHelper.IsVisible(curve3, overrides);
                    }

                    if (hasCurveProxy4 != null &&
                        curves[3].CurveEval != curves[2].CurveEval && curves[3].CurveEval != curves[1].CurveEval && curves[3].CurveEval != curves[0].CurveEval)
                    {
                        // Without a distinct fourth curve, Anchor4, Dir4 and Visible4 stay at
                        // their defaults.
                        var curveProxy4 = hasCurveProxy4.ProxyTrimmedCurve;
                        var circle4 = curveProxy4.Curve as ICircle;
                        var anchor4 = curveProxy4.EvalProportion(0.5).Point;
                        result.Anchor4 = anchor4;
                        if (circle4 != null)
                        {
                            result.Dir4 = GetCircleDirection(circle4, anchor4, dirZ);
                        }
                        else
                        {
                            result.Dir4 = GetCurveDirection(anchor4, curveProxy4.StartPoint, dirZ, result.Plane);
                        }

                        IHasVisibility curve4 = curves[3].CurveEval as IHasVisibility;
                        result.Visible4 = curve4 != null && AppearanceHelper.IsVisible(curve4, overrides);
                    }
                    return result;
                }
            }
            // Reached for any count outside one to four, and when a curve in a matched count lacks
            // IHasCurveProxy.
            return null;
        }

        /// <summary>
        /// The base version refreshes only Visible1 from the first selected curve, cast to
        /// ISketchCurve, and always reports success; anchors, directions and update states are left
        /// as they were.
        /// </summary>
        internal virtual bool TryUpdateConstraintItem(ISketchConstraintProxy constraint, Direction dirZ, IHasVisualOverride overrides)
        {
            ISketchCurve curve1 = constraint.DimensionSelections[0].CurveEval as ISketchCurve;
            this.Visible1 = AppearanceHelper.IsVisible(curve1, overrides);
            return true;
        }

        /// <summary>
        /// The local GetType hides object.GetType inside this method; both local helpers print ?
        /// when no constraint is attached.
        /// </summary>
        public override String ToString()
        {
            string GetType()
            {
                if(Constraint == null)
                    return "?";
                return Constraint.ConstraintType.ToString();
            }
            string GetRefs()
            {
                if (Constraint == null)
                    return "?";
                return Constraint.DimensionSelections.Count.ToString();
            }
            return String.Format($"_id: {internalId} Id: {Id}, Type: {GetType()}, Curve count: {GetRefs()}");
        }
    }

    /// <summary>
    /// Holds information about sketch constraints.
    /// The items indicates the end point of a constraint (or Tip) that should be drawn
    /// Because if the items overlaps at the same anchor point, they need to move away from each other.
    /// </summary>
    internal class SketchConstraintItemRef
    {
        /// <summary>
        /// A counter separate from SketchConstraintItem's, numbering references from 0 in creation
        /// order.
        /// </summary>
        internal static int nextIinternalId = 0;
        internal int internalId = nextIinternalId++;

        internal int Id;
        /// <summary>Anchor point, defines the place for the end of the constraint</summary>
        internal Point3D Anchor;
        /// <summary>Information about the constraint</summary>
        internal SketchConstraintItem Item;
        /// <summary>Next Item in the anchor point search list</summary>
        internal SketchConstraintItemRef Next;
        /// <summary>
        /// Starts as this item itself, so an unlinked reference points at itself rather than at
        /// null.
        /// </summary>
        internal SketchConstraintItemRef Other;
        /// <summary>The item is hidden because its a duplicate of one or more other items.</summary>
        internal bool Hide;
        /// <summary>Set by GraphicsScene. Indicate that the item is drawn</summary>
        internal bool Open;
        /// <summary>Set later, after the item in given positions, draw somewhere else in GraphicsScene.
        /// Has a pointer to the constraint from which it was first created.
        /// Line segment information to draw the constraint.</summary>
        internal SketchConstraintTip Tip;

        /// <summary>
        /// Next and Tip start null, and Hide and Open start false.
        /// </summary>
        internal SketchConstraintItemRef(Point3D anchor, SketchConstraintItem item, int id)
        {
            Id = id;
            Item = item;
            Anchor = anchor;
            Other = this;
        }

        public override string ToString()
        {
            return String.Format($"_id: {internalId}, Id: {Id}, Item _id: {Item.internalId}, Tip _id: {Tip.internalId}, Next _id: {Next.internalId}, Other _id: {Other.internalId}" );
        }
    }

    /// <summary>
    /// SketchConstraintItem in History
    /// </summary>
    internal struct SketchConstraintItemKey
    {
        /// <summary>
        /// constraint Anchor points
        /// </summary>
        internal IPlane Plane;
        internal int U;
        internal int V;

        internal SketchConstraintItemKey(IPlane plane, int u, int v)
        {
            Plane = plane;
            U = u;
            V = v;
        }

        /// <summary>
        /// Mixes Plane's hash with U and V using seed 437 and multiplier 23: for a plane hash of 1,
        /// U 2 and V 3 it gives (438*23+2)*23+3 = 231751. Overflow wraps in an unchecked context,
        /// and Plane must be non-null. Equality falls back to the default field-by-field
        /// ValueType.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ((437 + Plane.GetHashCode()) * 23 + U.GetHashCode()) * 23 + V.GetHashCode();
        }
    }
}
