/*
 * Declares the definition behind a broken view cut orientation. It yields the evaluation for a
 * context and stores the alignment derivation plus nullable last-evaluated direction, point and
 * cut orientation.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Definition of a broken view cut orientation.
    /// </summary>
    public interface IBrokenViewCutOrientationDef : IDefinition, ICloneable, IUsageCounted, IVersionedDefinition
    {
        IBrokenViewCutOrientation GetEvaluation(IEvalContext context);

        IDerivedGeometry AlignmentDerivation { get; set; }

        Direction? LastEvaluatedDirection { get; set; }

        Point3D? LastEvaluatedPoint { get; set; }

        CutOrientation? CutOrientation { get; set; }
    }
}
