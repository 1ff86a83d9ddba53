using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Groups coaxial faces: the selected faces (their masters), two or more of one part that share
    /// an axis, become a coaxial face group of that part under a new unique group name.
    /// </summary>
    public sealed class CreateCoaxialFaceGroupCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;

        public CreateCoaxialFaceGroupCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
        }

        /// <summary>
        /// The faces of the selection (their masters), when there are two or more, all of one part
        /// and coaxial. False otherwise.
        /// </summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICollection<INominalFace> faces)
        {
            faces = null;
            if (selection == null)
                return false;
            List<INominalFace> found = selection.OfType<INominalFace>().Select(f => Occurrence.GetMaster(f)).Where(f => !f.IsDeleted && f.Parent != null).Distinct().ToList();
            if (found.Count < 2 || found.Select(f => f.Parent.Parent).Distinct().Count() != 1)
                return false;
            if (!RemoveMergeableEdgesHelper.IsCoaxialGeometries(found))
                return false;
            faces = found;
            return true;
        }

        /// <summary>The group made; null before the command runs.</summary>
        public ICoaxialFaceGroup Result { get; private set; }

        public string Name
        {
            get { return "Create Coaxial Group"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> alive = this.faces.Where(f => f != null && !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            if (alive.Count < 2)
                throw CommandException.Create(Name);
            IPart part = alive[0].Parent.Parent;
            string name = Names.GetUniqueName(part.GetChildren<ICoaxialFaceGroup>().Select(g => g.Name), ObjectNameFactory.Instance.GetName(ObjectNameType.Group));
            Result = CoaxialFaceGroup.Create(part, alive, name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
