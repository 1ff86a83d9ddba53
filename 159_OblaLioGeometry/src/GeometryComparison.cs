using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The outcome of comparing two pieces of geometry. DifferentType: not of the same kind.
    /// DifferentForm: the same kind, another shape or place. Equal/Same: one shape in one place,
    /// with the same parameterization (Equal) or the same sense (Same); the Opposite and Reversed
    /// members say that the sense is reversed.
    /// </summary>
    public enum GeometryComparison
    {
        None,
        Different,
        DifferentType,
        DifferentTypes,
        DifferentForm,
        Dissimilar,
        Distinct,
        Disjoint,
        Unrelated,
        Incompatible,
        Undefined,
        NotEqual,
        Less,
        Equal,
        EqualOpposite,
        Equivalent,
        Identical,
        Instance,
        Same,
        SameOpposite,
        SameUnknown,
        SameReversed,
        SameForm,
        SamePlane,
        SameOrientation,
        OppositeForm,
        Opposite,
        OppositeSense,
        Reversed,
        Forwards,
        Similar,
        Comparable,
        Corresponding,
        Coincident,
        OnCurve,
        Overlap,
        Subset,
        Parallel,
        Mirrored,
        MirroredTangent,
        MirroredParallel,
        Translation,
        InVicinity,
        Contained,
        Containing,
        Shared,
        Incoincident
    }
}
