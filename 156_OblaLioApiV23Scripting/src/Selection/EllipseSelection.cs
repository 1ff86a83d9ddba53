/*
 * Turns trimmed curves into selection items and offers filters, each returning a new selection of
 * the curves that match. The collection constructor stores the input collection and a map from
 * each curve to its geometry. The map holds only curves whose geometry is an Ellipse. The radius
 * and direction filters and the distance filter walk that map, while the max/min radius filters
 * and Tail read the stored input collection. Filters gather matches in a HashSet, so duplicate
 * curves collapse.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class EllipseSelection : TypedCurveSelection<IEllipseCurveItem, IEllipseSelection>, IEllipseSelection
    {
        private readonly ICollection<IHasTrimmedCurve> _ellipsis;
        /// <summary>
        /// Curves whose geometry is not an Ellipse get no entry here, so Ellipsis and the map-based
        /// filters never see them.
        /// </summary>
        private readonly Dictionary<IHasTrimmedCurve, Curve> _map = new Dictionary<IHasTrimmedCurve, Curve>();

        internal EllipseSelection(IList<IEllipseCurveItem> items, int index) : base(items, index)
        {
        }

        public ICollection<OblaLio.Api.V23.Geometry.Ellipse> Ellipsis
        {
            get
            {
                return _map.Values.OfType<OblaLio.Api.V23.Geometry.Ellipse>().ToList();
            }
        }

        /// <summary>
        /// Every curve becomes an item, with a null Ellipse when its geometry is not an ellipse;
        /// only the map is filtered.
        /// </summary>
        internal EllipseSelection(ICollection<IHasTrimmedCurve> ellipsis) : base(ellipsis.Select(f => new EllipseCurveItem(f, ((ICurveShape)f.Shape).Geometry as OblaLio.Api.V23.Geometry.Ellipse) as IEllipseCurveItem).ToList(), 0)
        {
            _ellipsis = ellipsis;
            foreach (var curve in ellipsis)
            {
                if (((ICurveShape)curve.Shape).Geometry is OblaLio.Api.V23.Geometry.Ellipse ellipse)
                {
                    _map[curve] = ellipse;
                }
            }
        }

        /// <summary>
        /// A curve passes when both radii are at least their minimum and, where a maximum is given,
        /// at most it; a null maximum sets no upper bound. Example: minor 2, major 7 with bounds
        /// (1, null, 4, 6) fails on the major maximum.
        /// </summary>
        public IEllipseSelection FilterByRadius(double minMinorRadius, double? maxMinorRadius, double minMajorRadius, double? maxMajorRadius)
        {
            var set = new HashSet<IHasTrimmedCurve>();
            foreach (var pair in _map)
            {
                var curve = pair.Key;
                if (!(pair.Value is OblaLio.Api.V23.Geometry.Ellipse ellipse)) continue;
                if (!(ellipse.MinorRadius >= minMinorRadius) ||
                    maxMinorRadius.HasValue && !(ellipse.MinorRadius <= maxMinorRadius.Value) ||
                    !(ellipse.MajorRadius >= minMajorRadius) ||
                    maxMajorRadius.HasValue && !(ellipse.MajorRadius <= maxMajorRadius.Value)) continue;
                set.Add(curve);
            }
            return new EllipseSelection(set);
        }

        public IEllipseSelection FilterMaxRadius()
        {
            return new EllipseSelection(RadiusMethods.MaxRadius(_ellipsis.Cast<IDocObject>().ToList()).Cast<IHasTrimmedCurve>().ToList());
        }

        public IEllipseSelection FilterMinRadius()
        {
            return new EllipseSelection(RadiusMethods.MinRadius(_ellipsis.Cast<IDocObject>().ToList()).Cast<IHasTrimmedCurve>().ToList());
        }

        public IEllipseSelection FilterByNormalDirection(Direction direction, double tolerance, bool includeReverseDirection = true)
        {
            var set = new HashSet<IHasTrimmedCurve>();
            foreach (var pair in _map)
            {
                var curve = pair.Key;
                if (!(pair.Value is OblaLio.Api.V23.Geometry.Ellipse ellipse)) return null;
                var d = direction;
                // For a reversed trimmed curve the wanted direction is flipped before it is
                // compared with the ellipse axis.
                if (curve.Shape.IsReversed)
                {
                    d = -direction;
                }
                // A curve is skipped only when its axis is more than tolerance from d and, if
                // reverse directions count, also from -d. Example: axis +Z, d = -Z: the angle to d
                // is pi but to -d is 0, so it passes.
                if (ellipse.Axis.Direction.GetAngle(d) > tolerance && (!includeReverseDirection || ellipse.Axis.Direction.GetAngle(-d) > tolerance)) continue;
                set.Add(curve);
            }
            return new EllipseSelection(set);
        }

        public IEllipseSelection FilterByCenterDistance(Point center, double distance)
        {
            var set = new HashSet<IHasTrimmedCurve>();
            foreach (var pair in _map)
            {
                var curve = pair.Key;
                var d = ((pair.Value as OblaLio.Api.V23.Geometry.Ellipse).Frame.Origin - center).Magnitude;
                // Distances equal within Accuracy.EqualLengths also pass, so the bound is
                // inclusive.
                if (!(d < distance) && !Accuracy.EqualLengths(d, distance)) continue;
                set.Add(curve);
            }
            return new EllipseSelection(set);
        }

        public override IEllipseSelection Tail
        {
            get
            {
                // Rebuilds from the stored input collection minus its first index + 1 curves; null
                // when nothing follows.
                return list.Count > index + 1 ? new EllipseSelection(_ellipsis.Skip(index + 1).ToList()) : null;
            }
        }
    }
}
