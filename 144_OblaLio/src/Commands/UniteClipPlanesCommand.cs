using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Joins clip datum planes into one union (the scene keeps what any of them keeps) or parts
    /// them again: those picked (preselected and selected) that clip the window, else all its
    /// clip datums. When all of them are already united they are parted, else all are united.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class UniteClipPlanesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IDatumPlanarBase> datums;

        public UniteClipPlanesCommand(IInteractionWindow window, ICollection<IDatumPlanarBase> datums)
            : base(window)
        {
            this.datums = datums ?? new List<IDatumPlanarBase>();
        }

        /// <summary>Runs the command for the picked clip datums of the window.</summary>
        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            IInteractionContext context = window.RootContext;
            var picked = context.Selection.OfType<IDatumPlanarBase>().ToList();
            var preselected = context.Preselection as IDatumPlanarBase;
            if (preselected != null && !picked.Contains(preselected))
                picked.Add(preselected);
            return Session.Current.ExecuteCommand(new UniteClipPlanesCommand(window, picked));
        }

        public string Name
        {
            get { return "Unite Clip Planes"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ClipDatums clips = Window.ClipDatums;
            List<IDatumPlanarBase> targets = datums.Where(clips.ContainsKey).ToList();
            if (targets.Count == 0)
                targets = clips.Keys.ToList();
            if (targets.Count == 0)
                return;

            bool union = !targets.All(d => clips[d].Union);
            foreach (IDatumPlanarBase datum in targets)
            {
                ClipInfo clip = clips[datum];
                clip.Union = union;
                clips[datum] = clip;
            }
            Window.UpdateScenes();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
