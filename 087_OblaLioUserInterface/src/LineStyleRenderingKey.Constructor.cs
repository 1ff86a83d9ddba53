using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public partial struct LineStyleRenderingKey
    {
        /// <summary>
        /// The key of drafting line styles in a view: the detail settings that evalForDetailSettings
        /// (else the context) reads, the view's line style scale (1 with no view, as on a sheet's
        /// paper space) and, for a unique view, the view's id.
        /// </summary>
        public LineStyleRenderingKey(IAbstractView view, IEvaluation context, IEvaluation evalForDetailSettings, IHasVisualOverride visualOverride, bool uniqueView)
        {
            this.detailSettingsKey = DetailSettingsKey.DemandDetailSettingsKey(DetailSettingsHelper.GetSettings(evalForDetailSettings ?? context));
            this.viewScaleKey = ViewScaleKey.DemandViewScaleKey(view != null ? view.LineStyleScale : 1.0);
            this.viewIdKey = uniqueView && view != null ? view.PersistentId : PersistentId.Empty;
            this.visualOverride = visualOverride;
        }
    }
}
