/*
 * Shows a panel of command buttons over a graphics scene whenever the active tool is an
 * IToolGuide, and lets Tab step between those commands. Whenever the tool changes, the host
 * becomes visible, the section mode changes or the tool raises Reset, the dialog drops its
 * controls and calls the tool's InitializeToolGuideDialog, which fills it back through AddButton
 * and AddButtonGroup. LayOut then stacks the ToolGuideButtonGroup controls, enlarges the button
 * under the mouse and mirrors or transposes everything to match the ToolGuidePosition setting. The
 * checked command's button is tracked as bigButton and drawn larger. Every handler attached in the
 * constructor or in AddButtonGroup is detached again in Dispose or RemoveHandlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface.DxUI
{
    internal class ToolGuideDialog : ToolWatchDialog, IToolGuideDialog
    {
        #region constructors
        /// <summary>
        /// Subscribes to the settings, to the host's visibility and key events and to section-mode
        /// changes; Dispose must undo each of these, because the host and the settings object can
        /// outlive this dialog.
        /// </summary>
        public ToolGuideDialog(GraphicsScene parent, string name, CommandLine commandLine)
            : base(parent)
        {
            _commandLine = commandLine;
            Name = name;

            UserSettings.Default.PropertyChanged += UserSettings_PropertyChanged;
            Parent.Host.VisibleChanged += parent_VisibleChanged;
            watchSection = new WatchSectionMode(SectionModeChanged);
            Parent.Host.KeyDown += parent_KeyDown;
        }
        #endregion constructors
        #region Dispose
        /// <summary>
        /// Detaches everything the constructor and AddButtonGroup attached; base.Dispose sits in
        /// finally so the base cleanup still runs if an unsubscription throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    RemoveHandlers();
                    if (activeToolGuide != null)
                    {
                        activeToolGuide.Reset -= toolGuide_Reset;
                        activeToolGuide = null;
                    }
                    watchSection.Dispose();
                    UserSettings.Default.PropertyChanged -= UserSettings_PropertyChanged;
                    Parent.Host.VisibleChanged -= parent_VisibleChanged;
                    Parent.Host.KeyDown -= parent_KeyDown;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Unhooks CheckedChanged from every current button so that buttons about to be removed no
        /// longer call back into LayOut.
        /// </summary>
        private void RemoveHandlers()
        {
            foreach (ToolGuideButtonGroup group in ButtonGroups)
                foreach (ToolGuideButton button in group.Buttons)
                    button.CheckedChanged -= button_CheckedChanged;
        }

        /// <summary>
        /// Handlers are removed before the base clears the controls, while ButtonGroups can still
        /// find the buttons.
        /// </summary>
        public override void RemoveAllControls()
        {
            RemoveHandlers();
            base.RemoveAllControls();
        }
        #endregion Dispose
        #region properties
        private readonly CommandLine _commandLine;
        private ToolGuideButton bigButton;
        private IToolGuide activeToolGuide;
        /// <summary>
        /// Cached from the setting at construction and kept current by
        /// UserSettings_PropertyChanged.
        /// </summary>
        private bool toolGuideEnabled = UserSettings.Default.ToolGuidePosition != ToolGuidePosition.Disabled;
        /// <summary>
        /// Computed on each access by filtering Controls down to the button groups, so it always
        /// reflects whatever controls the dialog currently holds.
        /// </summary>
        private IList<ToolGuideButtonGroup> ButtonGroups
        {
            get { return Controls.Filter<Control, ToolGuideButtonGroup>(); }
        }
        /// <summary>
        /// Visible only outside overlay mode, and then only when this scene is the active window's
        /// active view, the guide is enabled in settings and ToolActive holds; with no active
        /// window the ownership test stays false.
        /// </summary>
        public override bool Visible
        {
            get
            {
                if (_commandLine.ModeOverlay)
                    return false;
                bool ownerSelected = false;
                //Undo/Redo comes here even when no documents exist.
                if (InteractionWindow.ActiveWindow != null)
                    ownerSelected = Parent == InteractionWindow.ActiveWindow.ActiveView;
                return base.Visible && ownerSelected && toolGuideEnabled && ToolActive;
            }
            set { base.Visible = value; }
        }

        /// <summary>
        /// Amounts to activeToolGuide != null or an IToolGuide being the active tool. A locked
        /// guide makes ActiveToolChanged return early and stay stored, so the panel keeps counting
        /// as active after a non-guide tool takes over.
        /// </summary>
        protected override bool ToolActive
        {
            get
            {
                if (InteractionWindow.ActiveWindow == null) return false;

                if (!(InteractionWindow.ActiveWindow.ActiveTool is IToolGuide) && activeToolGuide != null)
                    return true;

                return InteractionWindow.ActiveWindow.ActiveTool is IToolGuide;
            }
        }

        #endregion
        #region events
        /// <summary>
        /// Only the ToolGuidePosition setting matters; Refresh redoes layout and repaints only
        /// while the dialog is visible, so switching to Disabled simply stops it from showing.
        /// </summary>
        void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("ToolGuidePosition" != e.PropertyName) return;
            toolGuideEnabled = UserSettings.Default.ToolGuidePosition != ToolGuidePosition.Disabled;
            Refresh();
        }


        /// <summary>
        /// Buttons are always cleared, but they are rebuilt only when the host becomes visible
        /// again; while hidden the dialog stays empty.
        /// </summary>
        private void parent_VisibleChanged(object sender, EventArgs e)
        {
            RemoveAllControls();
            if (Parent.Visible)
                Initialize(activeToolGuide);
        }

        /// <summary>
        /// Tab moves the check to the next enabled command. It is ignored when another handler
        /// already took the key, the host or panel is hidden, the guide is disabled or a journal is
        /// running.
        /// </summary>
        protected virtual void parent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled) return;
            if (!Parent.Visible) return;
            if (!toolGuideEnabled) return;
            if (!Visible) return;
            if (ApplicationHelper.IsJournalRunning)
                return;

            // Tab is taken only when the active window's root UI object is null or holds no UI
            // objects.
            if (e.KeyCode == Keys.Tab && AllowTabToNextToolguide(InteractionWindow.ActiveWindow.RootUIObject))
            {
                List<ToolGuideButton> includedButtons = new List<ToolGuideButton>();
                ToolGuideButton checkedButton = null;
                // Buttons are collected in group order; if several are checked, the last one wins.
                foreach (ToolGuideButtonGroup group in ButtonGroups)
                    foreach (ToolGuideButton button in group.Buttons)
                    {
                        if (button.Command.Checked)
                            checkedButton = button;
                        if (button.Command.Enabled)
                            includedButtons.Add(button);
                    }

                // Needs a checked button and at least two enabled ones. With enabled A, B, C and C
                // checked, C's index 2 equals Count - 1, so A runs. If the checked button is
                // disabled, IndexOf gives -1, which differs from Count - 1, so the first enabled
                // command runs.
                if (checkedButton != null && includedButtons.Count > 1)
                {
                    string commandName = includedButtons.IndexOf(checkedButton) != includedButtons.Count - 1 ?
                        includedButtons[includedButtons.IndexOf(checkedButton) + 1].Command.CommandName :
                        includedButtons[0].Command.CommandName;

                    UICommandManager.Instance.ExecuteUICommand(commandName);
                    InteractionWindow.ActiveWindow.SetHandleCursor();
                    // Marking the key handled keeps later KeyDown handlers, which check e.Handled
                    // the way this method does, from acting on the same Tab.
                    e.Handled = true;
                }
            }
        }

        private bool AllowTabToNextToolguide(RootUIObject rootUiObj)
        {
            return rootUiObj == null || rootUiObj.UIObjects.Count == 0;
        }

        /// <summary>
        /// Public entry for the same clear-and-repopulate that the events perform.
        /// </summary>
        public void Rebuild()
        {
            RemoveAllControls();
            Initialize(activeToolGuide);
        }

        protected override void ActiveToolChanged(object sender, ToolChangedEventArgs e)
        {

            // While the current guide is Locked, tool changes are ignored altogether: the panel,
            // its Reset subscription and activeToolGuide all stay as they are.
            if (activeToolGuide != null)
            {
                if (activeToolGuide.Locked)
                    return;
                activeToolGuide.Reset -= toolGuide_Reset;
            }
            // Any tool that is not an IToolGuide leaves activeToolGuide null.
            IToolGuide toolGuide = e.NewValue as IToolGuide;
            activeToolGuide = toolGuide;

            // With no active window or a hidden host, only the Reset subscription is made; the
            // buttons get built later by parent_VisibleChanged.
            if (InteractionWindow.ActiveWindow == null || !Parent.Visible)
            {
                if (toolGuide != null)
                    toolGuide.Reset += toolGuide_Reset;
                return;
            }

            // The base ActiveToolChanged is not called here, so the rebuild and UpdateScenes take
            // the place of its Refresh.
            RemoveAllControls();
            if (toolGuide == null)
            {
                Visible = false;
            }
            else
            {
                toolGuide.Reset += toolGuide_Reset;
                Initialize(toolGuide);
                Visible = true;
            }
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        /// <summary>
        /// Rebuilds from the guide that raised Reset; a sender that is not an IToolGuide leaves the
        /// panel empty, since Initialize returns on null.
        /// </summary>
        private void toolGuide_Reset(object sender, EventArgs e)
        {
            RemoveAllControls();
            Initialize(sender as IToolGuide);
        }

        /// <summary>
        /// The guide adds its buttons by calling back into this dialog's IToolGuideDialog methods,
        /// and only then can LayOut size and place them.
        /// </summary>
        private void Initialize(IToolGuide toolGuide)
        {
            if (toolGuide == null) return;
            toolGuide.InitializeToolGuideDialog(this);
            LayOut();
        }

        #endregion
        #region mouse events
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
        }

        public bool IsInButton { get; private set; }

        /// <summary>
        /// The incoming point is shifted by dialogX and dialogY into dialog-local coordinates. It
        /// counts as inside only when it lies within the dialog and over an enabled button's
        /// bounding box.
        /// </summary>
        public bool ContainsPoint(Point pt)
        {
            pt = new Point(pt.X - dialogX, pt.Y - dialogY);

            if (ContainsInternal(pt))
            {
                foreach (ToolGuideButtonGroup group in ButtonGroups)
                {
                    foreach (ToolGuideButton button in group.Buttons)
                    {
                        if (button.Enabled && button.BoundingBox.Contains(pt))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Half-open bounds: X from 0 to Width - 1 and Y from 0 to Height - 1.
        /// </summary>
        private bool ContainsInternal(Point point)
        {
            return point.X >= 0 && point.X < Size.Width && point.Y >= 0 && point.Y < Size.Height;
        }



        protected override void OnMouseMove(Point point)
        {
            base.OnMouseMove(point);

            // Moves where both the current and the previous point lie outside are skipped, so
            // exactly one move after leaving still runs and clears the enlarged pre-highlight
            // button.
            if (!ContainsInternal(point) && !ContainsInternal(lastMousePoint))
                return;

            lastMousePoint = point;
            bool isInButton = false;
            foreach (ToolGuideButtonGroup group in ButtonGroups)
            {
                foreach (ToolGuideButton button in group.Buttons)
                {
                    // Unlike ContainsPoint, disabled buttons also count here.
                    if (button.BoundingBox.Contains(point))
                    {
                        isInButton = true;
                    }
                }
            }
            IsInButton = isInButton;

            // Relaying out on every tracked move lets the enlarged pre-highlight button follow the
            // cursor.
            LayOut();
        }

        #endregion
        #region selection features
        private Point lastMousePoint;

        #endregion
        #region Events
        /// <summary>
        /// A button that becomes checked becomes bigButton; unchecking keeps the current bigButton
        /// until another button is checked.
        /// </summary>
        void button_CheckedChanged(object sender, EventArgs e)
        {
            var button = sender as ToolGuideButton;
            if (button.Checked)
                bigButton = button;
            LayOut();
        }

        /// <summary>
        /// Reached from the parent's SizeChanged subscription in the base class and from Refresh.
        /// </summary>
        protected override void ViewLocationOrSizeChanged(object sender, EventArgs e)
        {
            LayOut();
        }

        #endregion
        #region Layout

        /// <summary>
        /// Pixel sizes for one layout: big and small button edges, the gap between buttons, the
        /// outer margins, the gap between groups and the edge of a pre-highlighted button.
        /// </summary>
        public struct Layout
        {
            public int BigButtonSize, SmallButtonSize, ButtonSpacing;
            public int LeftMargin, TopMargin, GroupSpacing;
            public int PreHighLightSize;
            public Layout(int bigButtonSize, int smallButtonSize, int buttonSpacing,
                int leftMargin, int topMargin, int groupSpacing, int preHighLightSize)
            {
                BigButtonSize = bigButtonSize;
                SmallButtonSize = smallButtonSize;
                ButtonSpacing = buttonSpacing;
                LeftMargin = leftMargin;
                TopMargin = topMargin;
                GroupSpacing = groupSpacing;
                PreHighLightSize = preHighLightSize;
            }

            /// <summary>
            /// LayOut picks the Small variants when the view is under 400 pixels high and the Big
            /// ones otherwise; in the Minimal variants the big and small edges are equal.
            /// </summary>
            public static Layout
                BigLayout = new Layout(48, 32, 8, 12, 15, 15, 40),
                SmallLayout = new Layout(32, 21, 5, 8, 10, 10, 26),

                BigLayoutMinimal = new Layout(64, 64, 8, 12, 15, 15, 64),
                SmallLayoutMinimal = new Layout(32, 32, 5, 8, 10, 10, 32);
        }

        /// <summary>
        /// Stacks the groups from the top-left corner, sizes the dialog, enlarges the button under
        /// the mouse, places the dialog for the ToolGuidePosition setting and finally mirrors or
        /// transposes the button locations to match. The order matters: the transforms at the end
        /// work on the sizes and locations computed before them.
        /// </summary>
        private void LayOut()
        {
            Rectangle viewRect = Parent.ClientRectangle;
            Layout layout;
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                layout = viewRect.Height < 400 ?
                    Layout.SmallLayoutMinimal :
                    Layout.BigLayoutMinimal;
            }
            else
            {
                layout = viewRect.Height < 400 ?
                    Layout.SmallLayout :
                    Layout.BigLayout;
            }


            int maxWidth = 0;
            int y = layout.TopMargin;
            Location = new Point(0, 0);
            foreach (ToolGuideButtonGroup group in ButtonGroups)
            {
                // Group location must be set before the group lays out, because the group adds it
                // to every button location.
                group.Location = new Point(layout.LeftMargin, y);
                if (MinimalHelper.Instance.IsMinimalSr) group.LayOutMinimal(layout, bigButton);
                else group.LayOut(layout, bigButton);
                maxWidth = Math.Max(group.Size.Width, maxWidth);
                if (MinimalHelper.Instance.IsMinimalSr)
                    y += group.Size.Height + 10;
                else
                {
                    // Advance by the nominal group height. With BigLayout and ButtonsHigh 2 this
                    // gives (2 - 1) * (32 + 8) + 48 = 88, plus 15 of group spacing, for 103.
                    y += (group.ButtonsHigh - 1) * (layout.SmallButtonSize + layout.ButtonSpacing) + layout.BigButtonSize;
                    y += layout.GroupSpacing;
                }
            }

            // The height ends up equal to y, so the final GroupSpacing (or the 10 in minimal mode)
            // stays as a bottom margin; the width gets LeftMargin on both sides.
            int height = y - layout.TopMargin;
            Size = new Size(maxWidth + 2 * layout.LeftMargin, height + layout.TopMargin);

            // Button locations are still in the plain horizontal layout here and are only mirrored
            // or transposed further down, so the mouse point is mirrored (TopRight) or has its
            // axes swapped (RightMiddle, LeftMiddle) before being compared with them.
            Point position = lastMousePoint;
            switch (UserSettings.Default.ToolGuidePosition)
            {
                case ToolGuidePosition.TopRight:
                    position = new Point(Size.Width - lastMousePoint.X, lastMousePoint.Y);
                    break;
                case ToolGuidePosition.RightMiddle:
                    position = new Point(Size.Width - lastMousePoint.Y, lastMousePoint.X);
                    break;
                case ToolGuidePosition.LeftMiddle:
                    position = new Point(lastMousePoint.Y, lastMousePoint.X);
                    break;
            }

            foreach (ToolGuideButtonGroup group in ButtonGroups)
            {
                foreach (ToolGuideButton button in group.Buttons)
                {
                    // Any enabled button other than the big one grows to the PreHighLightSize
                    // square when the point lies within that square measured from its location; in
                    // BigLayout that grows a 32-pixel button to 40.
                    if (button == bigButton || !button.Enabled)
                        continue;
                    int deltaX = position.X - button.Location.X;
                    int deltaY = position.Y - button.Location.Y;
                    if (deltaX >= 0 && deltaX < layout.PreHighLightSize &&
                        deltaY >= 0 && deltaY < layout.PreHighLightSize)
                    {
                        button.Size = new Size(layout.PreHighLightSize, layout.PreHighLightSize);
                    }
                }
            }

            int yOffset = 0;
            // When status is shown in the view, the panel is pushed down by the status allowance
            // minus half the top margin.
            if (UserSettings.Default.ShowStatusInView)
            {
                yOffset = DialogResourceManager.Instance.StatusHeightAllowance - layout.TopMargin / 2;
            }

            // The two middle positions swap width and height, turning the panel into a vertical
            // strip. RightMiddle sits 110 pixels from the left, flush with the bottom of the view.
            // Any value not listed keeps the (0, 0) location set earlier.
            switch (UserSettings.Default.ToolGuidePosition)
            {
                case ToolGuidePosition.TopRight:
                    Location = new Point(viewRect.Width - Size.Width, yOffset);
                    MoveToolGuideIfTooltipIsAbove();
                    break;
                case ToolGuidePosition.LeftMiddle:
                    int placeHolder = Size.Height;
                    Size = new Size(placeHolder, Size.Width);
                    Location = new Point(0, yOffset);
                    break;
                case ToolGuidePosition.LeftTop:

                    Location = new Point(0, yOffset);
                    break;
                case ToolGuidePosition.RightMiddle:
                    int p = Size.Height;
                    Size = new Size(p, Size.Width);
                    Location = new Point(110, viewRect.Height - Size.Height);
                    break;
            }

            // TopRight mirrors each button across the panel width: with Size.Width 100, a 32-wide
            // button at x 12 moves to 100 - 12 - 32 = 56. RightMiddle maps x to y flipped against
            // the already swapped height, and LeftMiddle swaps x and y.
            foreach (ToolGuideButtonGroup group in ButtonGroups)
            {
                foreach (ToolGuideButton button in group.Buttons)
                {
                    if (UserSettings.Default.ToolGuidePosition == ToolGuidePosition.TopRight)
                    {
                        button.Location = new Point(-button.Location.X + Size.Width - button.Width, button.Location.Y);
                    }
                    else if (UserSettings.Default.ToolGuidePosition == ToolGuidePosition.RightMiddle)
                    {
                        button.Location = new Point(button.Location.Y, -button.Location.X + Size.Height - button.Height);
                    }
                    else if (UserSettings.Default.ToolGuidePosition == ToolGuidePosition.LeftMiddle)
                    {
                        button.Location = new Point(button.Location.Y, button.Location.X);
                    }
                }
            }

            // Called only for TopRight, after Location and Size are set; it reads viewRect and
            // yOffset from the enclosing method. The logo's x is measured from the right edge of
            // the view, and a fixed 110 by 350 area at the panel's location is tested against it.
            void MoveToolGuideIfTooltipIsAbove()
            {
                var logo = License.Instance.Logo;
                if (logo != null)
                {
                    var logoHeight = logo.Size.Height;
                    var logoWidth = logo.Size.Width;
                    var logoRectangle = new Rectangle(
                        viewRect.Width - logoWidth - logo.Location.X, logo.Location.Y,
                        logoWidth, logoHeight
                    );

                    var ownRectangle = new Rectangle(
                        Location,
                        new Size(110, 350) // Large enough just to cover the area where logo will be probably vertically
                    );

                    // we can move the tool guide if logo intersects with the tool guide vertically
                    if (logoRectangle.IntersectsWith(ownRectangle))
                    {
                        // If the logo intersects tool guide both at the top and the bottom of this rectangle
                        if (logoRectangle.Bottom > 175 && logoRectangle.Top < 370)
                        {
                            // Always move the tool guide to the left if logo goes through it.
                            Location = new Point(viewRect.Width - Size.Width - logoRectangle.Width - 10, yOffset);
                        }
                        else if (viewRect.Top - logoRectangle.Top < Size.Height)
                        {
                            // Even if the logo intersects the tool guide, as long as the tool guide fits
                            // just under the logo, move the tool guide to the bottom right.
                            Location = new Point(viewRect.Width - Size.Width,
                                logoRectangle.Bottom < yOffset ? yOffset : logoRectangle.Bottom + 10);
                        }
                    }
                }
            }
        }

        #endregion
        #region watch events
        /// <summary>
        /// Created in the constructor with SectionModeChanged as its callback and disposed in
        /// Dispose.
        /// </summary>
        private readonly WatchSectionMode watchSection;

        private void SectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
        {
            // With no active window or a hidden host nothing happens; the next visibility or tool
            // change rebuilds instead.
            if (InteractionWindow.ActiveWindow == null || !Parent.Visible) return;
            RemoveAllControls();
            Initialize(activeToolGuide);
            InteractionWindow.ActiveWindow.UpdateScenes();
        }
        #endregion watch events
        #region IToolGuideDialog Members

        /// <summary>
        /// Each single command becomes its own one-button horizontal group, so AddButtons stacks
        /// its commands vertically, one group per command.
        /// </summary>
        public void AddButton(UICommand command)
        {
            AddButtonGroup(new List<UICommand>(new[] { command }));
        }

        public void AddButtons(ICollection<UICommand> commands)
        {
            foreach (UICommand command in commands)
                AddButton(command);
        }

        public void AddButtonGroup(ICollection<UICommand> commands)
        {
            AddButtonGroup(commands, ButtonGroupAlignment.Horizontal);
        }

        /// <summary>
        /// Horizontal gives Count columns in one row; any other alignment gives one column of Count
        /// rows.
        /// </summary>
        public void AddButtonGroup(ICollection<UICommand> commands, ButtonGroupAlignment alignment)
        {
            if (alignment == ButtonGroupAlignment.Horizontal)
                AddButtonGroup(commands, commands.Count, 1);
            else
                AddButtonGroup(commands, 1, commands.Count);
        }

        /// <summary>
        /// Null or empty command lists add nothing. Within a group the last checked command becomes
        /// bigButton, and the CheckedChanged handlers attached here are removed again by
        /// RemoveHandlers.
        /// </summary>
        public void AddButtonGroup(ICollection<UICommand> commands, int numColumns, int numRows)
        {
            if (commands == null || commands.Count == 0)
                return;
            ToolGuideButtonGroup group = new ToolGuideButtonGroup(this, numColumns, numRows);
            foreach (UICommand cmd in commands)
            {
                ToolGuideButton button = group.AddButton(cmd);
                if (cmd.Checked)
                    bigButton = button;
            }
            foreach (ToolGuideButton button in group.Buttons)
                button.CheckedChanged += button_CheckedChanged;

            AddControl(group);
        }
        #endregion
    }

    /// <summary>
    /// Holds buttons in a grid of ButtonsWide columns by ButtonsHigh rows, filled row by row; it
    /// never reports a hit itself, because ContainsPoint always returns false.
    /// </summary>
    internal class ToolGuideButtonGroup : Control
    {
        public IList<ToolGuideButton> Buttons;
        public int ButtonsWide, ButtonsHigh;

        /// <summary>
        /// Buttons are created on the group's parent dialog, with ids 1000 plus their index; the 32
        /// by 32 size is replaced by LayOut. When the grid overflows, rows are added: with 3
        /// columns and 1 row, a fourth button gives 4 / 3 + 1 = 2 rows.
        /// </summary>
        public ToolGuideButton AddButton(UICommand command)
        {
            ToolGuideButton button = ToolGuideButton.AddButton(Parent,
                                                               command, 1000 + Buttons.Count, 0, 0,
                                                               32, 32 //calls to the method will be reset in layout based on whether big or small
                );
            Buttons.Add(button);
            if (Buttons.Count > ButtonsHigh * ButtonsWide)
                ButtonsHigh = Buttons.Count / ButtonsWide + 1;
            return button;
        }

        public ToolGuideButtonGroup(Dialog parent, int buttonsWide, int buttonsHigh)
            : base(parent)
        {
            controlType = ControlType.ToolGuideButtonGroup;
            Buttons = new List<ToolGuideButton>();
            ButtonsWide = buttonsWide;
            ButtonsHigh = buttonsHigh;
        }

        public IEnumerable<UICommand> UICommands
        {
            get
            {
                foreach (ToolGuideButton button in Buttons)
                    yield return button.Command;
            }
        }

        /// <summary>
        /// The group owns its buttons: it disposes each one and empties the list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    foreach (ToolGuideButton button in Buttons)
                        button.Dispose();
                    Buttons.Clear();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override bool ContainsPoint(Point pt)
        {
            return false;
        }

        /// <summary>
        /// Yields 0 to max - 1, or the same indices in reverse.
        /// </summary>
        private static IEnumerable<int> WalkIndices(int max, bool reverse)
        {
            if (reverse)
            {
                for (int i = max - 1; i >= 0; i--)
                    yield return i;
            }
            else
            {
                for (int i = 0; i < max; i++)
                    yield return i;
            }
        }

        /// <summary>
        /// Places buttons row by row in dialog coordinates offset by the group's Location. Each row
        /// is as tall as its largest button, and the big button sits 2 pixels higher. The width
        /// keeps the trailing ButtonSpacing while the height drops it: two columns with one big
        /// button in BigLayout give 48 + 8 + 32 + 8 = 96 by 48.
        /// </summary>
        public void LayOut(ToolGuideDialog.Layout layout, ToolGuideButton bigButton)
        {
            int x = 0, y = 0, width = 0;
            ToolGuidePosition toolGuidePosition = UserSettings.Default.ToolGuidePosition;
            for (int r = 0; r < ButtonsHigh; r++)
            {
                int height = 0;
                // Columns are walked backwards for TopRight and RightMiddle, so after the dialog's
                // later mirror or transpose column 0 ends up on the left or at the top.
                bool reverse = ButtonsWide > 1
                    && (toolGuidePosition == ToolGuidePosition.TopRight
                        || toolGuidePosition == ToolGuidePosition.RightMiddle);

                foreach (int column in WalkIndices(ButtonsWide, reverse))
                {
                    int buttonIndex = column + ButtonsWide * r;
                    // Unfilled cells in the last row are skipped without advancing x.
                    if (buttonIndex < Buttons.Count)
                    {
                        ToolGuideButton button = Buttons[buttonIndex];
                        int adj = button == bigButton ? 2 : 0;
                        button.Location = new Point(x + Location.X, y + Location.Y - adj);
                        int s = (button == bigButton) ?
                            layout.BigButtonSize :
                            layout.SmallButtonSize;
                        button.Size = new Size(s, s);
                        height = Math.Max(height, s);
                        x += button.Width + layout.ButtonSpacing;
                    }
                }

                width = Math.Max(width, x);
                x = 0;
                y += height + layout.ButtonSpacing;
            }

            Size = new Size(width, y - layout.ButtonSpacing);
        }

        /// <summary>
        /// Staggered placement: y is never reset between rows, and each button moves both x and y.
        /// With 32-pixel buttons in a single column, every next button sits (int)(.707 * 32) + 2 =
        /// 24 to the right and (int)(.9 * 32) + 4 = 32 lower. The final y becomes the height.
        /// </summary>
        public void LayOutMinimal(ToolGuideDialog.Layout layout, ToolGuideButton bigButton)
        {
            int x = 0, y = 0, width = 0;
            ToolGuidePosition toolGuidePosition = UserSettings.Default.ToolGuidePosition;
            for (int r = 0; r < ButtonsHigh; r++)
            {
                int height = 0;
                bool reverse = ButtonsWide > 1 &&
                               (toolGuidePosition == ToolGuidePosition.TopRight
                                || toolGuidePosition == ToolGuidePosition.RightMiddle);

                foreach (int column in WalkIndices(ButtonsWide, reverse))
                {
                    int buttonIndex = column + ButtonsWide * r;
                    if (buttonIndex >= Buttons.Count)
                    {
                        // When the toolbox is horizontal, we need a vertical
                        // gap to account for a double size large button larger
                        // than a small unit button.
                        y += (int)(.45 * height) + 2;
                    }
                    else
                    {
                        ToolGuideButton button = Buttons[buttonIndex];
                        int adj = button == bigButton ? 2 : 0;
                        button.Location = new Point(x + Location.X, y + Location.Y - adj);
                        int s = (button == bigButton) ?
                            layout.BigButtonSize :
                            layout.SmallButtonSize;
                        button.Size = new Size(s, s);
                        height = Math.Max(height, s);
                        if (ButtonsWide == 1)
                            x += (int)(.707 * button.Width) + 2;
                        else
                            x += (int)(.707 * button.Width) + 2;
                        if (ButtonsWide == 1)
                            y += (int)(.9 * height) + 4;
                        else
                            y += (int)(.45 * height) + 1;
                    }
                }

                width = Math.Max(width, x);
                x = 0;
            }

            Size = new Size(width, y);
        }
    }
}
