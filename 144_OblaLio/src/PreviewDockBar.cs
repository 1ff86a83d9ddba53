/*
 * Builds the thumbnail tabs of a DotNetBar bar. CreateThumbnailPanels makes a preview list and a
 * 3D markup list, wraps each in a dock container named by the public constants, then recalculates
 * the layout once both are added. Only the markup control is kept in a field, so UpdateThumbnails
 * refreshes that list alone and does nothing before CreateThumbnailPanels has run.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class PreviewDockBar : Bar
    {
        public static readonly string PreviewContainerName = "PreviewDockContainer";
        public static readonly string MarkupContainerName = "3D MarkupDockContainer";

        private RedlineControl redlineControl;

        public void CreateThumbnailPanels()
        {
            var previewControl = new PreviewControl();
            AddThumbnailControl(previewControl, PreviewContainerName, Properties.Resources.ThumbnailTabTitlePreview);
            redlineControl = new RedlineControl();
            AddThumbnailControl(redlineControl, MarkupContainerName, OblaLio.Properties.Resources.ThumbnailTabTile3DMarkup);
            RecalcLayout();
        }

		public DockContainerItem AddThumbnailControl(ThumbnailListControl control, string containerName, string label)
        {
            control.AutoSize = true;
            control.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The 1 by 1 size is only a starting size, since fill docking and GrowAndShrink
            // auto-size decide the shown extent.
            control.Size = new Size(1, 1);
            control.Dock = DockStyle.Fill;

			DockContainerItem container = DockingManager.CreateDockContainer(containerName, label, this);
			container.Control = control;
			return container;
        }

        public void UpdateThumbnails()
        {
            if (redlineControl != null)
                redlineControl.UpdateThumbnails();
        }
    }
}
