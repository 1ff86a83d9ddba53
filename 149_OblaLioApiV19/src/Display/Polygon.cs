/*
 * Describes a polygon face as a normal plus a list of vertex indices into a separate point list.
 * The main constructor checks that the normal is non-zero and that vertices is non-null before
 * storing them. The point-based constructors first derive the normal with GetNormal. They read
 * positions through ListConverter, so Point and PositionColored lists share one code path.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19.Display
{
    [Serializable]
    public struct Polygon
    {
        private readonly int[] vertices;
        private readonly Direction normal;

        public Polygon(Direction normal, IList<Int32> vertices)
        {
            Argument.DirectionIsNotZero("normal", normal);
            Argument.ObjectIsNotNull("vertices", vertices);
            this.vertices = CollectionHelper.ToArray(vertices);
            this.normal = normal;
        }

        public Polygon(Direction normal, params Int32[] vertices)
            : this(normal, (IList<Int32>)vertices)
        {
        }

        public Polygon(IList<Point> points, IList<Int32> vertices)
            : this(GetNormal(ConvertList(points), vertices), vertices)
        {
        }

        public Polygon(IList<Point> points, params Int32[] vertices)
            : this(points, (IList<Int32>)vertices)
        {
        }

        public Polygon(IList<PositionColored> points, IList<Int32> vertices)
            : this(GetNormal(ConvertList(points), vertices), vertices)
        {
        }

        public Polygon(IList<PositionColored> points, params Int32[] vertices)
            : this(points, (IList<Int32>)vertices)
        {
        }

        /// <summary>
        /// Presents an IList of any IHasPosition type as a read-only list of IHasPosition, reading
        /// the wrapped list on demand.
        /// </summary>
        private class ListConverter<T> : ReadOnlyList<IHasPosition> where T : IHasPosition
        {
            private readonly IList<T> points;
            public ListConverter(IList<T> points) { this.points = points; }
            public override IEnumerator<IHasPosition> GetEnumerator() { return points.Cast<IHasPosition>().GetEnumerator(); }
            public override IHasPosition this[int index] { get { return points[index]; } }
        }

        private static IList<IHasPosition> ConvertList<T>(IList<T> list) where T : IHasPosition
        {
            return new ListConverter<T>(list);
        }

        /// <summary>
        /// Sums the cross products of consecutive edges around the index loop. For example,
        /// triangle (0,0,0), (1,0,0), (0,1,0) with vertices 0,1,2 gives edges (1,0,0), (-1,1,0),
        /// (0,-1,0). Each cross product is (0,0,1) and the total is (0,0,3), so the normal is +Z
        /// for counter-clockwise order seen from +Z. Empty or collinear input sums to zero.
        /// </summary>
        private static Direction GetNormal(IList<IHasPosition> points, IList<Int32> vertices)
        {
            int n = vertices.Count;
            var sides = new Vector[n];
            for (int i = 0; i < n; ++i)
            {
                int index = vertices[i];
                int nextIndex = vertices[(i + 1) % n];
                sides[i] = points[nextIndex].Position - points[index].Position;
            }

            Vector total = Vector.Zero;
            for (int i = 0; i < n; ++i)
                total += Vector.Cross(sides[i], sides[(i + 1) % n]);
            return total.Direction;
        }

        public IList<Int32> Vertices { get { return this.vertices; } }
        public Direction Normal { get { return this.normal; } }
    }
}
