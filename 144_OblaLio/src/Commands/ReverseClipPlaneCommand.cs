using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Flips the side clip datum planes keep: those picked (preselected, else selected) that clip
    /// the window, else all its clip datums. When all of them are already flipped they are turned
    /// back, else all are flipped.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ReverseClipPlaneCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IDatumPlanarBase> datums;

        public ReverseClipPlaneCommand(IInteractionWindow window, ICollection<IDatumPlanarBase> datums)
            : base(window)
        {
            this.datums = datums ?? new List<IDatumPlanarBase>();
        }

        /// <summary>
        /// Runs the command for the picked clip datums of the window; the structure tree, when
        /// given, is redrawn.
        /// </summary>
        public static bool Execute(IInteractionWindow window, IStructureView view)
        {
            if (window == null)
                return false;
            bool ok = Session.Current.ExecuteCommand(new ReverseClipPlaneCommand(window, ClipWithPlaneCommand.GetPickedDatums(window)));
            if (view != null)
                view.InvalidateTree(false, true);
            return ok;
        }

        public string Name
        {
            get { return "Reverse Clip Plane"; }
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

            bool inverse = !targets.All(d => clips[d].Inverse);
            foreach (IDatumPlanarBase datum in targets)
            {
                ClipInfo clip = clips[datum];
                clip.Inverse = inverse;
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
