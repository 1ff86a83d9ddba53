using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Excludes bodies from planar clipping, or takes them back: the bodies of the window's
    /// selection (those inside selected parts and components too), else of what is under the
    /// cursor. When any of them is already excluded all are taken back, else all are excluded.
    /// </summary>
    public sealed class SkipClipCommand : WindowCommand, ICommand
    {
        public SkipClipCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new SkipClipCommand(window));
        }

        public string Name
        {
            get { return "Exclude from Planar Clipping"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IEvaluation> selection = Window.RootContext.Selection;
            IEvaluation preselection = Window.RootContext.Preselection;
            ICollection<IEvaluation> targets = selection != null && selection.Count > 0 ? selection
                : preselection != null ? new List<IEvaluation> { preselection } : new List<IEvaluation>();
            var bodies = new List<INominalBody>();
            SetRenderingStyleCommand.CollectBodiesAndMeshes(targets, bodies, new List<IMesh>());
            bodies.RemoveAll(b => b.IsDeleted);
            if (bodies.Count == 0)
                throw CommandException.Create(Name);

            bool excluded = bodies.Any(b => AppearanceHelper.GetSkipClip(b));
            foreach (INominalBody body in bodies)
            {
                if (excluded)
                    AppearanceHelper.RemoveSkipClip(body);
                else
                    AppearanceHelper.SetSkipClip(body);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
