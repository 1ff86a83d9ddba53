/*
 * Declares a loft input set: indexed sections, guides each paired with an int, optional start and
 * end bodies with face–edge tangency pairs, and take-off vector maps keyed by trimmed curve at
 * each end. GetLoftedFaceSurface returns a surface and also hands back a loft body through out.
 * TemporaryBodies and DoDispose are declared separately, and no call order is fixed here.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface ILoftSet
    {
        bool Periodic { get; }

        bool CreateRuledSurfaces { get; }

        bool CreateGlobalGuideBlend { get; }

        bool ClockIt { get; }

        int SectionsCount { get; }

        int PointsCount { get; }

        /// <summary>
        /// The indexer has a setter, so sections can be replaced by position; the interface does
        /// not tie the valid index range to SectionsCount.
        /// </summary>
        ILoftSection this[int i] { get; set; }

        IList<Pair<Guide, int>> GuideCurves { get; set; }

        ISolidBody StartBody { get; set; }

        ISolidBody EndBody { get; set; }

        IList<Pair<IFace, IEdge>> StartTangencyFaceEdgePairs { get; }

        IList<Pair<IFace, IEdge>> EndTangencyFaceEdgePairs { get; }

        bool IsOfStandaloneCurves { get; }

        bool IgnoreRotationalGuides { get; set; }

        bool CreateSurfaceWhenSweepingCurves { get; set; }

        ISurface GetLoftedFaceSurface(bool isPeriodic, bool checkForContainedSectionCurves, out ISolidBody loftBody);

        bool IsWithInnerStandaloneCurves { get; }

        bool IsOfMulticurveClosedProfiles { get; }

        IFace StartFace { get; }

        IFace EndFace { get; }

        IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> StartTakeOffs { get; }

        IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> EndTakeOffs { get; }

        bool BuildTakeOffsByGuide(int secNum);

        double GuidesPrecision { get; }

        UseTakeOffs UseTakeOffVects { get; set; }

        Set<ISolidBody> TemporaryBodies { get; }

        /// <summary>
        /// The bool result says whether approximatedGuide was produced; this overload takes a guide
        /// index, and the next one takes a Guide object.
        /// </summary>
        bool TryApproximateGuideAtVerges(int guideN, out ITrimmedCurve approximatedGuide);

        bool TryApproximateGuideAtProfiles(Guide guide, out ITrimmedCurve approximatedGuide);

        void DoDispose();
    }
}
