/*
 * Axis-aligned 2D box made of one Range per axis, each parameterized by LengthComparer. It can be
 * built from points or from two ranges, united with other boxes, turned into its corners or a
 * closed Loop, and tested against points and boxes. A box is empty when either range is empty, and
 * Box.Empty is set once in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Hatching
{
    // 2D BoundingBox
    public struct Box
    {
        #region Constructors

        public Box( IEnumerable<Point> points )
        {
            // The points are enumerated twice, once for X and once for Y, so they are materialized
            // once. An array is used as it is.
            Point[] array = points as Point[] ?? points.ToArray();
            this.rangeX = new Range<LengthComparer>( array.Select( (Point point) => point.X ) );
            this.rangeY = new Range<LengthComparer>( array.Select( (Point point) => point.Y ) );
            this.isEmpty = ( this.rangeX.IsEmpty || this.rangeY.IsEmpty );
        }

        public Box( Range<LengthComparer> rangeX, Range<LengthComparer> rangeY )
        {
            this.rangeX = rangeX;
            this.rangeY = rangeY;
            this.isEmpty = ( rangeX.IsEmpty || rangeY.IsEmpty );
        }
        #endregion

        #region Properties

        public bool IsEmpty
        {
            get
            {
                return this.isEmpty;
            }
        }

        /// <summary>
        /// The corners run (Start,Start), (End,Start), (End,End), (Start,End), which is the same
        /// order the Loop property uses.
        /// </summary>
        public Point[] Corners
        {
            get
            {
                return new Point[]
                {
                    new Point( this.rangeX.Start, this.rangeY.Start ),
                    new Point( this.rangeX.End, this.rangeY.Start ),
                    new Point( this.rangeX.End, this.rangeY.End ),
                    new Point( this.rangeX.Start, this.rangeY.End)
                };
            }
        }

        public Loop Loop
        {
            get
            {
                // The fifth point repeats the first so that the polyline closes, and the Loop gets
                // null as its second argument.
                Polyline polyline = new Polyline
                (
                    new Point[]
                {
                    new Point( this.rangeX.Start, this.rangeY.Start ),
                    new Point( this.rangeX.End, this.rangeY.Start ),
                    new Point( this.rangeX.End, this.rangeY.End ),
                    new Point( this.rangeX.Start, this.rangeY.End),
                    new Point( this.rangeX.Start, this.rangeY.Start ),
                }
                );
                bool isClosed = polyline.IsClosed;
                Loop loop = new Loop( polyline, null );
                bool isOuter = loop.IsOuter;
                return loop;
            }
        }
        #endregion

        #region Methods

        public static Box Unite( Box a, Box b )
        {
            // An empty box adds nothing, so uniting with Empty returns the other box, and two
            // empty boxes give an empty box.
            if ( a.IsEmpty )
            {
                return b;
            }
            if ( b.IsEmpty )
            {
                return a;
            }
            Range<LengthComparer> rg_x = Range<LengthComparer>.Unite( a.rangeX, b.rangeX );
            Range<LengthComparer> rg_y = Range<LengthComparer>.Unite( a.rangeY, b.rangeY );

            return new Box( rg_x, rg_y );
        }

        public Containment GetContainment( Point point )
        {
            // The point is Outside when either coordinate lies beyond an edge by at least
            // Length.Resolution.
            if ( Length.Compare( point.X, this.rangeX.End ) == 1
                || Length.Compare( point.X, this.rangeX.Start ) == -1
                || Length.Compare( point.Y, this.rangeY.End ) == 1
                || Length.Compare( point.Y, this.rangeY.Start ) == -1 )
            {
                return Containment.Outside;
            }

            // The point is Inside only when it is clear of all four edges by at least Resolution,
            // and anything else is Boundary. For example, with X from 0 to 10, x = 10 + 5E-9 is
            // neither beyond nor clear of the end.
            if ( Length.Compare( point.X, this.rangeX.End ) == -1 && Length.Compare( point.X, this.rangeX.Start ) == 1
                && Length.Compare( point.Y, this.rangeY.End ) == -1 && Length.Compare( point.Y, this.rangeY.Start ) == 1 )
                return Containment.Inside;
            else
            {
                return Containment.Boundary;
            }
        }

        public bool Contains( Point pt )
        {
            return rangeX.Contains( pt.X ) && rangeY.Contains( pt.Y );
        }

        public bool ContainsX(double x)
        {
            return rangeX.Contains(x);
        }
        public bool ContainsY(double y)
        {
            return rangeY.Contains(y);
        }

        public bool Contains (Box other )
        {
            return rangeX.Contains( other.rangeX ) && rangeY.Contains( other.rangeY );
        }

        public bool Intersects (Box other )
        {
            return rangeX.Intersects( other.rangeX ) && rangeY.Intersects( other.rangeY );
        }
        #endregion

        #region Fields

        private readonly Range<LengthComparer> rangeX;

        private readonly Range<LengthComparer> rangeY;

        private readonly bool isEmpty;

        /// <summary>
        /// Use Empty rather than default(Box), because a default struct has isEmpty false.
        /// </summary>
        public readonly static Box Empty;
        #endregion
        static Box()
        {
            Empty = new Box( Range<LengthComparer>.Empty, Range<LengthComparer>.Empty );
        }
    }
}
