using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the opacity (the alpha, 0 to 255) of the selected objects and keeps their colors: a face, edge or
    /// body changes its body's color, a layer or other object its own. With nothing selected it is the alpha of
    /// the window's selected color.
    /// </summary>
    public class SetOpacityCommand : PresentationCommand
    {
        private readonly int alpha;

        public SetOpacityCommand(IInteractionWindow window, int alpha)
            : base(window)
        {
            this.alpha = alpha < 0 ? 0 : (alpha > 255 ? 255 : alpha);
        }

        public static bool Execute(IInteractionWindow window, int alpha)
        {
            return Session.Current.ExecuteCommand(new SetOpacityCommand(window, alpha));
        }

        /// <summary>
        /// Runs the opacity step of a journal: the alpha.
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            string[] parameters = e.Parameters;
            if (parameters.Length < 1 || InteractionWindow.ActiveWindow == null)
                return;
            Execute(InteractionWindow.ActiveWindow, int.Parse(parameters[0], CultureInfo.InvariantCulture));
        }

        public override string Name
        {
            get { return "Set Opacity"; }
        }

        public override void Apply()
        {
            ICollection<IEvaluation> selection = RootContext.Selection;
            if (selection.Count == 0)
            {
                Color selected = RootContext.SelectedColor.IsEmpty ? RootContext.CurrentLayer.Color : RootContext.SelectedColor;
                RootContext.SelectedColor = Color.FromArgb(alpha, selected);
                return;
            }

            IHasVisualOverride overrides = VisualOverrides;
            HashSet<IEvaluation> done = new HashSet<IEvaluation>();
            foreach (IEvaluation eval in new List<IEvaluation>(selection))
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                IEvaluation target = Occurrence.GetMaster(eval);
                if (target is INominalFace)
                    target = ((INominalFace)target).Parent;
                else if (target is INominalEdge)
                    target = ((INominalEdge)target).Parent;
                IHasColor hasColor = target as IHasColor;
                if (hasColor == null || !done.Add(target))
                    continue;
                Color color = AppearanceHelper.GetColor(hasColor, overrides);
                ILayer layer = target as ILayer;
                if (layer != null)
                    layer.Color = Color.FromArgb(alpha, layer.Color);
                else
                    AppearanceHelper.SetColor(hasColor, Color.FromArgb(alpha, color), overrides);
            }
        }
    }
}
