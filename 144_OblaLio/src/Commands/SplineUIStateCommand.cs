using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records a step of the spline handler (a picked point) as a command, so that under feature
    /// tracking it is tracked and undone with the feature: the step from the old to the new handler
    /// state goes on the undo list and the handler takes the new state as its last recorded one.
    /// </summary>
    public sealed class SplineUIStateCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly SplineHandler handler;
        private readonly SketchHandlerState oldState;
        private readonly SketchHandlerState newState;
        private SplineUIStateCommandInitializer initializer;

        public SplineUIStateCommand(IInteractionWindow window, SplineHandler handler, SketchHandlerState oldState, SketchHandlerState newState)
            : base(window)
        {
            Argument.IsNotNull("handler", handler);
            this.handler = handler;
            this.oldState = oldState;
            this.newState = newState;
        }

        public string Name
        {
            get { return "Spline"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            UIStateChangeHelper.AddUIStateUndoAction(this.handler, this.oldState, this.newState);
            this.handler.RestoreState(this.newState);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new SplineUIStateCommandInitializer(this.handler, this.oldState, this.newState);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
