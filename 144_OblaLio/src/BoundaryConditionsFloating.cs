using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// BoundaryConditonsFloating launches Bc's as a floating window, instead of as a ribbon
    /// </summary>
    class BoundaryConditionsFloating : Floating
    {
        /// <summary>
        /// The window is moved by dragging its body, so the mouse shows the pan (move) cursor over it.
        /// </summary>
        public BoundaryConditionsFloating(MainForm mainForm)
            : base(mainForm, false)
        {
            this.mainForm = mainForm;
            this.moveCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.PanCursor.cur");
        }

        #region Floating

        /// <summary>
        /// Initialize Bc's floating window
        /// </summary>
        /// <param name="autoSize"></param>
        public override void Initialize(bool autoSize = true)
        {
            // Showing once with the main form as owner creates the window and ties it to the main
            // form. Hiding it at once keeps it out of sight until ResizeBcFloating finds nodes to
            // show.
            base.Initialize(autoSize);
            this.Show(this.mainForm);
            this.Hide();
        }

        /// <summary>
        /// Dock floating window inside main window
        /// </summary>
        private void DockFloating()
        {
            /// Stop docking functionality until tree is dragged again
            this.undocked = false;
            // Clearing this lets the next drag out of the docked spot trigger its one resize
            // again.
            this.undockResized = false;
            // Location is set before sizing. ResizeBcFloating ends by placing the window again
            // with the new size.
            this.SetLocation();
            this.ResizeBcFloating(this.panel.Tree);
        }

        /// <summary>
        /// Return floatings color
        /// </summary>
        protected override System.Drawing.Color PanelBackColor
        {
            get
            {
                return MinimalColors.TreeBackgroud;
            }
        }

        /// <summary>
        /// Resize BcFloating window to fit tree data 
        /// </summary>
        /// <param name="tree"></param>
        public void ResizeBcFloating(BoundaryConditionsTree tree)
        {
            // Don't need to resize the window if hidden
            if (CommandLine.Instance.DiscoveryLiveSuppressOverlay)
            {
                // While overlays are suppressed, the window is only ever hidden here. It is never
                // shown or resized.
                if (this.Visible == true)
                {
                    this.Hide();
                }
                return;
            }

            // An empty tree hides a visible window. An empty tree on a window that is already
            // hidden still falls through to the sizing below. A non-empty tree shows the window
            // again before it is sized.
            if (tree.Nodes.Count == 0 && this.Visible == true)
            {
                this.Hide();
                return;
            }
            else if (tree.Nodes.Count > 0 && this.Visible == false)
            {
                this.Show(this.mainForm);
            }

            GraphicsWindow graphicsWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
            if (graphicsWindow == null)
                return;

            // Don't resize while restoring previous node states (see RestorePreviousNodeExpandState in BoundaryConditionsPanel)
            if (this.panel.RestoringNodeExpandState)
                return;

            Point graphicsScreenLocation = graphicsWindow.PointToScreen(Point.Empty);
            // The height limit is two thirds of the graphics window; for example, an 800-pixel
            // window gives 533.
            int maxHeight = graphicsWindow.Height * 2 / 3;
            int maxWidth = ApplicationHelper.Instance.ScaleDpiValue(300);
            this.SuspendLayout();

            int maxRight = 0;
            int maxBottom = 0;
            // Records the furthest right and bottom cell edges of the visited nodes; together they
            // give the content size.
            Action<Node> findMax = node =>
            {
                if (maxRight < node.CellsBounds.Right)
                {
                    maxRight = node.CellsBounds.Right;
                }
                if (maxBottom < node.CellsBounds.Bottom)
                {
                    maxBottom = node.CellsBounds.Bottom;
                }
            };

            // Top nodes are measured whether visible or not. Children are measured only when
            // visible.
            foreach (Node topNode in tree.Nodes)
            {
                // top node
                findMax(topNode);

                // all visible children nodes
                foreach (var node in WalkNodes(topNode))
                {
                    if (!node.IsVisible)
                    {
                        continue;
                    }

                    findMax(node);
                }
            }

            /// Offsets created by the host UI that we need to compensate for
            int rightOffset = ApplicationHelper.Instance.ScaleDpiValue(25);
            int bottomOffset = ApplicationHelper.Instance.ScaleDpiValue(40);
            // lowLimit is how far above the graphics window's bottom edge the docked window must
            // end.
            int lowLimit = ApplicationHelper.Instance.ScaleDpiValue(125);

            // dont need to make the tree wider than the HideGeometry Pane assumed width
            if (maxRight > maxWidth)
                maxRight = maxWidth;

            // The size is the content extent plus the offsets. For example, maxRight 280 and
            // maxBottom 500 with offsets of 25 and 40 give 305 x 540.
            var noResizeSize = new Rectangle(Location, new Size(maxRight + rightOffset, maxBottom + bottomOffset));

            Size resizeToSize;
            // If the tree is undocked, but needs to snap back into place
            // the size is adjusted to reflect the new screen dimensions
            if (!undocked && noResizeSize.Bottom > graphicsScreenLocation.Y + graphicsWindow.Height - lowLimit)
                resizeToSize = new Size(noResizeSize.Width, noResizeSize.Height -
                                                        (noResizeSize.Bottom - (graphicsScreenLocation.Y + graphicsWindow.Height)) - lowLimit);
            else
                resizeToSize = noResizeSize.Size;

            // Don't resize if it's making the window bigger
            if (resizeToSize.Height < maxHeight)
                this.Size = resizeToSize;

            this.ResumeLayout(true);
            // Placed again because LocateInMainForm clamps against the new Width and Height.
            this.SetLocation();
        }

        /// <summary>
        /// Iterate all nodes in a tree (yield return should convert this into a state
        /// machine)
        /// </summary>
        /// <param name="topNode"></param>
        /// <returns></returns>
        private IEnumerable<Node> WalkNodes(Node topNode)
        {
            // Yields visible descendants depth first. It still descends into hidden nodes, so
            // visible children under a hidden parent are included.
            foreach (Node node in topNode.Nodes)
            {
                if (node.IsVisible)
                {
                    yield return node;
                }

                foreach (Node child in WalkNodes(node))
                {
                    yield return child;
                }
            }
        }

        internal void UpdateTree()
        {
            this.panel.UpdateTree();
        }
        #endregion // Floating

        #region Private Fields

        /// <summary>
        /// Data-panel for boundary conditions
        /// Contains tree
        /// </summary>
        private BoundaryConditionsPanel panel;

        /// <summary>
        /// MainForm reference
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Is the BC' window pinned in floating
        /// Hard-coded to true, minimal and advanced UI do not toggle pin/unpin anymore
        /// </summary>
        public override Boolean Pinned { get { return true; } set { } }

        /// <summary>
        /// Cursor class used to switch between move and resize in advanced UI
        /// </summary>
        private ColorCursor moveCursor;

        /// <summary>
        /// Offset to determine where on BC's window user is grabbing it
        /// </summary>
        private System.Drawing.Point mouseOffset;

        /// <summary>
        /// Offset to determine where BC's should snap back into place on
        /// main form location changed
        /// </summary>
        private System.Drawing.Point locationOffsetFromMainForm;

        /// <summary>
        /// Controls whether Bc's should follow main form
        /// Undocked means unpinned in the advanced UI
        /// </summary>
        private bool undocked;

        /// <summary>
        /// Controls whether V-scroll's and H-scroll visibility is toggled now
        /// </summary>
        private bool undockResized;
        #endregion // Private Fields

        #region Public Properties

        /// <summary>
        /// BcPanel property
        /// </summary>
        public BoundaryConditionsPanel Panel { get { return this.panel; } }

        #endregion // Public Properties

        #region Private Methods

        #region Event Handling Methods

        /// <summary>
        /// Fills in contents of the control
        /// </summary>
        protected override void PopulateContents()
        {
            this.BackColor = MinimalColors.TreeBackgroud;

            this.panel = new BoundaryConditionsPanel(OblaLio.UserInterface.Session.Current);
            this.panel.Dock = DockStyle.Fill;
            this.panel.BorderStyle = BorderStyle.None;
            // Scroll bars return when the mouse enters the tree. window_MouseMove hides them again
            // once the mouse leaves the panel.
            this.panel.Tree.MouseEnter += Tree_MouseEnter;

            // Pad a little from top
            this.Padding = new Padding(0, ApplicationHelper.Instance.ScaleDpiValue(10), 0, 0);

            this.Controls.Add(this.panel);
        }

        /// <summary>
        /// Enable scroll bars on mouseenter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tree_MouseEnter(object sender, EventArgs e)
        {
            this.panel.Tree.VScrollBarVisible = true;
            this.panel.Tree.HScrollBarVisible = true;
            // Needed so the tree applies the scroll bar visibility just set.
            this.panel.Tree.RecalcLayout();
        }

        /// <summary>
        /// Set resize cursor when mouse enters Bc's window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Cursor = moveCursor.Cursor;
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Set default cursor when mouse leaves window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.Cursor = this.DefaultCursor;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Return active graphics window location
        /// </summary>
        /// <param name="graphicsWindow"></param>
        /// <returns></returns>
        private System.Drawing.Point GetGraphicsWindowLocation(out GraphicsWindow graphicsWindow)
        {
            // With no active graphics window this returns Point.Empty and a null out value.
            // Callers test the out value, since (0,0) is also a real screen position.
            graphicsWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
            if (graphicsWindow == null)
                return System.Drawing.Point.Empty;
            return graphicsWindow.PointToScreen(System.Drawing.Point.Empty);
        }

        /// <summary>
        /// Mouse down on window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HandleMouseDown(e);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// If new cell is being edited, dont move window and
        /// calculate where user pressed down
        /// </summary>
        /// <param name="e"></param>
        private void HandleMouseDown(MouseEventArgs e)
        {
            // If Bounds change cell is being edited, dont allow moving Bc window
            if (panel.Tree.IsCellEditing)
                return;

            // Only a left press records a grab offset: the cursor minus the window location, both
            // in screen coordinates. For example, cursor (520,430) with the window at (500,400)
            // gives (20,30). While a cell is being edited, the previous offset is kept.
            if (e.Button == MouseButtons.Left)
            {
                this.mouseOffset = new System.Drawing.Point(Cursor.Position.X - this.Location.X,
                                                   Cursor.Position.Y - this.Location.Y);
            }
        }

        /// <summary>
        /// On mouse move window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            HandleMouseMove(e);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Determines if window should snap back into
        /// main forms location
        /// </summary>
        private bool CanDock
        {
            get
            {
                GraphicsWindow graphicsWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
                System.Drawing.Point graphicsScreenLocation = GetGraphicsWindowLocation(out graphicsWindow);
                if (graphicsWindow == null)
                    return false;

                // Docking zone: the left edge is at most 5 scaled pixels right of the graphics
                // window's left, and the top is 350 to 450 scaled pixels below its top. It applies
                // only while undocked. With the graphics window at (0,100) and unit scaling, X
                // must be at most 5 and Y between 450 and 550.
                return this.Location.X <= graphicsScreenLocation.X + ApplicationHelper.Instance.ScaleDpiValue(5)
                    && this.Location.Y >= graphicsScreenLocation.Y + ApplicationHelper.Instance.ScaleDpiValue(350)
                    && this.Location.Y <= graphicsScreenLocation.Y + ApplicationHelper.Instance.ScaleDpiValue(450)
                    && this.undocked;
            }
        }

        /// <summary>
        /// On mouse up set bool's to default 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            /// Snap back into place if user let go near main form
            if (this.CanDock)
            {
                this.DockFloating();
                /// UGLY UGLY HACK: the UI may change Bc panel's size, removing bottom scroll bar, when user
                /// lets go of mouse button after "docking" in place, this makes it so the scroll bar remains
                this.Capture = false;
                // Returning here skips base.OnMouseUp for a release that docks the window.
                return;
            }
            base.OnMouseUp(e);
        }

       
        /// <summary>
        /// If mouse button is down, move the window, calculate's where Bc
        /// window should snap to when user lets go of LMB
        /// </summary>
        /// <param name="e"></param>
        private void HandleMouseMove(MouseEventArgs e)
        {
            // Moves only while the left button is held, using the offset from the last left press.
            if (e.Button == MouseButtons.Left)
            {
                System.Drawing.Point calculatedLocation = new System.Drawing.Point(Cursor.Position.X - this.mouseOffset.X,
                                                           Cursor.Position.Y - this.mouseOffset.Y);

                GraphicsWindow graphicsWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
                System.Drawing.Point graphicsScreenLocation = GetGraphicsWindowLocation(out graphicsWindow);

                if (graphicsWindow == null)
                    return;

                /// User is undocking/moving window
                if (calculatedLocation.X > graphicsScreenLocation.X + ApplicationHelper.Instance.ScaleDpiValue(5)
                    && !this.undockResized)
                {
                    // Runs before undocked is set below, so on the first drag the docked height
                    // cut still applies. undockResized stops further resizes until DockFloating
                    // clears it.
                    this.ResizeBcFloating(this.panel.Tree);
                    this.undockResized = true;
                }

                // Any left drag marks the window undocked, even inside the docking zone. Only a
                // release inside the zone docks it again.
                this.undocked = true;
                // The offset is taken from the clamped location, so SetLocation reproduces exactly
                // where the window ended up.
                LocateInMainForm(calculatedLocation);
                UpdateLocationOffset();
            }
        }

        /// <summary>
        /// Calculate the difference in location between main form and Bc's window
        /// </summary>
        private void UpdateLocationOffset()
        {
            GraphicsWindow graphicsWindow;
            System.Drawing.Point graphicsScreenLocation = GetGraphicsWindowLocation(out graphicsWindow);
            if (graphicsWindow == null)
                return;

            // Example: window at (300,500) and graphics window at (100,80) give an offset of
            // (200,420).
            this.locationOffsetFromMainForm = new System.Drawing.Point(this.Location.X - graphicsScreenLocation.X,
                                                      this.Location.Y - graphicsScreenLocation.Y);
        }

        /// <summary>
        /// Nudge Bc's window so it lands within active graphics windows gray bounds
        /// </summary>
        /// <param name="location"></param>
        private void LocateInMainForm(System.Drawing.Point location)
        {
            GraphicsWindow graphicsWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
            if (graphicsWindow == null)
                return;

            // The allowed area is the client area in screen coordinates, inset by 5 scaled pixels
            // on each side.
            Rectangle currentWindowRec = graphicsWindow.RectangleToScreen(graphicsWindow.ClientRectangle);

            int newX = location.X;
            int newY = location.Y;

            int minX = currentWindowRec.Left + ApplicationHelper.Instance.ScaleDpiValue(5);
            if (newX <= minX)
            {
                newX = minX;
            }
            int maxX = currentWindowRec.Right - ApplicationHelper.Instance.ScaleDpiValue(5);
            // The right and bottom clamps run after the left and top ones, so a window larger than
            // the area is aligned to the right or bottom. Example: area from 0 to 400 with width
            // 500 gives maxX 395 and newX -105.
            if ((newX + this.Width) >= maxX)
            {
                newX = maxX - this.Width;
            }
            int minY = currentWindowRec.Top + ApplicationHelper.Instance.ScaleDpiValue(5);
            if (newY <= minY)
            {
                newY = minY;
            }
            int maxY = currentWindowRec.Bottom - ApplicationHelper.Instance.ScaleDpiValue(5);
            if ((newY + this.Height) >= maxY)
            {
                newY = maxY - this.Height;
            }
            this.Location = new System.Drawing.Point(newX, newY);
        }

        /// <summary>
        /// On load init's locations
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Location is set first so the stored offset starts from the placed position.
            this.SetLocation();
            this.UpdateLocationOffset();
            base.OnLoad(e);
        }

        /// <summary>
        /// Remove "DevAdvTree" enumerable events
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.moveCursor != null)
                {
                    this.moveCursor.Dispose();
                }
                if(this.panel != null)
                {
                    // Unhooking the tree's handler drops its reference to this form when it is
                    // disposed.
                    this.panel.Tree.MouseEnter -= Tree_MouseEnter;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resize Bc's panel to not exceed boundary boxes on main form resized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void mainForm_Resize(object sender, EventArgs e)
        {
            this.SetLocation();
            // Position first, then size; ResizeBcFloating places the window again after sizing.
            this.ResizeBcFloating(this.panel.Tree);
        }

        /// <summary>
        /// Ensure Bc's panel is always within its minimum bounds in the main form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void afterRibbonPanelPopup(object sender, EventArgs e)
        {
            GraphicsWindow graphicsWindow;
            System.Drawing.Point graphicsScreenLocation = GetGraphicsWindowLocation(out graphicsWindow);
            if (graphicsWindow == null)
                return;

            Rectangle currentRectangle = this.RectangleToScreen(this.ClientRectangle);
            int minDiff = ApplicationHelper.Instance.ScaleDpiValue(95);

            // This only ever moves the window down. Example: graphics top 100 and minDiff 95 give
            // a minimum of 195, so a top of 150 moves down 45.
            if (currentRectangle.Top < graphicsScreenLocation.Y + minDiff)
                this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y + ((graphicsScreenLocation.Y + minDiff) - currentRectangle.Top));
        }

        /// <summary>
        /// Set location if ribbons collapsiblity changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonExpandedChanged(object sender, EventArgs e)
        {
            this.SetLocation();
        }

        /// <summary>
        /// Set bc's window location
        /// </summary>
        protected override void SetLocation()
        {
            GraphicsWindow graphicsWindow;
            System.Drawing.Point graphicsScreenLocation = GetGraphicsWindowLocation(out graphicsWindow);

            if (graphicsWindow == null)
                return;

            // Undocked, the window keeps the offset from the last drag and follows the graphics
            // window. Docked, it uses a fixed edge position.
            if (undocked)
            {
                System.Drawing.Point calculatedLocation = new System.Drawing.Point(graphicsScreenLocation.X + this.locationOffsetFromMainForm.X,
                                                       graphicsScreenLocation.Y + this.locationOffsetFromMainForm.Y);
                LocateInMainForm(calculatedLocation);
            }
            else
            {
                this.SuspendLayout();
                //Where the panel sits near edges if not undocked
                System.Drawing.Point edgeLocation;
                // Top offset of 375 scaled pixels when the tool guide sits below the menu or in
                // minimal SR, 140 otherwise.
                if (UserSettings.Default.ToolGuidePosition == ToolGuidePosition.BelowMenu || MinimalHelper.Instance.IsMinimalSr)
                {
                    /// Placing Bc active window further down if tool guide requires it
                    edgeLocation = new System.Drawing.Point(ApplicationHelper.Instance.ScaleDpiValue(3), ApplicationHelper.Instance.ScaleDpiValue(375));
                }
                else
                {
                    edgeLocation = new System.Drawing.Point(ApplicationHelper.Instance.ScaleDpiValue(3), ApplicationHelper.Instance.ScaleDpiValue(140));
                }

                System.Drawing.Point calculatedLocation = new System.Drawing.Point(graphicsScreenLocation.X + edgeLocation.X, graphicsScreenLocation.Y + edgeLocation.Y);

                LocateInMainForm(calculatedLocation);
                this.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Mouse over occurs when mouse is over the floating window. This is used to prevent subsequent floatings from showing
        /// whenever Bc's panel is visible
        /// </summary>
        /// <returns></returns>
        protected override Rectangle GetMouseOverArea()
        {
            return this.Bounds;
        }

        /// <summary>
        /// In order to prevent users from accidentally scrolling Bc tree, disable scroll bars
        /// Scrollbars only appear when user hovers tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void window_MouseMove(object sender, MouseEventArgs e)
        {
            // Hides the scroll bars only while the mouse is outside the panel. The layout is
            // recalculated only when something actually changed, not on every mouse move.
            if (this.panel != null &&  this.panel.Visible && !IsMouseInPanel)
            {
                bool change = false;
                if (this.panel.Tree.VScrollBarVisible)
                {
                    this.panel.Tree.VScrollBarVisible = false;
                    change = true;
                }
                if (this.panel.Tree.HScrollBarVisible)
                {
                    this.panel.Tree.HScrollBarVisible = false;
                    change = true;
                }
                if (change)
                {
                    this.panel.Tree.RecalcLayout();
                }
            }
        }
        #endregion // Event Handling Methods

        #endregion // Private Methods
    }
}
