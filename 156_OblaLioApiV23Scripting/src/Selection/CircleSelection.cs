/*
 * Selects circular curves, keeping every curve in _circles and, in _map, only those whose geometry
 * is a Circle paired with that circle. The radius, normal-direction and centre-distance filters
 * iterate _map, so non-circular curves drop out there, while the max and min radius filters hand
 * all of _circles to RadiusMethods. Each filter returns a new CircleSelection built from the
 * matching curves, and Tail walks the shared item list. CircleCurveItem stores the circle fixed
 * when it is built; CircleSmartVariableWrapper reads it from its resolved curve on each access.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Private.Extensions;


namespace OblaLio.Api.V23.Scripting.Selection
{
    public class CircleSelection : TypedCurveSelection<ICircleCurveItem, ICircleSelection>, ICircleSelection
    {
        readonly ICollection<IHasTrimmedCurve> _circles;
        /// <summary>
        /// Keys are curves, so a duplicated curve keeps one entry; only non-null circles are ever
        /// stored as values.
        /// </summary>
        readonly Dictionary<IHasTrimmedCurve, Curve> _map = new Dictionary<IHasTrimmedCurve, Curve>();

        internal CircleSelection(IList<ICircleCurveItem> items, int index)
            : base(items, index)
        {
            _circles = items.Skip(index).Select(i => i.Curve).ToList();
            foreach (var item in items.Skip(index))
            {
                // Items without circle geometry stay in _circles but get no map entry.
                if (item.Circle != null)
                    _map[item.Curve] = item.Circle;
            }
        }

        /// <summary>
        /// Each curve's shape must be an ICurveShape or the cast throws; a curve whose geometry is
        /// not a Circle still gets an item, with a null Circle.
        /// </summary>
        internal CircleSelection(ICollection<IHasTrimmedCurve> circles)
            : base(circles.Select(f => new CircleCurveItem(f, ((ICurveShape)f.Shape).Geometry as Circle)).ToList<ICircleCurveItem>(), 0)
        {
            _circles = circles;
            foreach (var curve in circles)
            {
                var circle = ((ICurveShape)curve.Shape).Geometry as Circle;
                if (circle != null)
                    _map[curve] = circle;
            }
        }

        public ICollection<Circle> Circles
        {
            // Only mapped circles are returned, so the count can be smaller than the number of
            // curves.
            get { return _map.Values.OfType<Circle>().ToList(); }
        }

        public ICircleSelection FilterByRadius(double min, double? max)
        {
            var filterCircles = new HashSet<IHasTrimmedCurve>();
            foreach (var kvp in _map)
            {
                var trimmedCurve = kvp.Key;
                var circle = kvp.Value as Circle;
                // Both bounds are inclusive and a null max means no upper limit: for min 2 and max
                // 5, a radius of 5 is kept and 5.1 is not.
                if (circle != null && circle.Radius >= min && (max == null || circle.Radius <= max || !max.HasValue))
                    filterCircles.Add(trimmedCurve);
            }
            return new CircleSelection(filterCircles);
        }

        public ICircleSelection FilterMaxRadius()
        {
            return new CircleSelection(RadiusMethods.MaxRadius(_circles.Cast<IDocObject>().ToList()).Cast<IHasTrimmedCurve>().ToList());
        }

        public ICircleSelection FilterMinRadius()
        {
            return new CircleSelection(RadiusMethods.MinRadius(_circles.Cast<IDocObject>().ToList()).Cast<IHasTrimmedCurve>().ToList());
        }

        public ICircleSelection FilterByNormalDirection(Direction direction, double tolerance, bool includeReverseDirection = true)
        {
            var filterCircles = new HashSet<IHasTrimmedCurve>();
            foreach (var kvp in _map)
            {
                var trimmedCurve = kvp.Key;
                var circle = kvp.Value as Circle;
                Direction directionToUse = direction;
                // A reversed curve flips the tested direction, so the frame normal is compared as
                // the curve is oriented.
                if (trimmedCurve.Shape.IsReversed)
                    directionToUse = -direction;
                if (circle != null)
                {
                    // Example: with frame normal +Z, direction -Z and includeReverseDirection
                    // true, the first angle is half a turn but the second is zero, so the curve is
                    // kept; with the flag false it is dropped.
                    if (circle.Frame.DirZ.GetAngle(directionToUse) <= tolerance || (includeReverseDirection && circle.Frame.DirZ.GetAngle(-directionToUse) <= tolerance))
                        filterCircles.Add(trimmedCurve);
                }
            }
            return new CircleSelection(filterCircles);
        }

        public ICircleSelection FilterByCenterDistance(Point center, double distance)
        {
            var filterCircles = new HashSet<IHasTrimmedCurve>();
            foreach (var kvp in _map)
            {
                var trimmedCurve = kvp.Key;
                double currentDistance = ((kvp.Value as Circle).Frame.Origin - center).Magnitude;
                // The boundary counts as inside: a centre exactly at distance, or equal to it
                // within Accuracy.EqualLengths, is kept.
                if (currentDistance < distance || Accuracy.EqualLengths(currentDistance, distance))
                    filterCircles.Add(trimmedCurve);
            }
            return new CircleSelection(filterCircles);
        }

        /// <summary>
        /// Next-item selection sharing the list; its filters work on the curves from the next item
        /// onward.
        /// </summary>
        public override ICircleSelection Tail
        {
            get
            {
                if (list.Count > index + 1)
                    return new CircleSelection(list, index + 1);
                return null;
            }
        }
    }
    public class CircleCurveItem : CurveItem, ICircleCurveItem
    {
        internal CircleCurveItem(IHasTrimmedCurve curve, Circle circle) : base(curve)
        {
            Circle = circle;
        }
        /// <summary>
        /// Null when the curve's geometry is not a Circle; Radius, Origin, Plane and Axis need it
        /// set.
        /// </summary>
        public Circle Circle { get; }
        public double Radius
        {
            get { return Circle.Radius; }
        }
        public Point Origin
        {
            get { return Circle.Frame.Origin; }
        }
        public Plane Plane
        {
            get { return Circle.Plane; }
        }
        public Line Axis
        {
            get { return Circle.Axis; }
        }
    }

    public class CircleSmartVariableWrapper : CurveSmartVariableWrapper, ICircleCurveItem
    {
        internal CircleSmartVariableWrapper(IScriptSmartVariable smartVariable):base (smartVariable) { }

        public Circle Circle
        {
            // Resolved afresh from the wrapped curve's geometry on each read; null when that
            // geometry is not a circle.
            get { return ((ICurveShape)(Curve).Shape).Geometry as Circle; }
        }
        public double Radius
        {
            get { return Circle.Radius; }
        }
        public Point Origin
        {
            get { return Circle.Frame.Origin; }
        }
        public Plane Plane
        {
            get { return Circle.Plane; }
        }
        public Line Axis
        {
            get { return Circle.Axis; }
        }
    }
}
