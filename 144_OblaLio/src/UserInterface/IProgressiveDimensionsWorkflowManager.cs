using System.Collections.Generic;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drives the progressive dimensions tool by holding its states, picks and references.
    /// </summary>
    public interface IProgressiveDimensionsWorkflowManager
    {
        IProgressiveDimensionsStateHandle CurrentState { get; set; }

        IProgressiveDimensionsStateHandle PreviousState { get; set; }

        /// <summary>
        /// Move tool to another state.  This will update the cursor and the prompt to reflect
        /// the proper state.
        /// </summary>
        void MoveToState(IProgressiveDimensionsStateHandle newState);

        DimensionUIContext DimensionContext { get; }
        /// <summary>
        /// Pair this with RestoreActivePart so the active part set here is put back afterwards.
        /// </summary>
        void SetActivePartRootPart();
        void RestoreActivePart();

        /// <summary>
        /// Check this before calling TryGetAnnotationParent.
        /// </summary>
        bool AnnotationPlaneAndParentAvailable { get; }

        /// <summary>
        /// Try to get the annotation plane.
        /// </summary>
        /// <returns>the plane or null if none / error</returns>
        IPlane TryGetAnnotationPlane();

        /// <summary>
        /// This can only be called if AnnotationPlaneAndParentAvailable is true.  Meant to make the dimensions
        /// tool robust to solving failures.  Null is an order.
        /// </summary>
        IFramedEvaluation TryGetAnnotationParent();

        ProgressiveDimensionsTool Tool { get; }

        Point3D FirstProjectedPickPoint { get; set; }

        Point3D SecondProjectedPickPoint { get; set; }

        /// <summary>
        /// Null while no measurement direction is set.
        /// </summary>
        Direction? CurrentMeasurementDirection { get; set; }

        /// <summary>
        /// The baseline that dimensions are measured from.
        /// </summary>
        DerivedGeometryPickResult BaseLine { get; set; }
        IDimensionPresentation BaseOrdinateDimensionPresentation { get; set; }

        /// <summary>
        /// Candidate references that can be transferred.
        /// </summary>
        List<DerivedGeometryPickResult> TransferCandidates { get; }

        /// <summary>
        /// References kept for reuse.
        /// </summary>
        List<DerivedGeometryPickResult> StableReferencesPool { get; }

        Point3D PickPoint { get; set; }

        bool ProcessEscape();

        bool AllowBodySelection
        {
            get;
        }

        bool AllowSketchSelection
        {
            get;
        }
    }
}
