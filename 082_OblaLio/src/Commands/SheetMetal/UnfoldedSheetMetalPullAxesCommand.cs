using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Pulls axes (of holes and cutouts in the flat sheet) of an unfolded (flat) sheet metal part,
    /// as the pull tool does on such a part: the faces of each axis move by the distance along the
    /// direction (PullAxesCommand with the same arguments).
    /// </summary>
    public class UnfoldedSheetMetalPullAxesCommand : ICommand
    {
        private readonly PullAxesCommand pullAxesCommand;

        public UnfoldedSheetMetalPullAxesCommand(IInteractionWindow window, double distance, Direction direction, ICollection<IDatumAxis> axes, bool allFaces, bool copy,
            bool symmetric, ExtrudeType extrudeType)
        {
            Argument.IsNotNull("window", window);
            pullAxesCommand = new PullAxesCommand(window, distance, direction, axes, allFaces, copy, symmetric, extrudeType);
        }

        /// <summary>The pull's extrude type.</summary>
        public ExtrudeType ExtrudeType
        {
            get { return pullAxesCommand.ExtrudeType; }
        }

        /// <summary>The faces moved and bodies made, once the command has run.</summary>
        public PullResults Results
        {
            get { return pullAxesCommand.Results; }
        }

        public string Name
        {
            get { return pullAxesCommand.Name; }
        }

        public bool IsAborted
        {
            get { return pullAxesCommand.IsAborted; }
        }

        public void Prepare()
        {
            pullAxesCommand.Prepare();
        }

        public void Apply()
        {
            pullAxesCommand.Apply();
        }

        public void Complete()
        {
            pullAxesCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            pullAxesCommand.Finally(succeeded);
        }
    }
}
