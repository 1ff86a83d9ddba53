/*
 * Supplies the hover tooltip text and title for feature control frame symbol text handles. When a
 * documentation provider is given, its documentation and title are used. Otherwise the handle's
 * own Tooltip and TooltipTitle are returned.
 */
namespace OblaLio
{
    [Extension(typeof(IFeatureControlFrameSymbolTextHandle))]
    internal class FeatureControlFrameSymbolTextHandleObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            // Any other kind of evaluation yields null, so this extension produces no tooltip for
            // it.
            if (!(eval is IFeatureControlFrameSymbolTextHandle))
                return null;
            var textHandle = (IFeatureControlFrameSymbolTextHandle)eval;
            return documentationProvider == null ? textHandle.Tooltip : documentationProvider.GetDocumentation(textHandle);
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            if (!(eval is IFeatureControlFrameSymbolTextHandle))
                return null;
            var textHandle = (IFeatureControlFrameSymbolTextHandle)eval;
            return documentationProvider == null ? textHandle.TooltipTitle : documentationProvider.GetDocumentationTitle(textHandle);
        }

        #endregion
    }
}
