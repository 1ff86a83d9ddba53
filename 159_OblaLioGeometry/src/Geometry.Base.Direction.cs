/*
 * Represents a direction in 3D space as three components that the public constructors scale to
 * unit length, or set to all zeros when the input is too short to normalize. The zero direction is
 * a valid value: IsZero reports it, the parallel, perpendicular and opposite checks return false
 * for it, and operations that need an axis throw InvalidOperationException. The parallel,
 * perpendicular, opposite and equality tests allow a tolerance, which is Accuracy.AngleAccuracy
 * unless one is passed, and the == operator uses the same tolerant IsSameAs path. Arithmetic that
 * mixes directions gives Vector values, which are turned back into directions through their
 * Direction property.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OblaLio.Geometry
{
    [Serializable]
    [TypeConverter( typeof( DirectionConverter ) )]
    public struct Direction
    {
        /// <summary>
        /// Default struct value with all components zero, so IsZero is true.
        /// </summary>
        public static readonly Direction Zero = new Direction();
        public static readonly Direction DirX = new Direction( 1, 0, 0 );
        public static readonly Direction DirY = new Direction( 0, 1, 0 );
        public static readonly Direction DirZ = new Direction( 0, 0, 1 );
        /// <summary>
        /// The public constructors leave these components at unit length, but the internal setters
        /// below write them directly without renormalizing.
        /// </summary>
        double x;
        double y;
        double z;

        /// <summary>
        /// Normalizes the input. Example: (3, 0, 4) gives n = 25, whose square root 5 yields the
        /// stored direction (0.6, 0, 0.8).
        /// </summary>
        public Direction( double x, double y, double z )
        {
            double n = x * x + y * y + z * z;
            // An exact squared length of 1 is kept as is, which skips the square root and the
            // division.
            if ( n == 1.0 )
            {
                this.x = x;
                this.y = y;
                this.z = z;
                return;
            }
            // An input whose squared length is below Accuracy.DoubleAccuracySquared becomes the
            // zero direction instead of being divided by a near-zero length.
            if ( n < Accuracy.DoubleAccuracySquared )
            {
                this.x = 0.0;
                this.y = 0.0;
                this.z = 0.0;
                return;
            }
            n = Math.Sqrt( n );
            this.x = x / n;
            this.y = y / n;
            this.z = z / n;
        }

        public double X
        {
            get
            {
                return this.x;
            }
            internal set
            {
                this.x = value;
            }
        }
        public double Y
        {
            get
            {
                return this.y;
            }
            internal set
            {
                this.y = value;
            }
        }
        public double Z
        {
            get
            {
                return this.z;
            }
            internal set
            {
                this.z = value;
            }
        }

        /// <summary>
        /// Points from startPoint toward endPoint and is normalized like the component constructor.
        /// </summary>
        public Direction( Point3D startPoint, Point3D endPoint )
            : this( endPoint.X - startPoint.X, endPoint.Y - startPoint.Y, endPoint.Z - startPoint.Z )
        {
        }

        public Direction( Vector vector )
            : this( vector.X, vector.Y, vector.Z )
        {
        }

        /// <summary>
        /// Index 0, 1 and 2 read X, Y and Z. Any other index, negatives included, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double this[ int i ]
        {
            get
            {
                if ( i == 0 )
                {
                    return this.x;
                }
                else if ( i == 1 )
                {
                    return this.y;
                }
                else if ( i == 2 )
                {
                    return this.z;
                }

                throw new IndexOutOfRangeException( "Dimensional index should be positive and less than 3" );
            }
        }

        /// <summary>
        /// Scaling a unit direction gives a Vector of length |scale|, and the zero direction scales
        /// to the zero vector.
        /// </summary>
        public static Vector operator *( Direction dir, double scale )
        {
            return new Vector( dir.X * scale, dir.Y * scale, dir.Z * scale );
        }

        public static Vector operator *( double scale, Direction dir )
        {
            return new Vector( dir.X * scale, dir.Y * scale, dir.Z * scale );
        }

        public bool IsZero
        {
            get
            {
                return this.x == 0.0 && this.y == 0.0 && this.z == 0.0;
            }
        }
        /// <summary>
        /// Returns some direction at right angles to this one, and each candidate has a zero dot
        /// product with it. For a unit direction the chosen component pair has a squared sum above
        /// 0.64, so the result is never near zero. All three components can't be at least 0.6 at
        /// once, since that would need a squared length of 1.08. Example: DirZ has |z| = 1 and |y|
        /// = 0, so the second branch gives (1, 0, 0).
        /// </summary>
        public Direction ArbitraryPerpendicular
        {
            get
            {
                if ( IsZero )
                    throw new InvalidOperationException();
                if ( Math.Abs( this.z ) < 0.6 )
                    return new Direction( -this.y, this.x, 0 );
                else if ( Math.Abs( this.y ) < 0.6 )
                    return new Direction( this.z, 0, -this.x );
                else
                    return new Direction( 0, -this.z, this.y );
            }
        }

        public Vector UnitVector
        {
            get
            {
                if ( IsZero )
                {
                    throw new InvalidOperationException();
                }
                return new Vector( this.x, this.y, this.z );
            }
        }

        public bool IsParallelTo( Direction other )
        {
            return IsParallelTo( other, Accuracy.AngleAccuracy );
        }
        /// <summary>
        /// Parallel here includes opposite directions. For unit directions the cross-product
        /// magnitude is the sine of the angle between them. Accuracy.WithinTolerance receives it as
        /// 1 plus that value, checked against 1.
        /// </summary>
        public bool IsParallelTo( Direction other, double angularTolerance )
        {
            if ( IsZero || other.IsZero )
                return false;
            return Accuracy.WithinTolerance( 1 + Vector.Cross( this, other ).Magnitude, 1, angularTolerance );
        }

        public bool IsPerpendicularTo( Direction other )
        {
            return IsPerpendicularTo( other, Accuracy.AngleAccuracy );
        }
        /// <summary>
        /// Uses the dot product, which is the cosine of the angle for unit directions, in the same
        /// 1-offset form as IsParallelTo.
        /// </summary>
        public bool IsPerpendicularTo( Direction other, double angularTolerance )
        {
            if ( IsZero || other.IsZero )
                return false;
            return Accuracy.WithinTolerance( 1 + Vector.Dot( this, other ), 1, angularTolerance );
        }

        /// <summary>
        /// Requires parallel directions with a negative dot product, so they point opposite ways.
        /// Zero directions give false.
        /// </summary>
        public bool IsOppositeTo( Direction other )
        {
            return ( IsParallelTo( other ) && Vector.Dot( this, other ) < 0 );
        }

        public bool IsOppositeTo( Direction other, double angularTolerance )
        {
            return ( IsParallelTo( other, angularTolerance ) && Vector.Dot( this, other ) < 0 );
        }

        public bool IsSameAs( Direction other )
        {
            return IsSameAsImpl( other, null );
        }

        public bool IsSameAs( Direction other, double angularTolerance )
        {
            return IsSameAsImpl( other, angularTolerance );
        }

        /// <summary>
        /// Two zero directions count as the same, while a zero and a non-zero one never do.
        /// Otherwise the directions must be parallel and have a positive dot product. A null
        /// tolerance selects the overload that uses Accuracy.AngleAccuracy.
        /// </summary>
        public bool IsSameAsImpl( Direction other, double? angularTolerance )
        {
            bool zero = this.IsZero;
            bool otherZero = other.IsZero;
            if ( zero )
                return otherZero;
            if ( otherZero )
                return false;
            return ( ( angularTolerance == null ? IsParallelTo( other ) : IsParallelTo( other, angularTolerance.Value ) )
                && Vector.Dot( this, other ) > 0 );
        }

        /// <summary>
        /// Rotates vector by angle, in radians as Math.Cos and Math.Sin take it, about this
        /// direction. The component from GetComponent is kept, and the remainder is turned within
        /// the plane it spans with axis × perp. Example: axis DirZ, vector (1, 0, 0) and angle π/2
        /// give cos 0 and sin 1, with axis × perp = (0, 1, 0), so the result is (0, 1, 0).
        /// </summary>
        public Vector RotateVector( Vector vector, double angle )
        {
            if ( IsZero )
                throw new InvalidOperationException();
            Vector parallelComponent = vector.GetComponent( this );
            Vector perpComponent = vector - parallelComponent;
            Vector crossDir = Vector.Cross( this, perpComponent );
            return parallelComponent + perpComponent * Math.Cos( angle ) + crossDir * Math.Sin( angle );
        }

        /// <summary>
        /// Goes through UnitVector, so a zero direction throws InvalidOperationException before any
        /// mirroring.
        /// </summary>
        public Direction Mirror( IPlane plane )
        {
            Vector vec = this.UnitVector;
            vec = vec.Mirror( plane );
            return vec.Direction;
        }

        /// <summary>
        /// Also throws InvalidOperationException for a zero direction, through UnitVector.
        /// </summary>
        public Direction RemoveComponent( Direction dir )
        {
            Vector vec = this.UnitVector;
            vec = vec.RemoveComponent( dir );
            return vec.Direction;
        }

        public static Direction Cross( Direction first, Direction second )
        {
            return Vector.Cross( first, second ).Direction;
        }

        public static Direction operator +( Direction dir )
        {
            return dir;
        }

        /// <summary>
        /// Negation passes back through the normalizing constructor.
        /// </summary>
        public static Direction operator -( Direction dir )
        {
            return new Direction( -dir.x, -dir.y, -dir.z );
        }

        /// <summary>
        /// Equality allows a tolerance through IsSameAs, so it need not be transitive: a == b and b
        /// == c don't ensure a == c.
        /// </summary>
        public static bool operator ==( Direction first, Direction second )
        {
            return first.IsSameAs( second );
        }

        public static bool operator !=( Direction first, Direction second )
        {
            return !first.IsSameAs( second );
        }

        /// <summary>
        /// Adding or subtracting two directions gives a Vector that is not normalized. For example,
        /// DirX + DirY has length √2.
        /// </summary>
        public static Vector operator +( Direction first, Direction second )
        {
            return new Vector( first.x + second.x, first.y + second.y, first.z + second.z );
        }

        public static Vector operator -( Direction first, Direction second )
        {
            return new Vector( first.x - second.x, first.y - second.y, first.z - second.z );
        }

        /// <summary>
        /// Dot product, which is the cosine of the angle between them for unit directions.
        /// </summary>
        public static double operator *( Direction first, Direction second )
        {
            return first.x * second.x + first.y * second.y + first.z * second.z;
        }

        /// <summary>
        /// Sums the components and returns the direction of the sum. Example: DirX and DirY sum to
        /// (1, 1, 0), about (0.70711, 0.70711, 0). Opposite inputs cancel to a zero-length sum,
        /// which Frame.AverageFrame checks with IsZero.
        /// </summary>
        public static Direction Average( params Direction[] directions )
        {
            double x = 0;
            double y = 0;
            double z = 0;
            foreach ( Direction dir in directions )
            {
                x += dir.x;
                y += dir.y;
                z += dir.z;
            }
            return new Vector( x, y, z ).Direction;
        }

        public override bool Equals( object obj )
        {
            return obj is Direction && this == (Direction)obj;
        }

        /// <summary>
        /// Every call throws, so a Direction can't serve as a key in hashed collections such as
        /// Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            throw new InvalidOperationException();
        }

        public override string ToString()
        {
            // Shows up to five decimal places, formatted with the current culture.
            return ToString( "0.#####" );
        }

        public string ToString( string format )
        {
            return string.Format( "({0}, {1}, {2})", x.ToString( format ), y.ToString( format ), z.ToString( format ) );
        }

        public PIDirection GetTransferObject()
        {
            return new PIDirection( this );
        }
    }
}
