/*
 * Result of helix recognition: the matched edges plus radius, angular velocity, phase, frame,
 * pitch and tolerance, with Curve returning a modeler helix curve.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IHelixRecognizeResult
    {
        ICollection<IEdge> Edges { get; }
        double Radius { get; }
        double AngularVelocity { get; }
        double Phase { get; }
        IFrame Frame { get; }
        double Pitch { get; }
        double Tolerance { get; }

        IModelerHelixCurve Curve();
    }
}
