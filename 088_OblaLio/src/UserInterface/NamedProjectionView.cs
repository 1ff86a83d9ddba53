/*
 * Represents a selectable view orientation that pairs a projection matrix with a UI command, and
 * the command's text and image supply the view's name and icon. Eleven fixed static instances
 * cover the standard orientations plus home, plan and flat. There is also an empty NonStandard
 * one. GetAllProjectionViewsPlusExtras turns an evaluation's INamedView children into an ordered
 * list. That list mixes the shared fixed instances with newly built custom views, and each custom
 * view gets its own registered UICommand, which the filtering methods then trim for part windows
 * or drawings. Shortcut values written while a list is built change the shared instances for every
 * caller.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UICommands;
using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    public class NamedProjectionView
    {
        #region Fields

        /// <summary>
        /// Commands created for custom views by the latest rebuild that found named views. They are
        /// unregistered from UICommandManager at the start of the next such rebuild.
        /// </summary>
        private static List<UICommand> customViewCommands =
            new List<UICommand>();

        private readonly Matrix projection;
        private readonly UICommand command;
        /// <summary>
        /// True for views built from an INamedView. It decides whether GetProjection returns the
        /// stored matrix unchanged, and it feeds AutoScale.
        /// </summary>
        private bool isCustom;
        /// <summary>
        /// The INamedView a custom view was built from. It is null for the fixed instances unless
        /// set through ViewEval, and it serves as the identity key in
        /// EquivalentNamedProjectionViewComparer.
        /// </summary>
        private INamedView view;

        #endregion

        #region CtorHelper

        /// <summary>
        /// Builds a new list of the eight standard orientations in a fixed order.
        /// TryGetIndexFromView(NamedProjectionView) reports positions in this order, for example
        /// Isometric 0, Top 2 and Back 7. Home, plan and flat are not in it.
        /// </summary>
        private static IList<NamedProjectionView> GetInitialProjectionViewsList()
        {
            var list = new List<NamedProjectionView>(8)
            {
                IsometricProjectionView,
                TrimetricProjectionView,
                TopProjectionView,
                BottomProjectionView,
                LeftProjectionView,
                RightProjectionView,
                FrontProjectionView,
                BackProjectionView
            };

            return list;
        }

        /// <summary>
        /// Keys the eight standard orientations by display Name, which is the command's Text, or
        /// empty when there is no command. A collection initializer calls Add, so two views whose
        /// names resolve to the same text would make it throw.
        /// </summary>
        private static IDictionary<string, NamedProjectionView> GetInitialProjectionViews()
        {
            var initialProjectionViews = new Dictionary<string, NamedProjectionView>
            {
                { IsometricProjectionView.Name, IsometricProjectionView },
                { TrimetricProjectionView.Name, TrimetricProjectionView },
                { TopProjectionView.Name, TopProjectionView },
                { BottomProjectionView.Name, BottomProjectionView },
                { LeftProjectionView.Name, LeftProjectionView },
                { RightProjectionView.Name, RightProjectionView },
                { FrontProjectionView.Name, FrontProjectionView },
                { BackProjectionView.Name, BackProjectionView },
            };

            return initialProjectionViews;
        }

        /// <summary>
        /// Keys all eleven fixed views by JournalledName. Non-custom INamedView entries are looked
        /// up here by their InvariantName. Each call builds a new dictionary, but its values are
        /// the shared static instances.
        /// </summary>
        public static IDictionary<string, NamedProjectionView>
            GetAllInitialProjectionViewsByJournalledName()
        {
            var initialProjectionViews = new Dictionary<string, NamedProjectionView>
            {
                { IsometricProjectionView.JournalledName, IsometricProjectionView },
                { TrimetricProjectionView.JournalledName, TrimetricProjectionView },
                { TopProjectionView.JournalledName, TopProjectionView },
                { BottomProjectionView.JournalledName, BottomProjectionView },
                { LeftProjectionView.JournalledName, LeftProjectionView },
                { RightProjectionView.JournalledName, RightProjectionView },
                { FrontProjectionView.JournalledName, FrontProjectionView },
                { BackProjectionView.JournalledName, BackProjectionView },
                { HomeProjectionView.JournalledName, HomeProjectionView },
                { PlanProjectionView.JournalledName, PlanProjectionView },
                { FlatProjectionView.JournalledName, FlatProjectionView },
            };

            return initialProjectionViews;
        }

        /// <summary>
        /// For part windows: takes the full list and drops the 'Home', 'PlanView' and
        /// 'PlanViewAtPoint' entries, keeping everything else in order. Building the full list also
        /// rebuilds the custom view commands.
        /// </summary>
        public static IList<NamedProjectionView> GetAllProjectionViews(IPart part)
        {
            var fullList = GetAllProjectionViewsPlusExtras(part);
            var list = new List<NamedProjectionView>(fullList.Count);

            foreach (var view in fullList)
            {
                if (view.JournalledName == "PlanViewAtPoint" ||
                    view.JournalledName == "PlanView" ||
                    view.JournalledName == "Home")
                {
                    continue;
                }
                list.Add(view);
            }

            return list;
        }

        public static IList<NamedProjectionView> GetOrCreateApplicableViews(
            IEvaluation eval, bool isDrawing)
        {
            var fullList = GetAllProjectionViewsPlusExtras(eval);
            var list = new List<NamedProjectionView>(fullList.Count);

            foreach (var view in fullList)
            {
                // Outside a drawing, everything except 'PlanViewAtPoint' is kept, so Home and
                // PlanView stay. In a drawing, only those three entries are kept. For example,
                // Top, Home, PlanViewAtPoint gives Top, Home for a part and Home, PlanViewAtPoint
                // for a drawing.
                if (!isDrawing && view.JournalledName != "PlanViewAtPoint")
                {
                    list.Add(view);
                    continue;
                }

                if (isDrawing)
                {
                    if (view.JournalledName == "PlanViewAtPoint" ||
                        view.JournalledName == "PlanView" ||
                        view.JournalledName == "Home")
                    {
                        list.Add(view);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Resolves against the evaluation shown in the window, and window.Object is cast to
        /// IEvaluation, so it must be one. Returns false for a null window or when the evaluation
        /// overload fails.
        /// </summary>
        public static bool TryGetNamedViewFromIndex(IInteractionWindow window,
            int index, out INamedView namedView)
        {
            namedView = null;
            if (window == null)
            {
                return false;
            }

            if (!TryGetNamedViewFromIndex((IEvaluation)window.Object, index, out namedView))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The index is a position among root's INamedView children. This is the same numbering
        /// that TryGetIndexFromView(INamedView) produces and that custom commands keep in their
        /// Tag.
        /// </summary>
        public static bool TryGetNamedViewFromIndex(IEvaluation root,
            int index, out INamedView namedView)
        {
            namedView = null;
            if (root == null || root.IsDeleted || index < 0)
            {
                return false;
            }

            var list = root.GetChildren<INamedView>();
            if (list == null || list.Count < 1)
            {
                return false;
            }

            // With three named views, indexes 0 to 2 pass and index 3 returns false.
            if (index > list.Count - 1)
            {
                return false;
            }

            namedView = list[index];
            // A deleted view is still written to namedView while the result is false, so callers
            // must check the return value rather than the out value.
            return namedView != null && !namedView.IsDeleted;
        }

        /// <summary>
        /// Gives the position of namedView among its parent's INamedView children. Returns -1 and
        /// false when the view or its parent is null or deleted, or when the view is not among
        /// those children.
        /// </summary>
        public static bool TryGetIndexFromView(INamedView namedView, out int index)
        {
            index = -1;
            if (namedView == null || namedView.IsDeleted)
            {
                return false;
            }

            var root = namedView.Parent;
            if (root == null || root.IsDeleted)
            {
                return false;
            }

            var list = root.GetChildren<INamedView>();
            index = list.IndexOf(namedView);
            return index != -1;
        }

        /// <summary>
        /// Searches a newly built list of the eight standard orientations. The class does not
        /// override Equals, so matching is by reference: only those shared instances get 0 to 7,
        /// and any other view gives -1.
        /// </summary>
        public static bool TryGetIndexFromView(NamedProjectionView namedView, out int index)
        {
            index = -1;
            if (namedView == null)
            {
                return false;
            }

            var list = GetInitialProjectionViewsList();
            index = list.IndexOf(namedView);
            return index != -1;
        }

        /// <summary>
        /// When INamedView children exist, their order becomes the list order. Custom ones become
        /// new views with new commands, and the rest are mapped by InvariantName to the fixed
        /// instances. When there are no children, the eight standard views plus home, plan and flat
        /// are used, with shortcuts numbered in sequence.
        /// </summary>
        public static IList<NamedProjectionView> GetAllProjectionViewsPlusExtras(IEvaluation eval)
        {
            var nameViews = eval.GetChildren<INamedView>();
            //List that contains the defaults and the customs
            var list = new List<NamedProjectionView>(nameViews.Count);

            if (nameViews.Count > 0)
            {
                // Unregisters the previous custom commands before new ones are added, so repeated
                // rebuilds don't leave commands for old views registered beside the new ones.
                foreach (var oldCommand in customViewCommands)
                {
                    UICommandManager.Instance.RemoveUICommand(oldCommand);
                }

                customViewCommands = new List<UICommand>();
                //Custom Views exist, build the customViews and add defaults in Journal Order
                foreach (var sepView in nameViews)
                {
                    if (sepView.IsCustom == true)
                    {
                        //True Custom View
                        //Create new UICommand
                        UICommand cmd = new UICommand();

                        cmd.Text = sepView.Name;
                        // The command name embeds the view's invariant name, giving each custom
                        // view its own command identity.
                        cmd.CommandName = "SetCustomView" + sepView.InvariantName;
                        int index;
                        // The position is fixed now and stored in Tag; it holds -1 if the lookup
                        // fails. The handler later looks the view up again by this position under
                        // the active window's evaluation, so the result matches only while the
                        // named views keep their order.
                        TryGetIndexFromView(sepView, out index);
                        cmd.Tag = index;

                        cmd.Execute += delegate(object sender, UICommandEventArgs e)
                        {
                            // Without an active window and a selected view to receive the
                            // projection, the handler does nothing.
                            var window = InteractionWindow.ActiveWindow;
                            if (window == null)
                            {
                                return;
                            }

                            var scene = window.SelectedView;
                            if (scene == null)
                            {
                                return;
                            }

                            var senderCommand = (UICommand)sender;
                            INamedView view;
                            if (!TryGetNamedViewFromIndex(window, (int)senderCommand.Tag, out view))
                            {
                                return;
                            }

                            // This is decided outside the task and captured by it. A view with no
                            // saved appearance, visibility or layer data and no matrix has nothing
                            // to apply, so no command is executed.
                            var hasAnythingExceptOrientationToRestore =
                                view.HasEntityAppearance || view.HasEntityVisibility || view.HasLayerGraphics;
                            if (!hasAnythingExceptOrientationToRestore && !view.HasMatrix)
                            {
                                return;
                            }

                            // Everything runs inside one ApplyViewState command. The visibility
                            // restore is issued as its own nested ApplyViewState command, and then
                            // the orientation is set from the stored matrix and AutoScale flag.
                            Session.Current.ExecuteCommand(
                                Properties.Resources.ApplyViewState,
                                new Task(delegate
                                {
                                    if (hasAnythingExceptOrientationToRestore)
                                    {
                                        // A missing restore behavior becomes the enum's default
                                        // value.
                                        var restoreBehavior = view.RestoreBehavior.GetValueOrDefault();
                                        Session.Current.ExecuteCommand(
                                            Properties.Resources.ApplyViewState,
                                            new Task(delegate
                                            {
                                                RestoreNamedView(view, restoreBehavior);
                                                return;
                                            }));
                                    }

                                    if (view.HasMatrix)
                                    {
                                        OblaLio.Commands.SetViewProjectionCommand.Execute(scene,
                                            view.Matrix, view.AutoScale);
                                    }

                                    return;
                                }));
                        };

                        UICommandManager.Instance.UICommands.Add(cmd);

                        // The constructor copies view.Shortcut directly, and then this initializer
                        // runs the Shortcut setter. A value outside 0 to 9 therefore still ends up
                        // as -1.
                        var newProj = new NamedProjectionView(sepView.InvariantName,
                            sepView.Matrix, true, sepView, cmd)
                        { Shortcut = sepView.Shortcut };
                        list.Add(newProj);
                        customViewCommands.Add(cmd);
                    }
                    else
                    {
                        //It is a default view
                        NamedProjectionView dflt;
                        // Names that match no fixed view are skipped, so they drop out of the
                        // list.
                        GetAllInitialProjectionViewsByJournalledName().TryGetValue(
                                                    sepView.InvariantName, out dflt);
                        if (dflt == null)
                        {
                            continue;
                        }
                        // This writes to a shared static instance, so the shortcut stays for every
                        // later user of that view.
                        dflt.Shortcut = sepView.Shortcut;
                        list.Add(dflt);
                    }
                }
            }
            else //There are not Custom Views, use these defaults
            {
                //Build views and add in Journal Order (default list is 8-entry, no Flat)
                var count = 0;
                // The eight standard views get shortcuts 0 to 7, in the order of
                // initialProjectionViewsList.
                foreach (var projView in initialProjectionViewsList)
                {
                    var view = projView;
                    view.Shortcut = count;
                    list.Add(view);
                    count++;
                }
                // Home takes 8 and Plan takes 9.
                var home = HomeProjectionView;
                home.Shortcut = count;
                list.Add(home);
                count++;

                var pln = PlanProjectionView;
                pln.Shortcut = count;
                list.Add(pln);
                count++;

                // Flat is given 10, which the Shortcut setter turns into -1, so it has no
                // shortcut.
                var flat = FlatProjectionView;
                flat.Shortcut = count;
                list.Add(flat);
            }

            return list;
        }

        #endregion

        #region  Static Methods

        /// <summary>
        /// Collects every IHasVisibility object among the children that PartWalkHelper returns for
        /// the part, copied into a new list.
        /// </summary>
        public static IList<IHasVisibility> GetVisibilityObjects(IPart rootPart)
        {
            return new List<IHasVisibility>(Collections.Walk.Filter<IHasVisibility>(
                        PartWalkHelper.GetPartChildren(rootPart, rootPart)));
        }

        /// <summary>
        /// Only views whose parent is an IPart can be restored; for any other parent nothing
        /// happens.
        /// </summary>
        public static void RestoreNamedView(INamedView view, RestoreVisibilityBehavior restoreBehavior)
        {
            var part = view.Parent as IPart;
            if (part == null)
            {
                return;
            }

            RestoreVisibility(part, view, restoreBehavior);
        }

        /// <summary>
        /// Returns without changes unless the view stored entity visibility. Layer visibility is
        /// restored first, then the entity visibility table is applied to the part's visibility
        /// objects.
        /// </summary>
        public static void RestoreVisibility(IPart part, INamedView view, RestoreVisibilityBehavior restoreBehavior)
        {
            if (!view.HasEntityVisibility)
            {
                return;
            }

            var objects = GetVisibilityObjects(part);
            var presentation = Presentation.GetPresentation(part);

            if (view.LayerNamesList != null && view.LayerNamesList.Count > 0)
            {
                foreach (var layer in presentation.Layers)
                {
                    // LayerVisibilityList is read at the layer's position in LayerNamesList, so
                    // the two lists must keep the same length and order.
                    var index = view.LayerNamesList.IndexOf(layer.Name);
                    if (index == -1)
                    {
                        // For layers the view doesn't mention, None leaves them unchanged, ShowAll
                        // makes them visible, and any other behavior hides them.
                        if (RestoreVisibilityBehavior.None != restoreBehavior)
                        {
                            layer.IsVisible = restoreBehavior ==
                                RestoreVisibilityBehavior.ShowAll;
                        }
                    }
                    else
                    {
                        layer.IsVisible = view.LayerVisibilityList[index];
                    }
                }
            }

            // The entity table is applied even when the view stored no layer names.
            NamedView.ApplyEntityVisibilityTable(
                presentation, view.EntityVisibilityTable, objects, restoreBehavior, null, false);
        }

        /// <summary>
        /// Two matrices count as the same projection when DirX, DirY and DirZ all compare equal.
        /// Every other part of the matrices is ignored.
        /// </summary>
        public static bool IsSameProjection(Matrix a, Matrix b)
        {
            return a.DirX == b.DirX && a.DirY == b.DirY && a.DirZ == b.DirZ;
        }

        #endregion

        #region ctors

        /// <summary>
        /// -1 means no shortcut; the setter keeps every value it stores within 0 to 9 or at -1.
        /// </summary>
        private int shortcut = -1;

        /// <summary>
        /// Used for the fixed views: not custom, and with no INamedView.
        /// </summary>
        public NamedProjectionView(string journalledName, Matrix projection,
            UICommand command)
        {
            JournalledName = journalledName;
            this.projection = projection;
            this.command = command;
        }

        public NamedProjectionView(string journalledName, Matrix projection, bool isCustom,
            INamedView view, UICommand command)
        {
            JournalledName = journalledName;
            this.projection = projection;
            this.isCustom = isCustom;
            this.view = view;
            // Copies the shortcut straight into the field, bypassing the 0 to 9 check in the
            // Shortcut setter. view must not be null here.
            shortcut = view.Shortcut;
            this.command = command;
        }

        #endregion

        #region  Default Projection Views (passthrough to UICommands)

        /// <summary>
        /// Static field initializers run in textual order. These command lookups must stay above
        /// the view constants that use them, and the views must stay above InitialProjectionViews
        /// and initialProjectionViewsList; otherwise those fields would be read before being set.
        /// </summary>
        private static readonly UICommand trimetricCommand =
            UICommandManager.Instance.GetUICommand("ViewTrimetric");

        private static readonly UICommand isometricCommand =
            UICommandManager.Instance.GetUICommand("ViewIsometric");

        private static readonly UICommand viewTopCommand =
            UICommandManager.Instance.GetUICommand("ViewTop");

        private static readonly UICommand viewBottomCommand =
            UICommandManager.Instance.GetUICommand("ViewBottom");

        private static readonly UICommand viewFrontCommand =
            UICommandManager.Instance.GetUICommand("ViewFront");

        private static readonly UICommand viewBackCommand =
            UICommandManager.Instance.GetUICommand("ViewBack");

        private static readonly UICommand viewRightCommand =
            UICommandManager.Instance.GetUICommand("ViewRight");

        private static readonly UICommand viewLeftCommand =
            UICommandManager.Instance.GetUICommand("ViewLeft");

        private static readonly UICommand viewHomeCommand =
            UICommandManager.Instance.GetUICommand("Home");

        private static readonly UICommand viewPlanCommand =
            UICommandManager.Instance.GetUICommand("ViewOntoSection");

        private static readonly UICommand viewFlatCommand =
            UICommandManager.Instance.GetUICommand("PlanViewAtPoint");

        #endregion

        #region NamedProjectionView Consts.

        public static readonly NamedProjectionView IsometricProjectionView =
            new NamedProjectionView("Isometric",
                ViewProjection.FixedInstance.Isometric, isometricCommand);

        public static readonly NamedProjectionView TrimetricProjectionView =
            new NamedProjectionView("Trimetric",
                ViewProjection.FixedInstance.Trimetric, trimetricCommand);

        public static readonly NamedProjectionView TopProjectionView =
            new NamedProjectionView("Top",
                ViewProjection.FixedInstance.Top, viewTopCommand);

        public static readonly NamedProjectionView BottomProjectionView =
            new NamedProjectionView("Bottom",
                ViewProjection.FixedInstance.Bottom, viewBottomCommand);

        public static readonly NamedProjectionView LeftProjectionView =
            new NamedProjectionView("Left",
                ViewProjection.FixedInstance.Left, viewLeftCommand);

        public static readonly NamedProjectionView RightProjectionView =
            new NamedProjectionView("Right",
                ViewProjection.FixedInstance.Right, viewRightCommand);

        public static readonly NamedProjectionView FrontProjectionView =
            new NamedProjectionView("Front",
                ViewProjection.FixedInstance.Front, viewFrontCommand);

        public static readonly NamedProjectionView BackProjectionView =
            new NamedProjectionView("Back",
                ViewProjection.FixedInstance.Back, viewBackCommand);

        /// <summary>
        /// Home, Flat and Plan all carry the identity matrix.
        /// </summary>
        public static readonly NamedProjectionView HomeProjectionView =
            new NamedProjectionView("Home", Matrix.Identity, viewHomeCommand);

        public static readonly NamedProjectionView FlatProjectionView =
            new NamedProjectionView("PlanViewAtPoint", Matrix.Identity, viewFlatCommand);

        public static readonly NamedProjectionView PlanProjectionView =
            new NamedProjectionView("PlanView", Matrix.Identity, viewPlanCommand);

        /// <summary>
        /// An empty placeholder with an empty JournalledName and no command, so its Name is empty
        /// and its Icon is null.
        /// </summary>
        public static readonly NamedProjectionView NonStandardProjectionView =
            new NamedProjectionView(string.Empty, Matrix.Identity, null);

        public static readonly IDictionary<string, NamedProjectionView>
            InitialProjectionViews = GetInitialProjectionViews();

        private static readonly IList<NamedProjectionView>
            initialProjectionViewsList = GetInitialProjectionViewsList();

        #endregion

        #region Properties
        /// <summary>
        /// Custom matrices are returned as stored. Standard ones are multiplied by the window's
        /// top-view conversion matrix.
        /// </summary>
        public OblaLio.Geometry.Matrix GetProjection(IInteractionWindow window)
        {
            if (isCustom)
            {
                return projection;
            }
            return projection * window.ViewProjection.TopViewConversionMatrix;
        }

        public OblaLio.Geometry.Matrix GetProjection(
            OblaLio.IEvalContext evalContext)
        {
            if (isCustom)
            {
                return projection;
            }
            // Returns null when no context is given or no ViewProjection can be created from it.
            // Custom views skip both checks.
            if (evalContext == null)
            {
                return null;
            }

            var viewProjection = OblaLio.ViewProjection.Create(evalContext);
            if (viewProjection == null)
            {
                return null;
            }
            return projection * viewProjection.TopViewConversionMatrix;
        }

        /// <summary>
        /// The display name is the command's current Text, or empty when there is no command.
        /// </summary>
        public string Name
        {
            get
            {
                if (command == null)
                {
                    return string.Empty;
                }

                return command.Text;
            }
        }

        public string JournalledName { get; set; }

        public Image Icon
        {
            get
            {
                if (command == null)
                {
                    return null;
                }

                return command.Image;
            }
        }

        public bool IsCustom
        {
            get { return isCustom; }
            set { isCustom = value; }
        }

        /// <summary>
        /// Accepts 0 to 9; anything else, for example 10 or -5, is stored as -1.
        /// </summary>
        public int Shortcut
        {
            get { return shortcut; }
            set
            {
                if (value > -1 && value < 10)
                {
                    shortcut = value;
                }
                else
                {
                    shortcut = -1;
                }
            }
        }

        public INamedView ViewEval
        {
            set { view = value; }
            get { return view; }
        }

        /// <summary>
        /// True for every non-custom view and for a custom view without an INamedView. Otherwise it
        /// is that view's own AutoScale.
        /// </summary>
        public bool AutoScale
        {
            get { return !isCustom || view == null || view.AutoScale; }
        }

        public UICommand Command
        { get { return command; } }

        #endregion

        #region Utility Methods

        #region ToString

        public override string ToString()
        {
            return Name;
        }

        #endregion ToString

        #endregion Utility Methods

        #region  Utility Class

        /// <summary>
        /// Compares views by the INamedView they came from, so wrappers built for the same named
        /// view in different rebuilds count as equal.
        /// </summary>
        public class EquivalentNamedProjectionViewComparer : IEqualityComparer<NamedProjectionView>, IEqualityComparer<object>
        {
            #region Constructor

            private EquivalentNamedProjectionViewComparer()
            {
            }

            #endregion Constructor

            public static EquivalentNamedProjectionViewComparer Instance
            {
                get { return Singleton<EquivalentNamedProjectionViewComparer>.Instance; }
            }

            public bool Equals(NamedProjectionView x, NamedProjectionView y)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }

                if (x == null || y == null)
                {
                    return false;
                }

                // Distinct instances with no view are never equal, even when their matrix and name
                // match.
                return (x.view != null || y.view != null) && x.view == y.view;
            }

            /// <summary>
            /// Hashes agree with Equals: the view's hash when there is one, otherwise the
            /// instance's own default hash.
            /// </summary>
            public int GetHashCode(NamedProjectionView obj)
            {
                if (obj == null)
                {
                    return 0;
                }

                if (obj.view != null)
                {
                    return obj.view.GetHashCode();
                }

                return obj.GetHashCode();
            }

            /// <summary>
            /// Objects that are not both views fall back to object.Equals.
            /// </summary>
            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                var view1 = x as NamedProjectionView;
                var view2 = y as NamedProjectionView;
                if (view1 != null && view2 != null)
                {
                    return Equals(view1, view2);
                }

                return object.Equals(x, y);
            }

            int IEqualityComparer<object>.GetHashCode(object obj)
            {
                var view = obj as NamedProjectionView;
                if (view != null)
                {
                    return GetHashCode(view);
                }

                if (obj != null)
                {
                    return obj.GetHashCode();
                }

                return 0;
            }
        }
        #endregion
    }
}
