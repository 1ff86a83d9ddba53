/*
 * Combines the 2D and 3D snap managers with shared state: enabled snap kinds, settings, reference
 * plane extents, candidates, visited evaluations, ignored objects, DCM snaps and the active
 * instance. Candidates and DCM snaps each have add, get and clear members, and Clear, UnSnap and
 * ResetProviders reset the manager at wider scope.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
    public interface ISnapManager : ISnapManager2D, ISnapManager3D
    {
        bool IsSnapGridEnabled { get; }
        bool IsSnapLinearEnabled { get; }
        bool IsSnapAngularEnabled { get; }
        BoxUV ReferencePlaneExtents { get; set; }
        /// <summary>
        /// SnapManagerConstants.DefaultCandidateDepth holds 3 as a default value for this depth.
        /// </summary>
        int CandidateListDepth { get; set; }
        SnapSettings SnapSettings { get; }
        bool VisitingEnabled { get; set; }        
        ICollection<SnapCandidate> SnapCandidates { get; }
        SnapInstance ActiveInstance { get; }
        ICollection<SnapInstance> SnapInstances { get; }
        ICollection<IEvaluation> IgnoreObjects { get; }
        void Clear();
        void UnSnap();
        void Render(IGraphics render);
        void AddVisited(IEvaluation eval);
        ICollection<SnapCandidate> GetVisitedCandidates();                
        void AddCandidate(SnapCandidate candidate);
        /// <summary>
        /// RemoveCandidate takes the evaluation rather than the SnapCandidate that AddCandidate
        /// takes.
        /// </summary>
        void RemoveCandidate(IEvaluation evaluation);
        void AddCandidates(ICollection<SnapCandidate> candidates);
        void ClearCandidates();
        void AddDCMSnap(IDCMSnapInstance instance);
        ICollection<IDCMSnapInstance> GetDCMSnaps();
        void ClearDCMSnaps();
        void ResetProviders();
        double HitDistance(Point3D cursorPoint);
    }
}
