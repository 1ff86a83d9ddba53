/*
 * Base user control for tool options panels that hold a DotNetBar ExplorerBar and keep its colour
 * scheme in step with the ribbon presentation. The constructor resolves the ribbon presentation
 * service from the root container. A derived panel then passes its own bar to
 * InitializeExplorerBar, which stores it, subscribes to presentation changes outside design mode,
 * applies fixed style settings, expands and renames its groups, and applies the ribbon colour
 * scheme. Each later PresentationChanged applies the scheme again while a bar is held, and Dispose
 * removes the subscription and releases the bar.
 */
using System;
using System.Windows.Forms;
using OblaLio.Components;
using DevComponents.DotNetBar;
using Unity;
using OblaLio.IoC;
using OblaLio.Ribbon;

namespace OblaLio.UserInterface
{
    public class BaseToolOptionsPanel : UserControl
    {

        #region Protected member

        /// <summary>
        /// Returns the bar passed to InitializeExplorerBar; it is null before that call and after
        /// Dispose.
        /// </summary>
        protected ExplorerBar ExplorerBar
        {
            get { return this.explorerBar; }
        }

        #endregion // Protected member

        #region Initialized method

        /// <summary>
        /// Initializes a new instance of the BaseToolOptionsPanel class.
        /// </summary>
        public BaseToolOptionsPanel()
        {
            InitializeComponent();
            _ribbonPresentation = ContainerRepository.RootContainer.Resolve<IRibbonPresentation>();
        }

        #endregion // Initialized method

        #region Protected method

        /// <summary>
        /// Only groups already in the bar at this point are expanded and renamed. A second call
        /// would subscribe the handler a second time.
        /// </summary>
        protected void InitializeExplorerBar(ExplorerBar explorerBar)
        {
            // The bar is stored before subscribing, so the handler always finds a bar to recolour.
            this.explorerBar = explorerBar;
            // The subscription is skipped in design mode, and Dispose checks the same condition
            // before unsubscribing.
            if (!DesignMode)
                _ribbonPresentation.PresentationChanged += OnRibbonPresentationChanged;

            explorerBar.Cursor = System.Windows.Forms.Cursors.Default;
            explorerBar.Dock = System.Windows.Forms.DockStyle.Fill;
            explorerBar.GroupImages = null;
            explorerBar.Images = null;
            explorerBar.Location = new System.Drawing.Point(0, 0);
            explorerBar.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.StickyNoteColors;
            explorerBar.TabIndex = 2;
            explorerBar.ThemeAware = false;
            explorerBar.AllowUserCustomize = false;
            explorerBar.GroupSpacing = 6;
            // Groups is enumerated as BaseItem, so any item that is not an ExplorerBarGroupItem is
            // passed over.
            foreach (BaseItem item in explorerBar.Groups)
            {
                var group = item as ExplorerBarGroupItem;
                if (group != null)
                    InitializeGroup(group);
            }
            // The ribbon scheme is applied after the stock style set above, so it is the last
            // colour setting made.
            RibbonManager.Instance.ChangeExplorerBarColorScheme(this.explorerBar);
        }

        #endregion // Protected method

        #region Private method

        /// <summary>
        /// Each call assigns a fresh GUID as the name, so every group gets a distinct name even if
        /// the designer names repeat. In minimal mode the expand button is hidden, so the group
        /// stays expanded.
        /// </summary>
        protected static void InitializeGroup(ExplorerBarGroupItem group)
        {
            group.Expanded = true;
            group.Name = Guid.NewGuid().ToString();
            if (MinimalHelper.Instance.IsMinimalSr)
                group.ExpandButtonVisible = false;
        }

        private void OnRibbonPresentationChanged(object sender, EventArgs e)
        {
            // This guard covers a PresentationChanged event that arrives before
            // InitializeExplorerBar has stored a bar.
            if (explorerBar != null)
                RibbonManager.Instance.ChangeExplorerBarColorScheme(this.explorerBar);
        }

        #endregion // Private method

        #region Dispose method

        /// <summary>
        /// Disposes the base tool options panel.
        /// </summary>
        /// <param name="disposing">If true this method was called by a user's code. If false this
        /// method was called by the runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!DesignMode)
                    _ribbonPresentation.PresentationChanged -= OnRibbonPresentationChanged;
                if (explorerBar != null)
                {
                    // The bar is hidden and the reference is dropped, but this method does not
                    // dispose it.
                    explorerBar.Visible = false;
                    explorerBar = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose method

        #region Initialized Component
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseToolOptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.Name = "BaseToolOptionsPanel";
            this.ResumeLayout(false);
        }
        #endregion // Initialized Component

        #region Private member

        /// <summary>
        /// This field is set by InitializeExplorerBar and cleared by Dispose.
        /// </summary>
        ExplorerBar explorerBar;
        private IRibbonPresentation _ribbonPresentation;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;


        #endregion // Private member
    }
}
