namespace OblaLio
{
    /// <summary>
    /// This is the handler for the Pull Mini Toolbar
    /// </summary>
    class SmtPullEndEdgeMiniToolbar : BasePullMiniToolbar
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SmtPullEndEdgeMiniToolbar()
        {
            // The buttons are stacked in a single column.
            ItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

            AddCommonButtonRow();
        }
    }
}
