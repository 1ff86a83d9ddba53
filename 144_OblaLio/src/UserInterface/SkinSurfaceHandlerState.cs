/*
 * Holds snapshots of the skin surface tool's curves and their points, selections, planes and
 * constraint mesh, so that one undo step can be compared with another. Equality works downward.
 * The handler state compares each collection in order with SequenceEqual, whose default comparer
 * calls the Equals of each curve, point and loop state in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class SkinSurfaceHandlerState : IUIState, IEquatable<SkinSurfaceHandlerState>
    {

        internal ICollection<SkinSurfaceCurveState> curves;
        internal ICollection<IEvaluation> selections;
        internal ICollection<SkinSurfaceLoopState> planes;
        internal IMesh constraint;
        internal SkinSurfaceToolHandler.SelectionMode mode;
        internal List<SkinSurfaceCurveHandle> undoCurvesHandles;

        /// <summary>
        /// Builds new empty lists on every read, so no two callers share them; constraint and
        /// undoCurvesHandles start null and mode starts at its default.
        /// </summary>
        internal static SkinSurfaceHandlerState Empty => new SkinSurfaceHandlerState
        {
            curves = new List<SkinSurfaceCurveState>(),
            selections = new List<IEvaluation>(),
            planes = new List<SkinSurfaceLoopState>()
        };

        public string Name => Properties.Resources.SkinSurfaceModifyBoundaryUndoText;

        /// <summary>
        /// Compares constraint by reference and the three collections element by element in order.
        /// Neither mode nor undoCurvesHandles is compared, so states that differ only in those are
        /// equal.
        /// </summary>
        public bool Equals(SkinSurfaceHandlerState other)
        {
            return constraint == other.constraint
                && curves.SequenceEqual(other.curves)
                && selections.SequenceEqual(other.selections)
                && planes.SequenceEqual(other.planes);
        }
        public void SetUndoCurveHandles(ICollection<SkinSurfaceCurveHandle> curveHandles)
        {
            // Replaces the contents rather than the list itself, creating the list first if
            // it is missing, as it is in a new state.
            if (undoCurvesHandles == null)
            {
                undoCurvesHandles = new List<SkinSurfaceCurveHandle>();
            }
            undoCurvesHandles.Clear();
            foreach (var handle in curveHandles)
            {
                undoCurvesHandles.Add(handle);
            }
        }
    }

    public class SkinSurfacePointState : IEquatable<SkinSurfacePointState>
    {

        public Point3D point;
        public bool locked;
        public bool vertex;
        public IGeometric geometry;

        /// <summary>
        /// locked is not set here and so starts false.
        /// </summary>
        public SkinSurfacePointState(SkinSurfacePointHandle handle)
        {
            point = handle.Point;
            vertex = handle.IsVertex;
            geometry = handle.Geometry;
        }

        public bool Equals(SkinSurfacePointState other)
        {
            // Positions match within the length tolerance of Accuracy rather than exactly, so a
            // point that moved by less than that tolerance counts as unchanged.
            var similarPoint = Accuracy.LengthIsZero((point - other.point).Magnitude);
            return locked == other.locked && similarPoint && vertex == other.vertex && geometry == other.geometry;
        }
    }

    public class SkinSurfaceCurveState : IEquatable<SkinSurfaceCurveState>
    {

        public ICollection<SkinSurfacePointState> points;

        public bool Equals(SkinSurfaceCurveState other)
        {
            return points.SequenceEqual(other.points);
        }
    }

    public class SkinSurfaceLoopState : IEquatable<SkinSurfaceLoopState>
    {

        public IDatum plane;
        public INominalEdge edge;
        public Dictionary<ITrimmedCurve, IMesh> curves;
        public ITrimmedCurve selected;

        public bool Equals(SkinSurfaceLoopState other)
        {
            // Plane, selection, edge and the dictionary entries are compared by reference, with
            // keys and values taken in each dictionary's enumeration order, so the same entries
            // enumerated in a different order compare unequal.
            return plane == other.plane
                && selected == other.selected
                && edge == other.edge
                && curves.Keys.SequenceEqual(other.curves.Keys)
                && curves.Values.SequenceEqual(other.curves.Values);
        }
    }
}
