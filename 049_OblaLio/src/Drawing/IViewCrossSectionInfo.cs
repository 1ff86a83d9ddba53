/*
 * Extends cross-section info with view-specific queries, all returning bool: section planes,
 * per-body intersections and sections, and rejection tests. The rejection tests take a model-space
 * box, a design body, or a design body with its box in root-part master space.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface IViewCrossSectionInfo : ICrossSectionInfo, IVersionedEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSectionInfo>, IsSkipCrossCutProvider, IHasMoniker<IViewCrossSectionInfo>
    {
        #region Moniker

        new IMoniker<IViewCrossSectionInfo> Moniker { get; }
        IMoniker<IViewCrossSectionInfo> GetTargetMoniker(IEvalContext sourceContext);
        #endregion

        new IDrawingView Parent { get; set; }
        /// <summary>
        /// The plane comes back through an out parameter, and the bool result reports whether one
        /// was produced.
        /// </summary>
        bool TryGetInwardSectionPlane(out IPlane modelPlane);
        bool TryGetOutwardSectionPlane(out IPlane modelPlane);

        bool TryGetCrossSectionBodyIntersection(INominalBody body, out ICrossSectionBodyIntersection bodyIntersection);
        bool TryGetBodySection(INominalBody body, out IBodySection bodySection);

        bool QuickRejectInModelSpace(Box box);
        bool QuickReject(IDesignBody desBody);
        bool QuickReject(IDesignBody desBody, Box desBodyBoxInRootPartMasterSpace);
    }
}
