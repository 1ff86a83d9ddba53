using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates or changes a named view (view state).
    /// </summary>
    public class CreateOrModifyNamedViewCommand
    {
        private const string JournalCommand = "CreateOrModifyNamedViewCommand";

        /// <summary>
        /// The name of the command that renames a named view.
        /// </summary>
        public static string RenameNamedViewString
        {
            get { return Properties.Resources.RenameViewCommandName; }
        }

        /// <summary>
        /// Gives the view a new name. Returns false, changing nothing, when the view is gone or
        /// another of the views already has the name.
        /// </summary>
        public static bool TryChangeViewStateName(INamedView view, IList<INamedView> views, string name)
        {
            if (view == null || view.IsDeleted)
                return false;

            foreach (var other in views)
            {
                if (!ReferenceEquals(other, view) && other.Name == name)
                    return false;
            }

            view.Name = name;
            return true;
        }

        /// <summary>
        /// Makes the view the arguments describe (a new one, taking the window's present orientation) or
        /// changes the existing one (replace stores the present orientation, properties keep the view's), as
        /// one command of the window's root; the step is journaled unless a journal is being replayed.
        /// Returns false when there is no window or the view to change is gone.
        /// </summary>
        public static bool Execute(IInteractionWindow window, CreateOrModifyNamedViewCommandArgs args)
        {
            if (window == null || args == null)
                return false;
            if (!JournalManager.Instance.IsJournalRunning)
                JournalManager.Instance.WriteJournalStepLine(string.Empty, JournalCommand, args.ToXml());
            return Session.Current.ExecuteCommand(new NamedViewChange(window, args));
        }

        /// <summary>
        /// The journal's form: the arguments as ToXml wrote them.
        /// </summary>
        public static bool Execute(IInteractionWindow window, string xml)
        {
            return Execute(window, CreateOrModifyNamedViewCommandArgs.FromXml(xml));
        }

        class NamedViewChange : PresentationCommand
        {
            private readonly CreateOrModifyNamedViewCommandArgs args;

            public NamedViewChange(IInteractionWindow window, CreateOrModifyNamedViewCommandArgs args)
                : base(window)
            {
                this.args = args;
            }

            public override string Name
            {
                get { return "Create or Modify Named View"; }
            }

            public override void Apply()
            {
                var root = Window.Object as IEvaluation;
                if (root == null)
                    return;

                var views = NamedViewHelper.GetOrCreateViews(root, root is OblaLio.Drawing.IDrawingSheet);
                INamedView view = null;
                if (args.ViewIndex >= 0)
                    NamedProjectionView.TryGetNamedViewFromIndex(root, args.ViewIndex, out view);
                else if ((args.Operation & ViewStateFormMode.Create) == 0)
                    view = views.FirstOrDefault(v => !v.IsDeleted && v.Name == args.Name);

                Matrix matrix = Window.ActiveView.Projection;
                var part = root as IPart;
                IList<IHasVisibility> visibilityObjects = part != null ? NamedProjectionView.GetVisibilityObjects(part) : null;
                if (view == null)
                {
                    if ((args.Operation & ViewStateFormMode.Create) == 0)
                        return;
                    view = NamedView.Create(root, args.Name, args.StoreOrientation ? matrix : null, true, false,
                        args.StoreEntityVisibility, args.StoreEntityAppearance, args.RestoreBehavior, visibilityObjects);
                    if (view == null)
                        return;
                    views = root.GetChildren<INamedView>();
                }
                else if ((args.Operation & ViewStateFormMode.Replace) == 0)
                {
                    // Changing the properties keeps the orientation the view holds.
                    matrix = view.Matrix ?? matrix;
                }

                TryChangeViewStateProperties(OblaLio.Presentation.GetPresentation(root), view, views, matrix, args.Name,
                    args.Shortcut, args.RestoreBehavior, args.StoreEntityVisibility, args.StoreEntityAppearance,
                    args.StoreLayerVisibility, args.StoreLayerGraphics, args.StoreOrientation, visibilityObjects);
            }
        }

        /// <summary>
        /// Rewrites an existing view: its name, orientation, shortcut and restore behavior, and what
        /// it stores. Entity visibility is read from the visibility objects and layer state from the
        /// presentation now, as a new view reads them; a store flag that is false drops what the view
        /// held. Returns false, changing nothing, when the view is gone or another of the views
        /// already has the name.
        /// </summary>
        public static bool TryChangeViewStateProperties(IPresentation presentation, INamedView view, IList<INamedView> views,
            Matrix matrix, string name, int shortcut, RestoreVisibilityBehavior restoreBehavior, bool storeEntityVisibility,
            bool storeEntityAppearance, bool storeLayerVisibility, bool storeLayerGraphics, bool storeOrientation,
            IList<IHasVisibility> visibilityObjects)
        {
            if (presentation == null || view == null || view.IsDeleted)
                return false;

            foreach (var other in views)
            {
                if (!ReferenceEquals(other, view) && other.Name == name)
                    return false;
            }

            view.Name = name;
            view.Matrix = storeOrientation ? matrix : null;
            view.Shortcut = shortcut;
            view.RestoreBehavior = restoreBehavior;
            // Entity appearance is not stored by a view (a new view ignores the flag as well).
            view.EntityVisibilityTable = storeEntityVisibility ? NamedView.GetEntityVisibilityTable(presentation, visibilityObjects) : null;

            var names = new List<string>();
            var visibility = new List<bool>();
            var colors = new List<Color>();
            var lineStyles = new List<LineStyleId>();
            var lineWeights = new List<LineWeight>();
            if (storeLayerVisibility || storeLayerGraphics)
            {
                foreach (var layer in presentation.Layers)
                {
                    names.Add(layer.Name);
                    visibility.Add(layer.IsVisible);
                    colors.Add(layer.Color);
                    lineStyles.Add(layer.LineStyle.StyleId);
                    lineWeights.Add(layer.LineWeight);
                }
            }

            view.LayerNamesList = names;
            view.LayerVisibilityList = storeLayerVisibility ? visibility : null;
            view.LayerColorList = storeLayerGraphics ? colors : null;
            view.LayerLineStyleList = storeLayerGraphics ? lineStyles : null;
            view.LayerLineWeightList = storeLayerGraphics ? lineWeights : null;
            return true;
        }
    }
}
