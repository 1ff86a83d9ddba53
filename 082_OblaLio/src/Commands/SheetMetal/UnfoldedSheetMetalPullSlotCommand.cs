using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Pulls axes (of holes in the flat sheet) of an unfolded (flat) sheet metal part into slots,
    /// as the pull and revolve tools do on such a part: the faces of each axis are swept along a
    /// translation or a turn about an axis (PullSlotCommand with the same arguments).
    /// </summary>
    public class UnfoldedSheetMetalPullSlotCommand : ICommand
    {
        private readonly PullSlotCommand pullSlotCommand;

        /// <summary>A slot turning about rotationAxis by angle, or, without an axis, along the translation.</summary>
        public UnfoldedSheetMetalPullSlotCommand(ICollection<IDatumAxis> axes, ILine rotationAxis, double angle, Vector? translation, bool symmetric, ExtrudeType extrudeType,
            IInteractionWindow window)
        {
            Argument.IsNotNull("window", window);
            pullSlotCommand = new PullSlotCommand(axes, rotationAxis, angle, translation, symmetric, extrudeType, window);
        }

        /// <summary>The faces swept and bodies made, once the command has run.</summary>
        public PullResults Results
        {
            get { return pullSlotCommand.Results; }
        }

        public string Name
        {
            get { return pullSlotCommand.Name; }
        }

        public bool IsAborted
        {
            get { return pullSlotCommand.IsAborted; }
        }

        public void Prepare()
        {
            pullSlotCommand.Prepare();
        }

        public void Apply()
        {
            pullSlotCommand.Apply();
        }

        public void Complete()
        {
            pullSlotCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            pullSlotCommand.Finally(succeeded);
        }
    }
}
