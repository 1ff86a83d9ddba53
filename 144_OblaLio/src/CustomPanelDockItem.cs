/*
 * Dock item that holds either a companion panel or a dock location, takes its title from the UI
 * command registered for it, and keeps its docking bar in step with its own visibility. Showing
 * the item also shows its bar and re-lays out every bar of the main docking manager. Hiding it
 * hides the bar only when the item is the bar's only entry. Delete removes the item from its bar
 * and disposes the hosted control and then the item, after which IsDeleted reports true.
 */
using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio
{
    internal class CustomPanelDockItem : PanelDockItem, ICustomPanel, ICustomDockItem
    {
        /// <summary>
        /// Exactly one of these two fields is set, depending on which constructor ran; the other
        /// stays null.
        /// </summary>
        private readonly Panel? companionPanel;
        private readonly DockLocation? dockLocation;

        public CustomPanelDockItem(string internalName, Panel companionPanel)
            : base(internalName)
        {
            this.companionPanel = companionPanel;
        }

        public CustomPanelDockItem(string internalName, DockLocation dockLocation)
            : base(internalName)
        {
            this.dockLocation = dockLocation;
        }

        public Panel? CompanionPanel
        {
            get { return companionPanel; }
        }

        public DockLocation? DockLocation
        {
            get { return dockLocation; }
        }

        protected override string TitleText
        {
            get
            {
                // If no UI command is registered for this item, the title is empty rather than
                // null.
                UICommand command = UICommandManager.Instance.GetUICommand(this);
                if (command != null)
                    return command.Text;

                return string.Empty;
            }
        }

        protected override Size ExtraControlPadding
        {
            get { return new Size(1, 1); }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;

                // The bar is looked up through the main form's docking manager each time, not
                // stored on the item.
                DevComponents.DotNetBar.Bar bar = MainForm.MainFormManager.DockingManager.GetBar(this);
                if (value)
                {
                    bar.Visible = true;

                    // After showing, every bar and its dock site is recalculated and repainted,
                    // not just this one, so their sizes account for the newly shown bar.
                    foreach (DevComponents.DotNetBar.Bar otherBar in MainForm.MainFormManager.DockingManager.Bars)
                    {
                        var dockSite = otherBar.Parent as DevComponents.DotNetBar.DockSite;
                        if (dockSite != null)
                            dockSite.RecalcLayout();

                        otherBar.RecalcSize();
                        otherBar.Update();
                        otherBar.Refresh();
                    }
                }
                else if (bar.Items.Count == 1)
                {
                    bar.Visible = false;
                }
            }
        }

        public void Activate()
        {
            MainForm.MainFormManager.DockingManager.ActivateDockingContainerTab(this);
        }

        public void Delete()
        {
            // IsDeleted follows disposal, so a second Delete returns here instead of touching a
            // disposed item.
            if (IsDeleted)
                return;

            // The item is taken off its bar before the hosted control and the item itself are
            // disposed.
            MainForm.MainFormManager.DockingManager.GetBar(this).Items.Remove(this);
            base.Control.Dispose();
            base.Dispose();
        }

        public bool IsDeleted
        {
            get { return base.IsDisposed; }
        }
    }
}
