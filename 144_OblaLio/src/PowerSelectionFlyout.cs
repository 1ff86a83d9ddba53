/*
 * Builds the side flyouts for the main form and controls which one is open. Initialize creates
 * them in a fixed order, skipping the structure, layer and power-selection flyouts in minimal
 * mode, and keeps them in one list that every show and hide loop walks. Mouse movement over the
 * active window's view slides the button flyout in near the right edge and slides everything out
 * elsewhere, while ShowPanel opens one content flyout by index. The manager follows the active
 * window and hides all flyouts when the main form moves or resizes; the file also defines the
 * power-selection flyout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio
{
    internal class FlyoutManager
    {
        MainForm mainForm;
        OblaLio.UserInterface.IInteractionWindow activeWindow;
        ButtonFlyout buttonFlyout;
        StructureFlyout structureFlyout;
        LayerFlyout layerFlyout;
        GroupFlyout groupFlyout;
        ToolOptionsFlyout toolOptionsFlyout;
        PowerSelectionFlyout powerSelectionFlyout;
        ToolOptionsBottomFlyout toolBottomFlyout;

        /// <summary>
        /// Must run before the other methods, since they use the list and the mainForm field it
        /// fills. The button flyout is added last and is given this manager.
        /// </summary>
        public void Initialize(MainForm mainForm)
        {
            this.mainForm = mainForm;
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                structureFlyout = new StructureFlyout();
                structureFlyout.Initialize();
                flyouts.Add(structureFlyout);
            }
            groupFlyout = new GroupFlyout(mainForm);
            groupFlyout.Initialize();
            flyouts.Add(groupFlyout);
            toolOptionsFlyout = new ToolOptionsFlyout(mainForm);
            toolOptionsFlyout.Initialize();
            flyouts.Add(toolOptionsFlyout);
            toolBottomFlyout = new ToolOptionsBottomFlyout(mainForm);
            toolBottomFlyout.Initialize();
            flyouts.Add(toolBottomFlyout);
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                layerFlyout = new LayerFlyout();
                layerFlyout.Initialize();
                flyouts.Add(layerFlyout);
                powerSelectionFlyout = new PowerSelectionFlyout(mainForm);
                powerSelectionFlyout.Initialize();
                flyouts.Add(powerSelectionFlyout);
            }
            buttonFlyout = new ButtonFlyout(this);
            buttonFlyout.Initialize();
            flyouts.Add(buttonFlyout);

            // Hooks the window that is active now; later changes arrive through
            // ActiveWindowChanged.
            activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                activeWindow.MouseMove += window_MouseMove;
            }
            OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
            mainForm.Resize += mainForm_Resize;
            mainForm.Move += mainForm_Move;
        }

        void mainForm_Move(object sender, EventArgs e)
        {
            HideAll();
        }

        void mainForm_Resize(object sender, EventArgs e)
        {
            HideAll();
        }

        /// <summary>
        /// Hides each flyout at once, without animation, including the button flyout.
        /// </summary>
        void HideAll()
        {
            foreach (Flyout flyout in flyouts)
            {
                flyout.Hide();
            }
        }

        /// <summary>
        /// Hides everything and stops mouse tracking on the current window; EnableFlyouts
        /// re-attaches the handler to that same window.
        /// </summary>
        public void DisableFlyouts()
        {
            HideAll();
            if (activeWindow != null)
            {
                activeWindow.MouseMove -= window_MouseMove;
            }
        }

        public void EnableFlyouts()
        {
            if (activeWindow != null)
            {
                activeWindow.MouseMove += window_MouseMove;
            }
        }

        /// <summary>
        /// Index meaning depends on mode: in minimal mode 0 is tool options and 1 is groups;
        /// otherwise 0 is structure, 1 tool options, 2 layers, 3 groups and 4 power selection. Any
        /// other index leaves flyoutToShow null, so the loop below hides every content flyout.
        /// </summary>
        public void ShowPanel(int index)
        {
            Flyout flyoutToShow;
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                switch (index)
                {
                    case 0:
                        flyoutToShow = toolOptionsFlyout;
                        break;
                    case 1:
                        flyoutToShow = groupFlyout;
                        break;
                    default:
                        flyoutToShow = null;
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        flyoutToShow = structureFlyout;
                        break;
                    case 1:
                        flyoutToShow = toolOptionsFlyout;
                        break;
                    case 2:
                        flyoutToShow = layerFlyout;
                        break;
                    case 3:
                        flyoutToShow = groupFlyout;
                        break;
                    case 4:
                        flyoutToShow = powerSelectionFlyout;
                        break;
                    default:
                        flyoutToShow = null;
                        break;
                }
            }
            // Shows the chosen flyout with no animation and hides every other one except the
            // button flyout, which keeps its state.
            foreach (Flyout flyout in flyouts)
            {
                if (flyout.Equals(flyoutToShow))
                {
                    flyout.ShowAnimated(mainForm, Flyout.AnimationStyle.None, 45);
                }
                else if (!flyout.Equals(buttonFlyout))
                {
                    flyout.Hide();
                }
            }
        }

        /// <summary>
        /// Ignored unless the window actually changed; otherwise the handler moves from the old
        /// active window to the new one, so only one window is tracked.
        /// </summary>
        void InteractionWindow_ActiveWindowChanged(object sender, OblaLio.UserInterface.ActiveWindowChangedEventArgs e)
        {
            if (!e.WindowChanged)
                return;

            if (activeWindow != null)
            {
                activeWindow.MouseMove -= window_MouseMove;
            }
            activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                activeWindow.MouseMove += window_MouseMove;
            }
        }

        /// <summary>
        /// Outside minimal mode the button flyout slides in when the pointer is within 175 of the
        /// view's right edge; in minimal mode it must be within 50 of that edge and below y 400.
        /// Example: in a view 1000 wide, x 830 shows it in full mode, but x 960 with y 300 does not
        /// in minimal mode.
        /// </summary>
        void window_MouseMove(object sender, MouseEventArgs e)
        {
            if (!MinimalHelper.Instance.IsMinimalSr && e.Location.X > activeWindow.ActiveView.Width - 175)
            {
                buttonFlyout.ShowAnimated(mainForm, Flyout.AnimationStyle.Slide, 0);
            }
            else if (MinimalHelper.Instance.IsMinimalSr && e.Location.X > activeWindow.ActiveView.Width - 50 && e.Location.Y > 400)
            {
                buttonFlyout.ShowAnimated(mainForm, Flyout.AnimationStyle.Slide, 0);
            }
            else
            {
                bool flyoutIsVisible = false;
                // Elsewhere every content flyout is told to slide out; the button flyout is hidden
                // only if none of them still reports Visible after that call.
                foreach (Flyout flyout in flyouts)
                {
                    if (!flyout.Equals(buttonFlyout))
                    {
                        flyout.HideAnimated(Flyout.AnimationStyle.Slide);
                        if (!flyoutIsVisible && flyout.Visible)
                        {
                            flyoutIsVisible = true;
                        }
                    }
                }
                if (!flyoutIsVisible)
                {
                    buttonFlyout.HideAnimated(Flyout.AnimationStyle.Slide);
                }
            }
        }

        /// <summary>
        /// All created flyouts in creation order, button flyout last; flyouts skipped in minimal
        /// mode are never added.
        /// </summary>
        List<Flyout> flyouts = new List<Flyout>();
    }

    /// <summary>
    /// Right-tab flyout holding a power-selection panel for the current session, created when the
    /// base class asks for contents.
    /// </summary>
    internal class PowerSelectionFlyout : Flyout
    {
        #region Methods

        public PowerSelectionFlyout(MainForm mainForm)
            : base(Style.RightTab)
        {
            this.mainForm = mainForm;
        }

        protected override void PopulateContents()
        {
            panel = new OblaLio.PowerSelectionPanel(OblaLio.UserInterface.Session.Current);
            panel.Dock = DockStyle.Fill;
            this.Padding = new Padding(DefaultLeftPadding, 20, 0, 0);
            this.Controls.Add(panel);
        }

        #endregion

        #region Variables

        MainForm mainForm;
        OblaLio.PowerSelectionPanel panel;

        #endregion
    }
}
