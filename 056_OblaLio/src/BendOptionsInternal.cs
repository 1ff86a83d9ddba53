namespace OblaLio
{
    /// <summary>
    /// Immutable set of sheet-metal bend settings; every field is set once in the constructor and
    /// only read after. A null value means the application default is used for that setting.
    /// </summary>
    public class BendOptionsInternal
    {
        /// <summary>
        /// An enumeration of sheet metal bend directions.
        /// </summary>
        public enum BendDirectionInternal
        {
            /// <summary>
            /// The bend will be on the inside of the enclosing shape body.
            /// </summary>
            Inside,

            /// <summary>
            /// The bend will be on the outside of the enclosing shape body.
            /// </summary>
            Outside,

            /// <summary>
            /// On the default side of the enclosing shape body.
            /// </summary>
            Default,

            /// <summary>
            /// API V19's spelling: no side asked for, so the default side.
            /// </summary>
            Unspecified = Default,
            // The bend up tool's spellings: a bend down keeps to the inside, a bend up to the outside.
            Down = Inside,
            Up = Outside,
        }

        /// <summary>
        /// Nullable so that "not specified" stays distinct from a real zero radius or angle.
        /// </summary>
        readonly double? radius;
        readonly double? angle;
        readonly double? veeDieWidth;
        /// <summary>
        /// The constructor does not check the "greater than zero" rule in the BendAllowance
        /// remarks, so a caller can pass zero or a negative value.
        /// </summary>
        readonly double? bendAllowance;
        readonly BendDirectionInternal direction;

        /// <summary>
        /// The outside radius of the bend.
        /// </summary>
        /// <remarks>If this value is null, uses the default radius.</remarks>
        public double? Radius { get { return radius; } }

        /// <summary>
        /// The bend angle in radians.
        /// </summary>
        /// <remarks>If this value is null, uses the default angle.</remarks>
        public double? Angle { get { return angle; } }

        /// <summary>
        /// The width of the V-die on press brakes.
        /// </summary>
        public double? VeeDieWidth { get { return veeDieWidth; } }

        /// <summary>
        /// The distance the bend stretches the metal.
        /// </summary>
        /// <remarks>The value should always be greater than zero.</remarks>
        public double? BendAllowance { get { return bendAllowance; } }

        /// <summary>
        /// Not nullable; callers that want the application's choice pass
        /// BendDirectionInternal.Default instead of null.
        /// </summary>
        public BendDirectionInternal Direction { get { return direction; } }

        /// <summary>
        /// Stores the arguments as given, with no range checks or conversion. The angle must
        /// already be in radians, so a 90 degree bend is passed as about 1.5708.
        /// </summary>
        public BendOptionsInternal(double? radius, double? angle, double? veeDieWidth, double? bendAllowance, BendDirectionInternal direction)
        {
            this.radius = radius;
            this.angle = angle;
            this.veeDieWidth = veeDieWidth;
            this.bendAllowance = bendAllowance;
            this.direction = direction;
        }
    }
}
