using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A physics condition (load, support, contact...) as the scene draws and picks it: its own
    /// marker (anchor, direction, arrow type, colour), the locations it is applied to, for a
    /// contact the pairs of evaluations on its two sides, and the evaluations each side selects.
    /// </summary>
    public interface IPhysicsConditionDisplay : IEvaluation
    {
        /// <summary>
        /// False when the condition draws only its locations, no marker of its own.
        /// </summary>
        bool HasDisplay { get; }

        PhysicsConditionType PhysicsConditionType { get; }

        PairType PairType { get; }

        EditMode EditMode { get; }

        bool IsSuppressed { get; }

        Point3D Anchor { get; }

        Direction Direction { get; }

        AnnotationDisplayType DisplayType { get; }

        Color AnnotationColor { get; }

        IList<AnnotationLocation> Locations { get; }

        IList<AssociatedPair> LocationPairs { get; }

        IEnumerable<IEvaluation> Side1Evaluations { get; }

        IEnumerable<IEvaluation> Side2Evaluations { get; }

        IEnumerable<IEvaluation> LocationsEvaluations { get; }
    }
}
