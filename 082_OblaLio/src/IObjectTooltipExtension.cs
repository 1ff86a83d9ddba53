namespace OblaLio
{
    /// <summary>
    /// Supplies tooltip content for an evaluation under the cursor.
    /// </summary>
    public interface IObjectTooltipExtension
    {
        /// <summary>
        /// This expects to return html.  Use UserInterfaceTooltip.HtmlHelper to help generate it.
        /// </summary>
        string GetTooltip(IEvaluation eval, IDocumentationProvider documentationProvider);

        /// <summary>
        /// Returns the title shown with the tooltip body.
        /// </summary>
        string GetTooltipTitle(IEvaluation eval, IDocumentationProvider documentationProvider);
    }
}
