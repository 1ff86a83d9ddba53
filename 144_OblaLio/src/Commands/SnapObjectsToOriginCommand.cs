using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Snaps objects to the world origin: the selected coordinate system and the objects selected
    /// with it are moved together so that the coordinate system's frame lands on the world frame.
    /// The move is a TransformCommand (no copy).
    /// </summary>
    public sealed class SnapObjectsToOriginCommand : WindowCommand, ICommand
    {
        private readonly ICoordinateSystem coordinateSystem;
        private readonly ICollection<IEvaluation> evals;
        private TransformCommand transformCommand;

        public SnapObjectsToOriginCommand(IInteractionWindow window, ICoordinateSystem coordinateSystem, ICollection<IEvaluation> evals)
            : base(window)
        {
            Argument.IsNotNull("coordinateSystem", coordinateSystem);
            this.coordinateSystem = coordinateSystem;
            this.evals = evals ?? new List<IEvaluation> { coordinateSystem };
        }

        /// <summary>
        /// The one coordinate system of the selection and everything selected (the coordinate
        /// system with it). False when the selection holds no coordinate system or more than one.
        /// </summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICoordinateSystem coordinateSystem, out ICollection<IEvaluation> evals)
        {
            coordinateSystem = null;
            evals = null;
            if (selection == null)
                return false;
            List<ICoordinateSystem> systems = selection.OfType<ICoordinateSystem>().Where(c => !c.IsDeleted).ToList();
            if (systems.Count != 1)
                return false;
            coordinateSystem = systems[0];
            evals = selection.Where(e => e != null && !e.IsDeleted).ToList();
            return true;
        }

        public string Name
        {
            get { return "Snap Objects To Origin"; }
        }

        public void Prepare()
        {
            if (coordinateSystem.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            Matrix transform = Matrix.CreateTransformToFrame(coordinateSystem.Frame).Inverse;
            if (transform.IsIdentity)
                return;
            transformCommand = new TransformCommand(Window, Window.RootContext, evals, transform, new List<IEvaluation>(), new TransformCommandOptions(false, false, false));
            transformCommand.Prepare();
            transformCommand.Apply();
        }

        public void Complete()
        {
            if (transformCommand != null)
                transformCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            if (transformCommand != null)
                transformCommand.Finally(succeeded);
        }
    }
}
