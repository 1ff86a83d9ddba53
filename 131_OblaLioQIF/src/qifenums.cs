#pragma warning disable CA1707
namespace OblaLio.QIF
{
    /// <summary>
    /// This qif2enum is used to indicate the type of analysis that must be performed when two features of size are
    /// employed in forming an axis used for datum derivation.
    /// </summary>
    internal enum AngleBetweenAnalysisMode
    {
        /// <summary>
        /// To be used when the two features of size each cover the majority of their integral feature. For example, the
        /// outer surfaces of two concentric, thin-walled cylinders may be aligned to define a datum axis (see Fig
        /// 5.9.6[2]).
        /// </summary>
        TWODIMENSIONAL,

        /// <summary>
        /// To be used when the two features or size do not cover the majority of their integral feature. For example, two
        /// holes in a block may be aligned to define a datum axis (see Fig 5.9.6-1).
        /// </summary>
        THREEDIMENSIONAL
    }

    /// <summary>
    /// This qif2enum is used to indicate the type of conic form for an ARC.
    /// </summary>
    internal enum ArcConicForm
    {
        /// <summary>
        /// This conic form is planar.
        /// </summary>
        PARABOLA,

        /// <summary>
        /// This conic form is planar.
        /// </summary>
        ELLIPSE,

        /// <summary>
        /// This conic form is planar.
        /// </summary>
        HYPERBOLA
    }

    /// <summary>
    /// This qif2enum is used to identify a blind hole or a blind slot that may be manufacturable or measurable.
    /// </summary>
    internal enum Bottom
    {
        /// <summary>
        /// The hole or slot has a bottom.
        /// </summary>
        BLIND,

        /// <summary>
        /// The hole or slot passes fully through the material.
        /// </summary>
        THROUGH,

        /// <summary>
        /// The bottom condition is not specified.
        /// </summary>
        UNDEFINED
    }

    /// <summary>
    /// This qif2enum is used to indicate the shape of the zone for a CONCENTRICITY.
    /// </summary>
    internal enum ConcentricityZoneShape
    {
        /// <summary>
        /// The tolerance zone is a sphere.
        /// </summary>
        SphericalZone,

        /// <summary>
        /// The tolerance zone is cylindrical, given by a diameter.
        /// </summary>
        DiametricalZone,

        /// <summary>
        /// The tolerance zone is bounded by parallel surfaces and not given by a diameter.
        /// </summary>
        NonDiametricalZone
    }

    /// <summary>
    /// An enumeration for the possible uses of a dimension
    /// </summary>
    internal enum DimensionModifier
    {
        /// <summary>
        /// Indicates the value represents a basic value
        /// </summary>
        BASIC,
        /// <summary>
        /// Indicates the value represents a set (implied basic) value
        /// </summary>
        SET,
        /// <summary>
        /// Indicates the value represents a reference value
        /// </summary>
        REFERENCE
    }

    /// <summary>
    /// This qif2enum is used to indicate the type of analysis that must be performed when a feature of size and one or
    /// more features of size/related features of size are employed in forming a plane used for datum derivation.
    /// </summary>
    internal enum DistanceBetweenAnalysisMode
    {
        /// <summary>
        /// To be used when a feature of size is opposed to another one feature of size/related feature of size, or an
        /// integral feature with a small extent opposed to one or more related features of size, and the majority of the
        /// feature of size/related feature of size is covered by the opposite feature. For example, two small parallel
        /// surfaces of a block may be located by measuring the distance between them. (see Fig 5.9.7-4). In this mode,
        /// only the width of the features of size/related features of size, they are opposed to, is considered.
        /// </summary>
        ONEDIMENSIONAL,

        /// <summary>
        /// To be used when a feature of size is opposed to one or more features of size/related features of size, or an
        /// integral feature to one or more related features of size, thereby creating a two dimensional plane. (see Fig
        /// 5.9.7-2). In this mode, the length of the features of size/related features of size, they are opposed to, is also
        /// considered.
        /// </summary>
        TWODIMENSIONAL,

        /// <summary>
        /// To be used when an integral feature or a feature of size is opposed to one or more related features of size).
        /// (see Fig 5.9.7-3). In this mode, the length of the features of size/related features of size, and the width is
        /// also considered.
        /// </summary>
        THREEDIMENSIONAL
    }

    /// <summary>
    /// Indicates how far a note extends over its feature. Members are written by name, so renaming
    /// a member changes the file content.
    /// </summary>
    internal enum ExtentEnumType
    {
        /// <summary>
        /// This extent value indicates that the note is to be applied to the entire feature.
        /// </summary>
        ALLOVER,

        /// <summary>
        /// This extent value indicates that the note is to be applied to both sides of the feature.
        /// </summary>
        ALLAROUND,

        /// <summary>
        /// This extent value indicates that the note is to be applied to this side of the feature and not both sides
        /// </summary>
        ALLOVERTHISSIDE,

        /// <summary>
        /// This extent value indicates that the note is to be applied to all around this side of the feature.
        /// </summary>
        ALLAROUNDTHISSIDE,

        /// <summary>
        /// This extent value indicates that the note extent is not defined.
        /// </summary>
        UNDEFINED
    }

    /// <summary>
    /// This qif2enum is used to indicate the geometry as internal or external to the material..
    /// </summary>
    internal enum InternalExternal
    {
        /// <summary>
        /// The geometry is internal.
        /// </summary>
        INTERNAL,

        /// <summary>
        /// The geometry is external.
        /// </summary>
        EXTERNAL,

        /// <summary>
        /// The geometry is not applicable.
        /// </summary>
        NOT_APPLICABLE
    }

    /// <summary>
    /// This qif2enum is used to indicate the termination morphology of a leader.
    /// </summary>
    internal enum LeaderHeadForm
    {
        /// <summary>
        /// This termination form has indicates there is no arrow.
        /// </summary>
        NONE,

        /// <summary>
        /// This termination form indicates and 'open' arrow.
        /// </summary>
        ARROW_OPEN,

        /// <summary>
        /// This termination form indicates an unfilled arrow.
        /// </summary>
        ARROW_UNFILLED,

        /// <summary>
        /// This termination form indicates a blanked arrow.
        /// </summary>
        ARROW_BLANKED,

        /// <summary>
        /// This termination form indicates a filled arrow.
        /// </summary>
        ARROW_FILLED,

        /// <summary>
        /// This termination form indicates a blanked triangle.
        /// </summary>
        TRIANGLE_BLANKED,

        /// <summary>
        /// This termination form indicates a filled triangle.
        /// </summary>
        TRIANGLE_FILLED,

        /// <summary>
        /// This termination form indicates a blanked dot.
        /// </summary>
        DOT_BLANKED,

        /// <summary>
        /// This termination form indicates a filled dot.
        /// </summary>
        DOT_FILLED,

        /// <summary>
        /// This termination form indicates a blanked box.
        /// </summary>
        BOX_BLANKED,

        /// <summary>
        /// This termination form indicates a filled box.
        /// </summary>
        BOX_FILLED,

        /// <summary>
        /// This termination form indicates a dimension origin.
        /// </summary>
        DIMENSION_ORIGIN,

        /// <summary>
        /// This termination form is used to represent the slash in GD&amp;T.
        /// </summary>
        SYMBOL_SLASH,

        /// <summary>
        /// This termination form is used to represent the integral in GD&amp;T.
        /// </summary>
        SYMBOL_INTEGRAL,

        /// <summary>
        /// This termination form is used to represent the cross in GD&amp;T.
        /// </summary>
        SYMBOL_CROSS
    }

    /// <summary>
    /// This qif2enum is used to indicate the loop form for a strip profile.
    /// </summary>
    internal enum LoopForm
    {
        /// <summary>
        /// This loop form indicates the loop is not defined.
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// This loop form indicates the loop is the outer loop for a strip profile.
        /// </summary>
        OUTER,

        /// <summary>
        /// This loop form indicates the loop is an inner loop for a strip profile.
        /// </summary>
        INNER,

        /// <summary>
        /// This loop form indicates the loop is a slit loop for a strip profile.
        /// </summary>
        SLIT
    }

    /// <summary>
    /// This qif2enum is used to indicate the material modifier.
    /// </summary>
    internal enum MaterialModifier
    {
        /// <summary>
        /// use no regard if analysis is being performed to determine the least or maximum material condition
        /// </summary>
        REGARDLESS,

        /// <summary>
        /// Indicates specified shall be located within their least material conditions
        /// </summary>
        LEAST,

        /// <summary>
        /// Indicates specified shall be located within their maximum material conditions
        /// </summary>
        MAXIMUM,

        /// <summary>
        /// Indicates that the features are in their actual local size
        /// </summary>
        NONE
    }

    /// <summary>
    /// Indicates that a value is not a toleranced quantity: it was either measured or set
    /// externally.
    /// </summary>
    internal enum NonTolerance
    {
        /// <summary>
        /// MEASURED
        /// </summary>
        MEASURED,

        /// <summary>
        /// The supplied value was set externally.
        /// </summary>
        SET
    }

    /// <summary>
    /// This qif2enum is used to indicate if note contain 3D geometry or 
    /// 3D geometry data or be rendered as a 2D graphic data
    /// </summary>
    internal enum NoteForm
    {
        /// <summary>
        /// Possess 3D geometry or 3D geometry data
        /// </summary>
        ThreeD,

        /// <summary>
        /// Rendered as a 2D graphic data
        /// </summary>
        SCREEN
    }

    /// <summary>
    /// This qif2enum is used to indicate the shape of the zone for a PARALLELISM or ANGULARITY.
    /// </summary>
    internal enum OrientationZoneShape
    {
        /// <summary>
        /// This zone shape is circular.
        /// </summary>
        DiametricalZone,

        /// <summary>
        /// this zone shape is a parallelepiped
        /// </summary>
        PlanarZone
    }

    /// <summary>
    /// This qif2enum is used to indicate the shape of the zone for a POSITION.
    /// </summary>
    internal enum PositionZoneShape
    {
        /// <summary>
        /// The position zone is a sphere, as used for a spherical feature.
        /// </summary>
        SphericalZone,

        /// <summary>
        /// The position zone is cylindrical, given by a diameter.
        /// </summary>
        DiametricalZone,

        /// <summary>
        /// The position zone is bounded by parallel planes and not given by a diameter.
        /// </summary>
        NonDiametricalZone
    }

    /// <summary>
    /// This qif2enum is used to indicate the precedence of a reference.
    /// </summary>
    internal enum Precedence
    {
        /// <summary>
        /// Indicates the reference has an precedence value of PRIMARY
        /// </summary>
        PRIMARY,

        /// <summary>
        /// Indicates the reference has an precedence value of SECONDARY
        /// </summary>
        SECONDARY,

        /// <summary>
        /// Indicates the reference has an precedence value of TERTIARY
        /// </summary>
        TERTIARY,

        /// <summary>
        /// Represents the Quaternary data value
        /// </summary>
        QUATERNARY,

        /// <summary>
        /// Represents the Quinary data value
        /// </summary>
        QUINARY,

        /// <summary>
        /// Represents the Senary data value
        /// </summary>
        SENARY
    }

    /// <summary>
    /// Indicates whether a referenced component supplies its nominal or its actual value.
    /// </summary>
    internal enum ReferencedComponent
    {
        /// <summary>
        /// Indicates that the nominal value of the referenced component is used.
        /// </summary>
        NOMINAL,

        /// <summary>
        /// Indicates the actual value of the referenced component is extracted from the measurements file.
        /// </summary>
        ACTUAL
    }

    /// <summary>
    /// This qif2enum is used to describe the ends of a slot.
    /// </summary>
    internal enum SlotEnd
    {
        /// <summary>
        /// The slot ends are round.
        /// </summary>
        ROUND,

        /// <summary>
        /// The slot ends are flat.
        /// </summary>
        FLAT,

        /// <summary>
        /// The slot ends are open.
        /// </summary>
        OPEN,

        /// <summary>
        /// The slot geometry is undefined.
        /// </summary>
        UNDEFINED
    }

    /// <summary>
    /// This qif2enum is used to indicate the shape of the zone for a STRAIGHTNESS.
    /// </summary>
    internal enum StraightnessZoneShape
    {
        /// <summary>
        /// This zone shape is circular.
        /// </summary>
        DiametricalZone,

        /// <summary>
        /// The straightness zone is bounded by parallel lines and not given by a diameter.
        /// </summary>
        NonDiametricalZone
    }
}
