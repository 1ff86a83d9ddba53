using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns clipping with datum planes on or off in a window: when every datum given already
    /// clips the window they stop clipping, else those that do not yet clip start (on their
    /// positive side, not united). Given no datum, every clip datum of the window stops clipping.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ClipWithPlaneCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IDatumPlanarBase> datums;
        private ClipWithPlaneCommandInitializer initializer;

        public ClipWithPlaneCommand(IInteractionWindow window, ICollection<IDatumPlanarBase> datums)
            : base(window)
        {
            this.datums = datums ?? new List<IDatumPlanarBase>();
        }

        /// <summary>
        /// Runs the command for the preselected datum plane, else the selected ones, else for
        /// none (clipping off); the structure tree, when given, is redrawn.
        /// </summary>
        public static bool Execute(IInteractionWindow window, IStructureView view)
        {
            if (window == null)
                return false;
            bool ok = Session.Current.ExecuteCommand(new ClipWithPlaneCommand(window, GetPickedDatums(window)));
            if (view != null)
                view.InvalidateTree(false, true);
            return ok;
        }

        /// <summary>
        /// The datum planes a clip command of the window works on: the preselected one, else the
        /// selected ones.
        /// </summary>
        internal static List<IDatumPlanarBase> GetPickedDatums(IInteractionWindow window)
        {
            IInteractionContext context = window.RootContext;
            var preselected = context.Preselection as IDatumPlanarBase;
            if (preselected != null)
                return new List<IDatumPlanarBase> { preselected };
            return context.Selection.OfType<IDatumPlanarBase>().Distinct().ToList();
        }

        public string Name
        {
            get { return "Clip with Plane"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ClipDatums clips = Window.ClipDatums;
            if (datums.Count == 0)
                clips.Clear();
            else if (datums.All(clips.ContainsKey))
            {
                foreach (IDatumPlanarBase datum in datums)
                    clips.Remove(datum);
            }
            else
            {
                foreach (IDatumPlanarBase datum in datums.Where(d => !d.IsDeleted && !clips.ContainsKey(d)))
                    clips.Add(datum, new ClipInfo(false, false));
            }
            Window.UpdateScenes();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #region ICommandReplayable Members

        public IHasExecutableCommand StartExecutableCommand()
        {
            if (datums.Count == 1)
                initializer = new ClipWithPlaneCommandInitializer(Window, datums.First() as IDatum);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}
