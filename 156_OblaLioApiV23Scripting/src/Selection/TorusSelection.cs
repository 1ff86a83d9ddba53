/*
 * Selection of torus faces with filters by radius, center distance, axis direction and extreme
 * radius. The face-list constructor wraps every face in a TorusFaceItem and fills _map only with
 * faces whose surface geometry is a Torus. Each map-based filter iterates _map, collects matching
 * faces in a HashSet and builds a fresh TorusSelection from them, so the result order is not tied
 * to the input order.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class TorusSelection : TypedFaceSelection<ITorusFaceItem, ITorusSelection>, ITorusSelection
    {
        internal TorusSelection(IList<ITorusFaceItem> items, int index)
            : base(items, index)
        {
        }

        private readonly ICollection<IDesignFace> _tori;
        private readonly Dictionary<IDesignFace, Torus> _map = new Dictionary<IDesignFace, Torus>();

        public ICollection<Torus> Tori { get { return _map.Values; } }

        /// <summary>
        /// Every face's Shape must be an ISurfaceShape or the cast throws; non-torus faces still
        /// become items with a null Torus, but they are left out of _map and so out of every
        /// map-based filter.
        /// </summary>
        internal TorusSelection(ICollection<IDesignFace> tori)
            : base(tori.Select(f=>(ITorusFaceItem)new TorusFaceItem(f,
                     ((ISurfaceShape)f.Shape).Geometry as Torus)).ToList(), 0)
        {
            _tori = tori;

            foreach (var f in tori)
            {
                if (((ISurfaceShape)f.Shape).Geometry is Torus torus)
                    _map[f] = torus;
            }
        }

        public ITorusSelection FilterByRadius(double minMinorRadius, double? maxMinorRadius,
            double minMajorRadius, double? maxMajorRadius)
        {
            var result = new HashSet<IDesignFace>();
            foreach (var kvp in _map)
            {
                var face = kvp.Key;
                var torus = kvp.Value;

                // Minimum bounds are inclusive and a null maximum is open: minor radius 2 passes
                // min 1 with max null, but fails max 1.5.
                if (torus.MinorRadius < minMinorRadius || (maxMinorRadius.HasValue && torus.MinorRadius > maxMinorRadius.Value))
                    continue;
                if (torus.MajorRadius < minMajorRadius || (maxMajorRadius.HasValue && torus.MajorRadius > maxMajorRadius.Value))
                    continue;

                result.Add(face);
            }
            return new TorusSelection(result);
        }

        public ITorusSelection FilterByCenterDistance(Point center, double distance)
        {
            var result = new HashSet<IDesignFace>();
            foreach (var kvp in _map)
            {
                var face = kvp.Key;
                var torus = kvp.Value;

                var centerDist = (torus.Plane.Frame.Origin - center).Magnitude;

                // Faces on the boundary count as inside, because a distance equal within length
                // tolerance is accepted even when it is slightly above distance.
                if (centerDist < distance || Accuracy.EqualLengths(centerDist, distance))
                    result.Add(face);
            }
            return new TorusSelection(result);
        }

        public ITorusSelection FilterMaxRadius()
        {
            return new TorusSelection(RadiusMethods.MaxRadius(_tori.Cast<IDocObject>().ToList()).Cast<IDesignFace>().ToList());
        }

        public ITorusSelection FilterMinRadius()
        {
            return new TorusSelection(RadiusMethods.MinRadius(_tori.Cast<IDocObject>().ToList()).Cast<IDesignFace>().ToList());
        }

        public ITorusSelection FilterByAxisDirection(Direction direction, double tolerance,
            bool includeReverseDirection = true)
        {
            var result = new HashSet<IDesignFace>();
            foreach (var kvp in _map)
            {
                var face = kvp.Key;
                var torus = kvp.Value;
                var testDirection = direction;
                // A reversed face flips the direction tested; this changes the outcome only when
                // includeReverseDirection is false, because otherwise both senses are accepted.
                if (face.Shape.IsReversed)
                    testDirection = -direction;

                if (torus.Axis.Direction.GetAngle(testDirection) <= tolerance || (includeReverseDirection && torus.Axis.Direction.GetAngle(-testDirection) <= tolerance))
                    result.Add(face);
            }
            return new TorusSelection(result);
        }

        /// <summary>
        /// Returns null when Head is the last item; otherwise it rebuilds a selection from the
        /// faces after position index.
        /// </summary>
        public override ITorusSelection Tail => list.Count > index + 1 ? new TorusSelection(_tori.Skip(index + 1).ToList()) : null;
    }
}
