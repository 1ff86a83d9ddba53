using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a TransformSectionPlaneCommand: the transform the sketch plane was
    /// moved by. Replayed, it moves the active window's section plane by it.
    /// </summary>
    public class TransformSectionPlaneCommandInitializer : EvalTrackerCommandInitializer
    {
        public TransformSectionPlaneCommandInitializer(Matrix matrix, ICommandInfo info = null)
            : base(true, info)
        {
            Matrix = matrix ?? Matrix.Identity;
            Name = "Move Sketch Plane";
        }

        /// <summary>The transform the sketch plane is moved by.</summary>
        public Matrix Matrix { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            var command = new TransformSectionPlaneCommand(window);
            command.Update(window, new List<IEvaluation>(), Matrix, new List<IEvaluation>(), new TransformCommandOptions(),
                SectionPlaneHelper.GetSectionDatumForTransform(window), true);
            return command;
        }
    }
}
