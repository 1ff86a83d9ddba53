using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplineUIStateCommand: the points picked so far (as the handler's
    /// selection points, the last one the new pick) and the spline's vertices after the step.
    /// </summary>
    public class SplineUIStateCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly SplineHandler handler;
        private readonly SketchHandlerState oldState;
        private readonly SketchHandlerState newState;

        public SplineUIStateCommandInitializer(SplineHandler handler, SketchHandlerState oldState, SketchHandlerState newState, ICommandInfo info = null)
            : base(false, info)
        {
            Argument.IsNotNull("handler", handler);
            this.handler = handler;
            this.oldState = oldState;
            this.newState = newState;
            SelectionPoints = new List<SelectionPoint>(handler.SelectionPoints);
            Vertices = newState.Vertices == null ? new List<Point3D>() : new List<Point3D>(newState.Vertices);
        }

        /// <summary>The points picked so far; the last is the pick of this step.</summary>
        public IList<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The spline's vertices after the step; the last is the picked position.</summary>
        public IList<Point3D> Vertices { get; private set; }

        public override ICommand GetCommand()
        {
            return new SplineUIStateCommand(InteractionWindow.ActiveWindow, this.handler, this.oldState, this.newState);
        }
    }
}
