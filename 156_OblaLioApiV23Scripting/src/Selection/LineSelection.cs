/*
 * Builds a selection of straight trimmed curves, keeping a map from each holder to its Line
 * geometry, and offers filters that test line directions and return a new LineSelection of the
 * matches. LineCurveItem exposes one line's origin and direction with parallel, perpendicular and
 * angle tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class LineSelection : TypedCurveSelection<ILineCurveItem, ILineSelection>, ILineSelection
    {
        private readonly Dictionary<IHasTrimmedCurve, Curve> _map = new Dictionary<IHasTrimmedCurve, Curve>();

        internal LineSelection(IList<ILineCurveItem> items, int index)
            : base(items, index)
        {
        }

        public ICollection<Line> Lines => _map.Values.OfType<Line>().ToList();

        internal LineSelection(ICollection<IHasTrimmedCurve> lines)
            : base(lines.Select(f => new LineCurveItem(f, f.Shape.Geometry as Line)).ToList<ILineCurveItem>(), 0)
        {
            foreach (var htc in lines)
            {
                if (htc.Shape.Geometry is Line line) 
                    _map[htc] = line;
            }
        }

        public ILineSelection FilterByDirection(Direction direction , double tolerance, bool includeReverseDirection = true)
        {
            var resultList = new HashSet<IHasTrimmedCurve>();

            foreach (var pair in _map)
            {
                var item = pair.Key;
                var tLine = pair.Value as Line;

                if (tLine == null)
                    return null;

                // A reversed trimmed curve runs against its line's geometric direction, so the
                // query direction is flipped for that curve before the angle test.
                var tDirection = direction;
                if (item.Shape.IsReversed)
                    tDirection = -direction;

                // Example: query +X with includeReverseDirection true; a line pointing along -X
                // fails the first angle test but passes the second, so it is kept. Matches go into
                // a HashSet, so each holder appears once.
                if (tLine.Direction.GetAngle(tDirection) <= tolerance
                    || (includeReverseDirection && tLine.Direction.GetAngle(-tDirection) <= tolerance))
                    resultList.Add(item);
            }

            return new LineSelection(resultList);
        }

        /// <summary>
        /// Unlike FilterByDirection, this test uses the line direction as stored and does not check
        /// whether the trimmed curve is reversed.
        /// </summary>
        public ILineSelection FilterParallel(Direction direction)
        {
            var resultList = new HashSet<IHasTrimmedCurve>();

            foreach (var pair in _map)
            {
                var item = pair.Key;
                var tLine = pair.Value as Line;

                if (tLine != null)
                {
                    if (tLine.Direction.IsParallel(direction))
                        resultList.Add(item);
                }
            }

            return new LineSelection(resultList);
        }

        public ILineSelection FilterPerpendicular(Direction direction)
        {
            var resultList = new HashSet<IHasTrimmedCurve>();

            foreach (var pair in _map)
            {
                var item = pair.Key;
                var tLine = pair.Value as Line;

                if (tLine != null)
                {
                    if (tLine.Direction.IsPerpendicular(direction))
                        resultList.Add(item);
                }
            }

            return new LineSelection(resultList);
        }



        /// <summary>
        /// Tail returns a selection over the same item list starting one position later, or null at
        /// the last item; with three items, index 2 gives null.
        /// </summary>
        public override ILineSelection Tail => list.Count > (index + 1) ? new LineSelection(list, index + 1) : null;


    }

    public class LineCurveItem : CurveItem, ILineCurveItem
    {
        internal LineCurveItem(IHasTrimmedCurve curve, Line line) : base(curve)
        {
            Line = line;
        }

        public Line Line { get; }
        public Point Origin => Line.Origin;
        public Direction Direction => Line.Direction;

        public bool IsParallel(Direction direction)
        {
            return Line.Direction.IsParallel(direction);
        }

        public bool IsPerpendicular(Direction direction)
        {
            return Line.Direction.IsPerpendicular(direction);
        }

        public double GetAngleBetween(Line line)
        {
            // Clamping the dot product to [-1, 1] keeps rounding error from pushing Acos outside
            // its domain, where it returns NaN; the result is in radians from 0 to π, so
            // perpendicular lines give π/2 and opposite directions give π.
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vector.Dot(Line.Direction.UnitVector, line.Direction.UnitVector))));
        }
    }
}
