using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Repairs an open body whose faces cross one another: the chosen faces are taken out into a
    /// body of their own and united back with the rest, so each side is cut where the other meets
    /// it and what is left stitches into one closed body. Fails (and is undone) when the result
    /// is not one closed body.
    /// </summary>
    public sealed class RepairOpenBodyCommand : WindowCommand, ICommand
    {
        private readonly INominalBody body;
        private readonly ICollection<INominalFace> faces;

        public RepairOpenBodyCommand(IInteractionWindow window, INominalBody body, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("body", body);
            Argument.IsNotNull("faces", faces);
            this.body = body;
            this.faces = faces;
        }

        /// <summary>
        /// Whether the selection is faces (some, not all) of one open, unlocked body: then the
        /// body and the faces.
        /// </summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out INominalBody body, out ICollection<INominalFace> faces)
        {
            body = null;
            faces = null;
            if (selection == null || selection.Count == 0 || !selection.All(e => e is INominalFace))
                return false;

            List<INominalFace> selectedFaces = selection.Cast<INominalFace>().ToList();
            List<INominalBody> bodies = selectedFaces.Select(f => f.Parent).Distinct().ToList();
            if (bodies.Count != 1)
                return false;
            INominalBody selectedBody = bodies[0];
            if (selectedBody.IsLocked || selectedBody.Form.Body.IsClosedBody || selectedFaces.Count >= selectedBody.Faces.Count)
                return false;

            body = selectedBody;
            faces = selectedFaces;
            return true;
        }

        /// <summary>The repaired body, once the command has run.</summary>
        public INominalBody RepairedBody { get; private set; }

        public string Name
        {
            get { return "Repair Open Body"; }
        }

        public void Prepare()
        {
            if (body.IsDeleted || faces.Count == 0 || faces.Any(f => f.IsDeleted))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            INominalBody master = Occurrence.GetMaster(body);
            ICollection<INominalFace> masterFaces = faces.Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            if (masterFaces.Count >= master.Faces.Count)
                throw CommandException.Create(Name);

            INominalBody separated = master.SeparateFaces(masterFaces, false, null);
            if (separated == null)
                throw CommandException.Create(Name);

            if (!FaceRelationship.UniteTwoBodiesToClosedBody(master, separated, true, new ModelerStatus(false)))
                throw CommandException.Create(Name);
            if (!separated.IsDeleted)
                separated.Delete();
            RepairedBody = master;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
