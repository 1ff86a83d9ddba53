/*
 * Builds the tooltip text and title for annotation notes. Datum symbol and geometric tolerance
 * notes get fixed resource strings, and both share one title. Any other note falls back to the
 * documentation provider. Evaluations that are not notes, or a plain note with no provider, yield
 * null.
 */
namespace OblaLio
{
    [Extension(typeof(OblaLio.Annotations.INote))]
    internal class NoteObjectTooltipExtension : IObjectTooltipExtension
    {
        #region IObjectTooltipExtension Members

        string IObjectTooltipExtension.GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            string tooltip = null;
            if (eval is OblaLio.Annotations.INote)
            {
                var note = (OblaLio.Annotations.INote)eval;
                // IsDatumSymbol is tested first, so a note flagged as both datum symbol and
                // geometric tolerance gets the datum symbol text.
                if (note.IsDatumSymbol)
                {
                    tooltip = Properties.Resources.NonSemanticDatumFeatureSymbolToolTip;
                }
                else if (note.IsGeometricTolerance)
                {
                    tooltip = Properties.Resources.NonSemanticFeatureControlFrameSymbolToolTip;
                }
                else
                {
                    // Without a provider a plain note has no tooltip: null is returned, not any
                    // text taken from the note itself.
                    tooltip = documentationProvider == null ? null : documentationProvider.GetDocumentation(note);
                }
            }
            return tooltip;
        }

        string IObjectTooltipExtension.GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider)
        {
            string tooltipTitle = null;
            if (eval is OblaLio.Annotations.INote)
            {
                var note = (OblaLio.Annotations.INote)eval;
                if (note.IsDatumSymbol || note.IsGeometricTolerance)
                {
                    tooltipTitle = Properties.Resources.NonSemanticToolTipTitle;
                }
                else
                {
                    tooltipTitle = documentationProvider == null ? null : documentationProvider.GetDocumentationTitle(note);
                }
            }
            return tooltipTitle;
        }

        #endregion
    }
}
