/*
 * Shows a layer editor panel for the current session in a right-tab flyout; the panel is created,
 * initialized and given its layer list only when the base class asks for contents.
 */
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio
{
    internal class LayerFlyout : Flyout
    {
        #region Methods

        public LayerFlyout()
            : base(Style.RightTab)
        { }

        protected override void PopulateContents()
        {
            panel = new LayerEditorPanel();
            panel.Initialize(OblaLio.UserInterface.Session.Current);
            panel.UpdateLayerList();
            panel.Dock = DockStyle.Fill;
            this.Padding = new Padding(DefaultLeftPadding, 20, 0, 0);
            this.Controls.Add(panel);
        }

        #endregion

        #region Variables

        LayerEditorPanel panel;

        #endregion
    }
}
