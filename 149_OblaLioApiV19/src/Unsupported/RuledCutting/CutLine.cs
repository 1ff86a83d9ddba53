/*
 * Models a straight cut as a line starting at a top point and running in a down direction,
 * together with a separate bottom point. It tests whether points lie on that line, whether two cut
 * lines overlap within a tolerance, and which surface parameter direction the cut follows.
 * Equality compares top, bottom and direction exactly.
 */
using System;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using OblaLio.Api.V19;
    using OblaLio.Api.V19.Geometry;

    [Serializable]
    public sealed class CutLine : IEquatable<CutLine>
    {
        #region fields

        private readonly Line line;
        /// <summary>
        /// Kept apart from the line, and the constructor does not check that it lies on the line.
        /// </summary>
        private readonly Point bottom;

        #endregion

        #region properties

        public Point Top
        {
            get { return line.Origin; }
        }

        public Point Bottom
        {
            get { return bottom; }
        }

        public Direction Down
        {
            get { return line.Direction; }
        }

        #endregion

        #region constructor

        public CutLine( Point top, Point bottom, Direction down )
        {
            line = Line.Create( top, down );
            this.bottom = bottom;
        }

        #endregion

        #region methods

        public DirectionUV GetIsoParametricDirection( Surface surface )
        {
            SurfaceEvaluation topEval = surface.ProjectPoint( Top );
            SurfaceEvaluation bottomEval = surface.ProjectPoint( Bottom );
            // If top and bottom project onto the same surface point, the second sample is taken on
            // the line at parameter FitTolerance * 10 so the two parameter pairs can differ.
            if( ( topEval.Point - bottomEval.Point ).Magnitude <= Cutter.FitTolerance )
                bottomEval = surface.ProjectPoint( line.Evaluate( Cutter.FitTolerance * 10 ).Point );

            // Each mixed point swaps one parameter between the ends. With top (0.2, 0.5) and
            // bottom (0.7, 0.5), p1 evaluates at (0.2, 0.5), which matches top, so the ends differ
            // only in U and DirU is returned.
            Point p1 = surface.Evaluate( PointUV.Create( topEval.Param.U, bottomEval.Param.V ) ).Point;
            Point p2 = surface.Evaluate( PointUV.Create( bottomEval.Param.U, topEval.Param.V ) ).Point;

            if( ( p1 - topEval.Point ).Magnitude < Cutter.FitTolerance || ( p2 - bottomEval.Point ).Magnitude < Cutter.FitTolerance )
                return DirectionUV.DirU;
            else if( ( p2 - topEval.Point ).Magnitude < Cutter.FitTolerance || ( p1 - bottomEval.Point ).Magnitude < Cutter.FitTolerance )
                return DirectionUV.DirV;

            // The cut runs obliquely in parameter space, so it follows neither iso-parametric
            // direction.
            return DirectionUV.Zero;
        }

        public Line Line
        {
            get { return line; }
        }

        public bool ContainsPoint( Point p, double tol )
        {
            // Measures distance to the infinite line, so points beyond Top or Bottom still count.
            Point p2 = line.ProjectPoint( p ).Point;

            if( ( p2 - p ).Magnitude < tol )
                return true;
            else
                return false;
        }

        public bool IsCoincident( CutLine other, double tol )
        {
            if( other == null )
                return false;

            if( object.ReferenceEquals( this, other ) )
                return true;

            // Checks both ways, so each endpoint must lie on the other cut's line.
            if( !ContainsPoint( other.Top, tol ) )
                return false;

            if( !ContainsPoint( other.Bottom, tol ) )
                return false;

            if( !other.ContainsPoint( Top, tol ) )
                return false;

            if( !other.ContainsPoint( Bottom, tol ) )
                return false;

            return true;
        }

        #endregion

        #region overrides

        public static bool operator ==( CutLine a, CutLine b )
        {
            if( object.ReferenceEquals( a, b ) )
                return true;

            if( (object)a == null || (object)b == null )
                return false;

            // Compares exactly, with no tolerance; IsCoincident is the tolerant test.
            return a.Top == b.Top && a.Bottom == b.Bottom && a.Down == b.Down;
        }

        public static bool operator !=( CutLine a, CutLine b )
        {
            return !( a == b );
        }

        public bool Equals( CutLine other )
        {
            return this == other;
        }

        public override bool Equals( object other )
        {
            return this == other as CutLine;
        }

        public override int GetHashCode()
        {
            throw new InvalidOperationException();
        }

        #endregion
    }
}
