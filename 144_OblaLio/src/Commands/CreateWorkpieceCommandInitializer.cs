using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateWorkpieceCommand in the active window: the workpiece made
    /// around the picked bodies and faces and the cushion proportion it was made from.
    /// </summary>
    public class CreateWorkpieceCommandInitializer : EvalTrackerCommandInitializer
    {
        private CreateWorkpieceCommand command;

        public CreateWorkpieceCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> bodyItems, ICollection<SelectionPoint> faceItems,
            IWorkpiece workpiece, double cushionProportion, ICommandInfo info = null)
            : base(true, info)
        {
            BodyItems = bodyItems ?? new List<SelectionPoint>();
            FaceItems = faceItems ?? new List<SelectionPoint>();
            Workpiece = workpiece;
            CushionProportion = cushionProportion;
        }

        /// <summary>The bodies the workpiece is made around, as picked.</summary>
        public ICollection<SelectionPoint> BodyItems { get; private set; }

        /// <summary>The faces the workpiece is made around, as picked.</summary>
        public ICollection<SelectionPoint> FaceItems { get; private set; }

        /// <summary>The workpiece: its type, frame and cushion.</summary>
        public IWorkpiece Workpiece { get; private set; }

        /// <summary>The proportion the cushion was made from.</summary>
        public double CushionProportion { get; private set; }

        /// <summary>The cushion proportion, as the script generators read it.</summary>
        public double Cushion
        {
            get { return CushionProportion; }
        }

        /// <summary>The picked bodies' points, as the script generators read them.</summary>
        public ICollection<SelectionPoint> NomBodiesSelPoints
        {
            get { return BodyItems; }
        }

        /// <summary>The picked faces' points, as the script generators read them.</summary>
        public ICollection<SelectionPoint> NomFacesSelPoints
        {
            get { return FaceItems; }
        }

        /// <summary>The workpiece bodies made, once the command has run (empty before).</summary>
        public ICollection<INominalBody> CreatedNomBodies
        {
            get
            {
                if (command != null && command.CreatedBodies != null)
                    return command.CreatedBodies;
                return new List<INominalBody>();
            }
        }

        public override ICommand GetCommand()
        {
            command = new CreateWorkpieceCommand(InteractionWindow.ActiveWindow, Workpiece,
                SelectionPoint.WalkEvaluations<INominalBody>(BodyItems).ToList(),
                SelectionPoint.WalkEvaluations<INominalFace>(FaceItems).ToList(), CushionProportion);
            return command;
        }
    }
}
