using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the line style of the selected objects (of the body of a selected face or edge); null removes their
    /// own style, so that they take their layer's. With nothing selected it sets the current layer's style.
    /// </summary>
    public class SetLineStyleCommand : PresentationCommand
    {
        private readonly ILineStyle lineStyle;

        public SetLineStyleCommand(IInteractionWindow window, ILineStyle lineStyle)
            : base(window)
        {
            this.lineStyle = lineStyle;
        }

        public static bool Execute(IInteractionWindow window, ILineStyle lineStyle)
        {
            return Session.Current.ExecuteCommand(new SetLineStyleCommand(window, lineStyle));
        }

        /// <summary>
        /// Runs the line style step of a journal: the style's canonical name (a system style), the name of a
        /// style of the window's presentation, or <see cref="LineStyle.EmptyType"/> for none.
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            string[] parameters = e.Parameters;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (parameters.Length < 1 || window == null)
                return;
            Execute(window, FindLineStyle(window, parameters[0]));
        }

        private static ILineStyle FindLineStyle(IInteractionWindow window, string name)
        {
            if (string.IsNullOrEmpty(name) || name == LineStyle.EmptyType)
                return null;
            SystemLineStyleId.SystemLineStyleType type;
            if (LineStyle.LineStyleTypeAssociation.TryGetValue(name, out type))
                return LineStyle.GetDefaultStyle(type);
            foreach (ICustomLineStyle custom in window.RootContext.Presentation.LineStyles)
            {
                if (custom.Name == name)
                    return custom;
            }
            return null;
        }

        public override string Name
        {
            get { return "Set Line Style"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            ICollection<IEvaluation> selection = RootContext.Selection;
            if (selection.Count == 0)
            {
                if (lineStyle != null)
                    AppearanceHelper.SetLineStyle(RootContext.CurrentLayer, lineStyle, null);
                return;
            }
            foreach (IHasLayer layered in GetLayeredObjects(selection))
            {
                IHasLineStyle hasLineStyle = layered as IHasLineStyle;
                if (hasLineStyle != null && hasLineStyle.IsReadOnly)
                    continue;
                if (layered is ILayer)
                {
                    // A layer's own style cannot be removed.
                    if (lineStyle != null)
                        AppearanceHelper.SetLineStyle(layered, lineStyle, null);
                    continue;
                }
                AppearanceHelper.SetLineStyle(layered, lineStyle, overrides);
            }
        }

        /// <summary>
        /// The objects that carry the style of the selected ones: a face's or an edge's body, else the nearest
        /// object with a layer (each once).
        /// </summary>
        internal static ICollection<IHasLayer> GetLayeredObjects(IEnumerable<IEvaluation> selection)
        {
            List<IHasLayer> result = new List<IHasLayer>();
            HashSet<IHasLayer> seen = new HashSet<IHasLayer>();
            foreach (IEvaluation eval in selection)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                IEvaluation master = Occurrence.GetMaster(eval);
                IHasLayer layered;
                IHasParentColorOverride hasParentColor = master as IHasParentColorOverride;
                if (hasParentColor != null)
                    layered = hasParentColor.Parent as IHasLayer;
                else
                    layered = AppearanceHelper.GetLayeredParentOrSelf(master);
                if (layered != null && seen.Add(layered))
                    result.Add(layered);
            }
            return result;
        }
    }
}
