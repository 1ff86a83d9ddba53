using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateDatumPointCommand in the active window: the part, the point, the
    /// reference selection points and pin reference it was made from, and whether the new datum
    /// point is selected.
    /// </summary>
    public class CreateDatumPointCommandInitializer : EvalTrackerCommandInitializer
    {
        private CreateDatumPointCommand command;

        public CreateDatumPointCommandInitializer(IPart part, Point3D point, ICollection<SelectionPoint> refSelectionPoints,
            IPinReferenceInfo pinReferenceInfo, bool select, ICommandInfo info = null)
            : base(true, info)
        {
            Part = part;
            Point = point;
            RefSelectionPoints = refSelectionPoints;
            PinReferenceInfo = pinReferenceInfo;
            Select = select;
        }

        /// <summary>The part the datum point goes in.</summary>
        public IPart Part { get; private set; }

        /// <summary>Where the datum point is.</summary>
        public Point3D Point { get; private set; }

        /// <summary>The selection points the datum point was made from; null when made from a bare point.</summary>
        public ICollection<SelectionPoint> RefSelectionPoints { get; private set; }

        /// <summary>Where on its single reference the datum point is pinned; null when not pinned.</summary>
        public IPinReferenceInfo PinReferenceInfo { get; private set; }

        /// <summary>Whether the new datum point becomes the selection.</summary>
        public bool Select { get; private set; }

        /// <summary>The datum point made, once the command has run.</summary>
        public IDatumPoint CreatedPoint
        {
            get { return command == null ? null : command.Result; }
        }

        public override ICommand GetCommand()
        {
            command = new CreateDatumPointCommand(InteractionWindow.ActiveWindow, Part, Point, RefSelectionPoints, PinReferenceInfo, Select);
            return command;
        }
    }
}
