using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Overlay;
using RalvoLio.ViewModels.Properties;
using RalvoLio.ViewModels.Selection;
using RalvoLio.ViewModels.Structure;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using DevComponents.DotNetBar;
using OblaLio.ViewModels.Toolkit;
using OblaLio.ViewModels.Toolkit.Radial;
using OblaLio.ViewModels.Ribbon;
using OblaLio.ViewModels.Selection;
using OblaLio.ViewModels.Properties;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Data;
using Unity;
using Point = System.Windows.Point;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// ViewModel for managing the overlay within the Design Modeler application.
    /// </summary>
    /// <remarks>
    /// This might initially appear to overlap with the responsibilities of
    /// <c>OverlayBaseViewModel</c>. However, <c>OverlayBaseViewModel</c> focuses
    /// on UI elements and freezes that constitute the overlay itself, such as
    /// Point of Interest, Bracket HUD, and Cockpit Toolbox. In contrast, this
    /// ViewModel, is designed to manage additional artifacts that complement the
    /// overlay as a whole but do not belong exclusively to it. These artifacts could
    /// include elements such as breadcrumbs, which, while aiding navigation, also
    /// overlap with other areas of the application.
    /// </remarks>
    public class CockpitViewModel : OverlayBaseViewModel, ICockpitViewModel, IBracketHudViewModel
    {
        private readonly WatchSelection watchSelection;
        private readonly WatchPreselection watchPreselection;
        private readonly WatchActiveView watchView;
        private readonly IStatusBarViewModel status;
        private List<IEvaluation> Targets;
        private readonly System.Timers.Timer watchKeys;
        private string _ToolState;
        private string _SubTool;
        private Point? mousePoint;
        private Rect _Target;
        private ObservableCollection<IPointOfInterestViewModel> _PointsOfInterest;
        private string _Selection;
        private bool _Enabled;
        private bool _ProjectionChanging;
        private bool _MouseDown;
        private volatile bool _Simplified;
        public ISelectionGroupsViewModel _SelectionGroups;
        private static readonly string[] immediate;
        private ObservableCollection<ICommandViewModel> _ImmediateCommands;
        private IVccMenuViewModel _VccMenu;
        private IArcMenuViewModel _ArcMenu;

        public void Initialize(bool enable)
        {
        }

        /// <summary>
        /// The cockpit's panels (tool options, tool guides, properties, shortcuts, gesture hints,
        /// structure tree, ribbon, selection groups, view controls) and immediate commands, with the
        /// watchers that keep its hint, targets and points of interest current. The status bar
        /// gives the tool state; the modifier keys are polled every 100 ms.
        /// </summary>
        public CockpitViewModel(IStatusBarViewModel status)
        {
            this.status = status;
            Options = MelmedexViewModelApi.CreateToolOptionsViewModel();
            ToolGuides = MelmedexViewModelApi.CreateToolGuidesViewModel();
            Properties = new OblaLio.ViewModels.Properties.PropertiesViewModel();
            Shortcuts = new ToolShortcutsViewModel();
            Hints = new ToolGestureHintsViewModel();
            Structure = new OblaLio.ViewModels.Structure.StructureTreeViewModel();
            Ribbon = new RibbonViewModel();
            SelectionGroups = new OblaLio.ViewModels.Selection.SelectionGroupsViewModel();
            _VccMenu = new VccMenuViewModel();
            PointsOfInterest = new ObservableCollection<IPointOfInterestViewModel>();
            ImmediateCommands = new ObservableCollection<ICommandViewModel>(immediate.Select(WrapCommand));
            foreach (var item in ImmediateCommands)
            {
                item.PropertyChanged += ImmediateCommand_PropertyChanged;
            }

            Shortcuts.CommandChanged += Shortcuts_CommandChanged;
            if (status != null)
            {
                status.PropertyChanged += Status_PropertyChanged;
            }

            watchSelection = new WatchSelection(SelectionChanged);
            watchPreselection = new WatchPreselection(PreselectionChanged);
            watchView = new WatchActiveView(ViewChanged);
            watchKeys = new System.Timers.Timer(100);
            watchKeys.Elapsed += PollKeys;
            watchKeys.Start();

            MainForm.Instance.RibbonControl.BeforeRibbonPanelPopup += RibbonControl_BeforeRibbonPanelPopup;
            MainForm.Instance.RibbonControl.BeforeRibbonPanelPopupClose += RibbonControl_BeforeRibbonPanelPopupClose;
            MainForm.Instance.Ready += MainForm_Ready;

            EvaluateEnabled();
            UpdateHint();
        }

        /// <summary>
        /// The names are command identifiers, so they have to match the registered command names
        /// exactly or the lookup will not find the command.
        /// </summary>
        static CockpitViewModel()
        {
            immediate = new string[] { "HideSection", "SelectNewSketchPlane", "MoveSketchPlane", "ViewOntoSection" };
        }

        /// <summary>
        /// Handles the PropertyChanged event of an immediate command.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void ImmediateCommand_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to Enabled affects whether a command passes the view filter, so other
            // property changes do not trigger a refresh.
            if (e.PropertyName == "Enabled")
            {
                // The collection itself does not change when a command gets enabled, so the
                // default view has to be refreshed before bindings re-run any filter over it.
                System.Windows.Data.CollectionViewSource.GetDefaultView(ImmediateCommands).Refresh();
            }
        }

        /// <summary>
        /// Handles the Ready event of the MainForm.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void MainForm_Ready(object sender, EventArgs e)
        {
            Initialize(true);
        }

        /// <summary>
        ///     Handles the BeforeRibbonPanelPopupClose event of the MainForm.RibbonControl.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void RibbonControl_BeforeRibbonPanelPopupClose(object sender, RibbonPopupCloseEventArgs e)
        {
            // This restores the overlay after a ribbon popup closes, undoing the hide from
            // BeforeRibbonPanelPopup.
            Visible = true;
        }

        /// <summary>
        ///     Handles the BeforeRibbonPanelPopup event of the MainForm.RibbonControl.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void RibbonControl_BeforeRibbonPanelPopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The overlay is hidden while a ribbon panel popup is open, so the two do not compete
            // on screen.
            Visible = false;
        }

        /// <summary>
        /// Polls the state of modifier keys (Alt, Ctrl, Shift) and updates the simplified state accordingly.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="args">The event data.</param>
        private void PollKeys(object sender, System.Timers.ElapsedEventArgs args)
        {
            try
            {
                // The timer fires on a thread-pool thread, but Keyboard.IsKeyDown reads WPF input
                // state, so the check is marshalled to the main thread.
                InvokeHelper.ExecuteOnMainThread(new Task(() =>
                {
                    // The loop body always returns on its first pass, so the check runs once per
                    // tick.
                    while (true)
                    {
                        bool simplified = Keyboard.IsKeyDown(Key.LeftAlt)
                                          || Keyboard.IsKeyDown(Key.RightAlt)
                                          || Keyboard.IsKeyDown(Key.LeftCtrl)
                                          || Keyboard.IsKeyDown(Key.RightCtrl)
                                          || Keyboard.IsKeyDown(Key.LeftShift)
                                          || Keyboard.IsKeyDown(Key.RightShift);

                        // Any one of the six modifier keys is enough to simplify the cockpit;
                        // releasing all of them clears it on the next tick.
                        Simplified = simplified;
                        return;
                    }
                }));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Handles the event when a shortcut command changes, updating the tool hint accordingly.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Shortcuts_CommandChanged(object sender, EventArgs e)
        {
            UpdateHint();
        }

        /// <summary>
        /// Handles the preselection changed event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="args">The event data.</param>
        private void PreselectionChanged(object sender, EventArgs args)
        {
            UpdateHint();
        }

        /// <summary>
        /// Updates the tool hint based on the current state of the application's interaction window.
        /// </summary>
        private void UpdateHint()
        {
            while (true)
            {
                var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                // Without an active window that has a root context, ToolState keeps its previous
                // value instead of being cleared.
                if (window is { RootContext: { } })
                {
                    // The order sets the priority: an active sub-tool overrides the shortcut
                    // command text, and an empty string is used only when neither is present.
                    if (!string.IsNullOrEmpty(SubTool))
                    {
                        ToolState = SubTool;
                        return;
                    }

                    if (Shortcuts is { Command: { } })
                    {
                        ToolState = Shortcuts.Command.Text;
                        return;
                    }

                    ToolState = string.Empty;
                }

                break;
            }

            return;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the status.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Status_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Status")
            {
                UpdateHint();
            }
        }

        /// <summary>
        /// Gets or sets the current state of the tool.
        /// </summary>
        /// <value>The current state of the tool.</value>
        public string ToolState
        {
            get => _ToolState;
            set
            {
                if (_ToolState != value)
                {
                    _ToolState = value;
                    this.Notify(nameof(ToolState));
                }
            }
        }

        /// <summary>
        /// Gets or sets the sub-tool currently in use.
        /// </summary>
        /// <value>A string representing the active sub-tool.</value>
        public string SubTool
        {
            get => _SubTool;
            set
            {
                if (_SubTool != value)
                {
                    _SubTool = value;
                    // Setting SubTool recomputes ToolState right away, so clearing it falls back
                    // to the shortcut command text or to an empty string.
                    UpdateHint();
                }
            }
        }

        /// <summary>
        /// Releases the resources used by this ViewModel and detaches all event listeners.
        /// </summary>
        /// <param name="disposing">If true, it means the object is being explicitly disposed and managed resources should be released. If false, it means the object is being garbage collected and only unmanaged resources are to be released.</param>
        protected override void Dispose(bool disposing)
        {
            // The base class is disposed before the handlers here are removed, so handlers from
            // this class may still run against a disposed base until they are detached below.
            base.Dispose(disposing);
            if (disposing)
            {
                foreach (var item in this.ImmediateCommands)
                {
                    item.PropertyChanged -= ImmediateCommand_PropertyChanged;
                }

                Disposable.Dispose(this.watchSelection);
                Disposable.Dispose(this.watchPreselection);
                Disposable.Dispose(this.watchView);

                // The timer is stopped and its handler detached before it is disposed, so no new
                // PollKeys call starts after disposal.
                this.watchKeys.Stop();
                this.watchKeys.Elapsed -= this.PollKeys;
                this.watchKeys.Dispose();

                MainForm.Instance.RibbonControl.BeforeRibbonPanelPopup -= this.RibbonControl_BeforeRibbonPanelPopup;
                MainForm.Instance.RibbonControl.BeforeRibbonPanelPopupClose -= this.RibbonControl_BeforeRibbonPanelPopupClose;

                // Initialize is called with false here as the teardown counterpart of the call
                // with true made in MainForm_Ready.
                Initialize(false);
                if (this.status != null)
                {
                    this.status.PropertyChanged -= Status_PropertyChanged;
                }

                Disposable.Dispose(this.ToolGuides as IDisposable);

                base.Dispose(this.Properties);

                // The handler is detached before Shortcuts is disposed, while the event source is
                // still usable.
                Shortcuts.CommandChanged -= Shortcuts_CommandChanged;
                base.Dispose(this.Shortcuts);
                base.Dispose(this.Ribbon);
                base.Dispose(this.Structure);
                base.Dispose(this.Hints);
                
                MainForm.Instance.Ready -= MainForm_Ready;
            }
        }

        /// <summary>
        /// Handles the ViewChanged event, which occurs when the active scene is swapped.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">Data about the event.</param>
        private void ViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> args)
        {
            while (true)
            {
                var oldScene = args.OldValue;
                var newScene = args.NewValue;
                // Handlers come off the old scene before they go on the new one, so a scene swap
                // leaves exactly one subscription on the scene in use.
                if (oldScene != null)
                {
                    oldScene.ProjectionChanged -= this.Scene_ProjectionChanged;
                    oldScene.Host.SizeChanged -= this.Scene_SizeChanged;
                    oldScene.Host.MouseUp -= Scene_MouseUp;
                    oldScene.Host.MouseDown -= Scene_MouseDown;
                    oldScene.Host.MouseMove -= Scene_MouseMove;
                    oldScene.SceneBoxChanged -= this.Scene_BoxChanged;
                }

                if (newScene != null)
                {
                    newScene.ProjectionChanged += this.Scene_ProjectionChanged;
                    newScene.Host.SizeChanged += this.Scene_SizeChanged;
                    newScene.Host.MouseUp += Scene_MouseUp;
                    newScene.Host.MouseDown += Scene_MouseDown;
                    newScene.Host.MouseMove += Scene_MouseMove;
                    newScene.SceneBoxChanged += this.Scene_BoxChanged;

                    // Calling the handler directly positions the overlay for the new scene at
                    // once, without waiting for its first projection change.
                    this.Scene_ProjectionChanged(newScene, new ValueChangedEventArgs<Matrix>(Matrix.Identity, newScene.CurrentSceneMatrix()));
                }

                break;
            }

            return;
        }

        /// <summary>
        /// Handles the SceneBoxChanged event by updating overlay elements.
        /// </summary>
        /// <param name="scene">Scene that triggered this event.</param>
        /// <param name="oldBox">Old scene box.</param>
        /// <param name="newBox">New scene box.</param>
        private void Scene_BoxChanged(GraphicsScene scene, Box oldBox, Box newBox)
        {
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // A box change can move both the bounds and the set of visible items, so the points of
            // interest are rebuilt and then repositioned.
            this.UpdateTargetPosition(window);
            this.UpdatePointsOfInterest(window);
            this.UpdatePointsOfInterestPositions(window);
        }

        /// <summary>
        /// Handles the SizeChanged event of the Scene by updating overlay elements.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Scene_SizeChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            this.UpdateTargetPosition(window);
            this.UpdatePointsOfInterestPositions(window);
        }

        /// <summary>
        /// Handles the MouseUp event by resetting mouse and projection states.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Scene_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Mouse events are ignored while the overlay is hidden, so MouseDown can stay stale if
            // the button is released while it is hidden.
            if (!Visible)
            {
                return;
            }

            MouseDown = false;
            ProjectionChanging = false;
        }

        /// <summary>
        /// Handles the MouseDown event by setting the mouse state.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Scene_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            MouseDown = true;
            // A new press clears ProjectionChanging; it becomes true again only if the projection
            // actually changes while the button is held.
            ProjectionChanging = false;
        }

        /// <summary>
        /// Handles the MouseMove event by storing the current mouse position.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Scene_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            this.mousePoint = GetPointFromMouseArgs(e);
        }

        /// <summary>
        /// Handles the ProjectionChanged event by updating various UI elements as needed.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void Scene_ProjectionChanged(object sender, ValueChangedEventArgs<Matrix> e)
        {
            // While the overlay is hidden its positions are not updated; they are recomputed on
            // the next projection, size or box event.
            if (!Visible)
            {
                return;
            }

            IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            this.UpdateTargetPosition(window);
            this.UpdatePointsOfInterestPositions(window);

            // during a rotation or pan, certain tools may change their graphics
            // we need to change ProjectionChanging in these cases
            if (this.MouseDown)
            {
                // the scene can change while the mouse is down if the user is doing a rotate or pan
                ProjectionChanging = true;
            }
        }

        /// <summary>
        /// Updates the positions of all Points of Interest within the overlay.
        /// </summary>
        /// <param name="window">The current interaction window.</param>
        /// <remarks>
        /// This method recalculates the positions of all POIs in response to changes in the active scene or
        /// selection. It ensures that the overlay accurately reflects the current state of the application.
        /// </remarks>
        private void UpdatePointsOfInterestPositions(IInteractionWindow window)
        {
            while (true)
            {
                // PointsOfInterest stays null until the first rebuild, so a projection change
                // before any selection does nothing here.
                if (this.PointsOfInterest == null)
                {
                    return;
                }

                foreach (var poi in this.PointsOfInterest)
                {
                    var eval = poi.GetEval();
                    // A point of interest whose item has an empty bounding box, or no active view,
                    // moves to (0, 0) instead of being removed.
                    poi.Point = ProjectCenter(window, eval);
                }

                break;
            }

            return;
        }

        /// <summary>
        /// Handles the selection changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Selection arguments.</param>
        private void SelectionChanged(object sender, SelectionEventArgs args)
        {
            while (true)
            {
                var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                if (window is { RootContext: { } })
                {
                    var selection = window.RootContext.Selection;
                    // The selection is copied into a list, so Targets is a snapshot and does not
                    // change with the live selection until the next event.
                    this.Targets = selection.ToList();
                    this.UpdateTargetPosition(window);
                    this.Selection = NameHelper.CreateList(Targets.Cast<IEvaluation>().ToList(), false);
                }
                
                // This runs even without a root context, and then it reuses the previous Targets.
                this.UpdatePointsOfInterest(window);
                this.UpdateHint();

                break;
            }

            return;
        }

        /// <summary>
        /// Rebuilds the Points of Interest from the current targets.
        /// </summary>
        /// <param name="window">The current interaction window.</param>
        /// <remarks>
        /// A Point of Interest is created for every target whose projected center lies within the active view.
        /// </remarks>
        private void UpdatePointsOfInterest(IInteractionWindow window)
        {
            while (true)
            {
                var pois = new ObservableCollection<IPointOfInterestViewModel>();

                // Targets is null until the first selection change, and a box change before that
                // would throw here.
                foreach (var target in this.Targets)
                {
                    // A default (0, 0) result means the item could not be projected. An item whose
                    // center projects exactly onto the top-left corner is also skipped.
                    if (ProjectCenter(window, target) != default)
                    {
                        var poi = new PointOfInterestViewModel(ProjectCenter(window, target), this.GetName(target), target, false);
                        pois.Add(poi);
                    }
                }

                // A new collection is assigned instead of editing the old one, so bindings get a
                // single reference-change notification.
                this.PointsOfInterest = pois;
                break;
            }

            return;
        }

        /// <summary>
        /// Gets the display name of an evaluation.
        /// </summary>
        /// <param name="eval">Eval</param>
        /// <returns>Return the Name</returns>
        private string GetName(IEvaluation eval)
        {
            if (!CaptionHelper.TryGetName(eval, out string name))
            {
                name = NameHelper.CreateSingleLabel(eval);
            }
            return name;
        }

        /// <summary>
        /// Method to update the target position.
        /// </summary>
        /// <param name="window">Window</param>
        private void UpdateTargetPosition(IInteractionWindow window)
        {
            while (true)
            {
                Rect target = Rect.Empty;
                if (window?.ActiveView != null)

                {
                    // With nothing selected the bracket covers the whole scene box instead of
                    // collapsing to empty.
                    if (window.RootContext != null && window.RootContext.Selection.Any())
                    {
                        Box box = window.ActiveView.GetSelectionBoundingBox(window.RootContext, Matrix.Identity);
                        target = Project(window, box);
                    }
                    else
                    {
                        Box box = window.ActiveView.SceneBox;
                        target = Project(window, box);
                    }
                }

                this.Target = target;
                break;
            }

            return;
        }

        /// <summary>
        /// Gets the Target.
        /// </summary>
        public Rect Target
        {
            get => _Target;
            private set
            {
                if (_Target != value)
                {
                    _Target = value;
                    this.Notify(nameof(Target));
                }
            }
        }

        /// <summary>
        /// Static Method to convert mouse coordinates into Wpf graphics coordinates.
        /// </summary>
        /// <param name="e">MouseEvent args</param>
        /// <returns>Return a Point</returns>
        private static Point GetPointFromMouseArgs(System.Windows.Forms.MouseEventArgs e) => new Point(e.Location.X, e.Location.Y);

        /// <summary>
        /// Returns whether the active interaction implements a panning interaction.
        /// Some clients will want to ignore events during panning.
        /// </summary>
        /// <param name="window">Interaction window.</param>
        /// <returns>Return true or false.</returns>
        private static bool IsPanning(IInteractionWindow window) => window.ViewHandler is ViewPanHandler;

        /// <summary>
        /// Returns whether the active interaction implements a rotating interaction.
        /// Some clients will want to ignore events during rotation.
        /// </summary>
        /// <param name="window">Interaction window.</param>
        /// <returns>Return true or false.</returns>
        private static bool IsRotating(IInteractionWindow window) => window.ViewHandler is ViewRotationHandler;

        /// <summary>
        /// Returns whether the active interaction implements a zooming interaction.
        /// Some clients will want to ignore events during zooming.
        /// </summary>
        /// <param name="window">Interaction window.</param>
        /// <returns>Return true or false.</returns>
        private static bool IsZooming(IInteractionWindow window) => window.ViewHandler is ViewZoomHandler;

        /// <summary>
        /// Get the bounding box center point.
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="item">The selected item we want to do work on.</param>
        /// <returns>Return a point</returns>
        private static Point ProjectCenter(IInteractionWindow window, IEvaluation item)
        {
            while (true)
            {
                if (window?.ActiveView != null)
                {
                    Box box = window.ActiveView.GetBoundingBox(item, Matrix.Identity);
                    if (!box.IsEmpty)
                    {
                        return Project(window, box.Center);
                    }
                }

                // The loop body always returns on its first pass; (0, 0) means that no projection
                // was possible.
                return default;
            }
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="box">The box we want to do work on.</param>
        /// <returns>Return a Rect</returns>
        private static Rect Project(IInteractionWindow window, Box box)
        {
            while (true)
            {
                if (box != Box.Empty)
                {
                    // All eight corners are projected, because the on-screen extent of a rotated
                    // box is the min/max over its projected corners, not just two opposite
                    // corners.
                    var corners = box.Corners.Select(c => Project(window, c));

                    double x = corners.Min(p => p.X);
                    double y = corners.Min(p => p.Y);
                    // Despite their names, width and height hold the maximum X and Y. Rect(Point,
                    // Point) then builds the rectangle from the two corners; for example, corners
                    // spanning 0.2–0.6 give a width of 0.4.
                    double width = corners.Max(p => p.X);
                    double height = corners.Max(p => p.Y);
                    Point TopLeft = new Point(x, y);
                    Point BottomRight = new Point(width, height);
                    return new Rect(TopLeft, BottomRight);
                }

                return Rect.Empty;
            }
        }

        /// <summary>
        /// Project multiple targets and collect them in a single box.
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="targets">Takes in a collection of IBoundedGeometric points</param>
        /// <returns>Return a Rect</returns>
        private static Rect Project(IInteractionWindow window, IEnumerable<IBoundedGeometric> targets)
        {
            while (true)
            {
                Box box = Box.Empty;
                foreach (var target in targets)
                {
                    // Box addition accumulates the union of all target bounds, so the result is a
                    // single rectangle covering every target.
                    box += target.GetBoundingBox(Matrix.Identity);
                }

                if (box != Box.Empty)
                {
                    return Project(window, box);
                }

                return Rect.Empty;
            }
        }

        /// <summary>
        /// Projects a point into 2D space based on what animates the graphics. The interaction is responsible for updating
        /// the graphics when it detects the active view projection has changed.
        /// </summary>
        /// <param name="window">The active UI window.</param>
        /// <param name="point">The point you want to project.</param>
        /// <returns>A projected Point.</returns>
        private static Point Project(IInteractionWindow window, Point3D point)
        {
            while (true)
            {
                if (window == null || window.ActiveView == null)
                {
                    return default;
                }

                Point3D pt = point;
                window.ActiveView.Project(ref pt);
                // Coordinates are divided by the view size to make them fractions; for example, x
                // = 300 in an 800-wide view gives 0.375.
                return Proportion(window, new Point(pt.X, pt.Y));
            }
        }

        /// <summary>
        /// Proportion pt.X and pt.Y
        /// </summary>
        /// <param name="window">IInteraction Window</param>
        /// <param name="point">Point to manipulate</param>
        /// <returns>Return a Point</returns>
        private static Point Proportion(IInteractionWindow window, Point point)
        {
            return new Point(
                point.X / window.ActiveView.Width,
                point.Y / window.ActiveView.Height);
        }

        /// <summary>
        /// Gets the collection of Points of Interest within the active view.
        /// </summary>
        /// <value>The points of interest.</value>
        /// <remarks>
        /// Points of Interests is a view model collection which represents additional information for the Target.
        /// <para>It is a part of DesignModeler overlay.</para>
        /// <para>See <see cref="IPointOfInterestViewModel"/> for more information.</para>
        /// </remarks>
        public ObservableCollection<IPointOfInterestViewModel> PointsOfInterest
        {
            get => _PointsOfInterest;
            private set
            {
                if (!ReferenceEquals(_PointsOfInterest, value))
                {
                    _PointsOfInterest = value;
                    this.Notify(nameof(PointsOfInterest));
                }
            }
        }

        /// <summary>
        /// Gets the current selection.
        /// </summary>
        /// <remarks>
        /// DesignModeler overlay has a bracket HUD which includes a current selection.
        /// <para>See <see cref="IBracketHudViewModel"/> for more information.</para>
        /// </remarks>
        public string Selection
        {
            get => _Selection;
            private set
            {
                if (_Selection != value)
                {
                    _Selection = value;
                    this.Notify(nameof(Selection));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IOverlayBaseViewModel"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// This property exists solely to avoid overlay from interfering with user input.
        /// <para>Set it to false any time user is interacting with the viewport.</para>
        /// </remarks>
        public bool Enabled
        {
            get => _Enabled;
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    this.Notify(nameof(Enabled));
                }
            }
        }

        /// <summary>
        /// Evaluate whether the overlay is enabled
        /// </summary>
        private void EvaluateEnabled()
        {
            // The overlay accepts input only when no button is held and no drag-driven projection
            // change is under way.
            Enabled = !ProjectionChanging && !MouseDown;
        }

        /// <summary>
        /// Gets a value indicating whether the graphics panel used to render the scene is currently changing
        /// projection.
        /// </summary>
        /// <value><c>true</c> if the projection is changing; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// Some tools may change graphics without user input.
        /// This property detects if that is the case and modifies the overlay accordingly.
        /// </remarks>
        private bool ProjectionChanging
        {
            get => _ProjectionChanging;
            set
            {
                if (_ProjectionChanging != value)
                {
                    _ProjectionChanging = value;
                    EvaluateEnabled();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether mouse is down.
        /// </summary>
        /// <value><c>true</c> if mouse is down; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// DesignModeler does not support using Overlay while mouse is down.
        /// This property is currently used to keep track of current mouse state.
        /// </remarks>
        public bool MouseDown
        {
            get => _MouseDown;
            set
            {
                if (_MouseDown != value)
                {
                    _MouseDown = value;
                    EvaluateEnabled();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="IOptionContainerViewModel"/> exposed by the current tool.
        /// </summary>
        public IOptionContainerViewModel Options
        {
            get; private set;
        }

        /// <inheritdoc/>
        public IOptionContainerViewModel ToolGuides
        {
            get; private set;
        }
        
        /// <summary>
        /// Gets the property.
        /// </summary>
        public IPropertiesViewModel Properties
        {
            get; private set;
        }

        /// <summary>
        /// Gets the shortcuts.
        /// </summary>
        public IToolShortcutsViewModel Shortcuts
        {
            get; private set;
        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        public ICommandViewModel Command
        {
            get; private set;
        }

        /// <summary>
        /// Gets the hints.
        /// </summary>
        public IToolGestureHintsViewModel Hints
        {
            get; private set;
        }

        /// <summary>
        /// Gets the structure.
        /// </summary>
        public IStructureTreeViewModel Structure
        {
            get; private set;
        }

        /// <summary>
        /// Gets the ribbon.
        /// </summary>
        public IRibbonViewModel Ribbon
        {
            get; private set;
        }


        /// <summary>
        /// Gets a value indicating whether this <see cref="IOverlayBaseViewModel"/> is simplified.
        /// </summary>
        /// <value><c>true</c> if simplified; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// Certain elements of the cockpit become simplified while alt, ctrl or shift are held down.
        /// </remarks>
        public bool Simplified
        {
            get => _Simplified;
            private set
            {
                if (_Simplified != value)
                {
                    _Simplified = value;
                    this.Notify(nameof(Simplified));
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ISelectionGroupsViewModel"/>.
        /// </summary>
        /// <value>The selection groups.</value>
        public ISelectionGroupsViewModel SelectionGroups
        {
            get => _SelectionGroups;
            private set
            {
                if (!ReferenceEquals(_SelectionGroups, value))
                {
                    _SelectionGroups = value;
                    this.Notify(nameof(SelectionGroups));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cockpit tree should be pinned open.
        /// </summary>
        public bool TreePinned
        {
            // These four properties read and write UserSettings directly, so the panel state
            // persists with the user settings instead of being held in this instance.
            get => UserSettings.Default.CockpitTreePinned;
            set
            {
                if (UserSettings.Default.CockpitTreePinned != value)
                {
                    UserSettings.Default.CockpitTreePinned = value;
                    this.Notify(nameof(TreePinned));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cockpit tree should be collapsed.
        /// </summary>
        public bool TreeCollapsed
        {
            get => UserSettings.Default.CockpitTreeCollapsed;
            set
            {
                if (UserSettings.Default.CockpitTreeCollapsed != value)
                {
                    UserSettings.Default.CockpitTreeCollapsed = value;
                    this.Notify(nameof(TreeCollapsed));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool options in the cockpit tree should be collapsed.
        /// </summary>
        public bool OptionsCollapsed
        {
            get => UserSettings.Default.CockpitOptionsCollapsed;
            set
            {
                if (UserSettings.Default.CockpitOptionsCollapsed != value)
                {
                    UserSettings.Default.CockpitOptionsCollapsed = value;
                    this.Notify(nameof(OptionsCollapsed));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the hints should be shown in the cockpit tree.
        /// </summary>
        public bool HintsShown
        {
            get => UserSettings.Default.CockpitHintsShown;
            set
            {
                if (UserSettings.Default.CockpitHintsShown != value)
                {
                    UserSettings.Default.CockpitHintsShown = value;
                    this.Notify(nameof(HintsShown));
                }
            }
        }

        private ICommandViewModel WrapCommand(string commandName) => this.Wrap(commandName);

        public ObservableCollection<ICommandViewModel> ImmediateCommands
        {
            get => _ImmediateCommands;
            private set
            {
                if (!ReferenceEquals(_ImmediateCommands, value))
                {
                    _ImmediateCommands = value;
                    this.Notify(nameof(ImmediateCommands));
                }
            }
        }

        public IVccMenuViewModel VccMenu
        {
            get { return _VccMenu; }
        }

        public IArcMenuViewModel ArcMenu
        {
            get { return _ArcMenu; }
            set
            {
                if (!ReferenceEquals(_ArcMenu, value))
                {
                    _ArcMenu = value;
                    this.Notify(nameof(ArcMenu));
                }
            }
        }
    }
}
