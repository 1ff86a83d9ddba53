namespace OblaLio
{
    using OblaLio.Properties;
    using System.Drawing;

    /// <summary>
    /// Represents the Layer dock item.
    /// </summary>
    internal class LayerDockItem : PanelDockItem
    {
        /// <summary>
        /// Backing field, returned as is by LayerEditorPanel.
        /// </summary>
        private LayerEditorPanel layerEditorPanel;

        /// <summary>
        /// Gets the layer editor panel.
        /// </summary>
        public LayerEditorPanel LayerEditorPanel =>
            layerEditorPanel;

        /// <summary>
        /// The dock item named "layerDockItem", holding its panel.
        /// </summary>
        public LayerDockItem()
            : base("layerDockItem")
        {
            layerEditorPanel = new LayerEditorPanel();
            Control = layerEditorPanel;
        }

        /// <summary>Gets the title.</summary>
        protected override string TitleText =>
            Resources.DockingBarLayerTitle;

        /// <summary>
        /// Gets the control padding.
        /// </summary>
        protected override Size ExtraControlPadding =>
            new Size(1, 1);
    }
}
