using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the finish (matte, low, medium or high gloss) of the bodies and meshes selected in the
    /// window, those inside selected parts and components too.
    /// </summary>
    public sealed class SetFinishStyleCommand : WindowCommand, ICommand
    {
        private readonly FinishStyle finish;

        /// <summary>
        /// allFinish is the finish the ribbon gives for the whole selection beside the specific
        /// one (Default: none of its own); it is kept with the command.
        /// </summary>
        public SetFinishStyleCommand(IInteractionWindow window, FinishStyle finish, FinishStyle allFinish)
            : base(window)
        {
            this.finish = finish;
            AllFinish = allFinish;
        }

        public static bool Execute(IInteractionWindow window, FinishStyle finish, FinishStyle allFinish)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new SetFinishStyleCommand(window, finish, allFinish));
        }

        /// <summary>The finish the command was given for the whole selection.</summary>
        public FinishStyle AllFinish { get; private set; }

        public string Name
        {
            get { return "Set Finish Style"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var bodies = new List<INominalBody>();
            var meshes = new List<IMesh>();
            SetRenderingStyleCommand.CollectBodiesAndMeshes(Window.RootContext.Selection ?? new List<IEvaluation>(), bodies, meshes);
            if (bodies.Count == 0 && meshes.Count == 0)
                throw CommandException.Create(Name);
            foreach (INominalBody body in bodies.Where(b => !b.IsDeleted && b.FinishStyle != finish))
                body.FinishStyle = finish;
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted && m.FinishStyle != finish))
                mesh.FinishStyle = finish;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
