using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Relates faces that together make one coaxial surface (a cylinder split into pieces...): the
    /// selected faces (their masters), two or more of one body, coaxial and in no composite
    /// relationship yet, get a composite face relationship about the axis of the first face.
    /// </summary>
    public sealed class CreateCompositeFaceRelationshipCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;

        public CreateCompositeFaceRelationshipCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
        }

        /// <summary>
        /// The faces of the selection (their masters), when there are two or more of one body,
        /// coaxial, with an axis and none in a composite relationship. False otherwise.
        /// </summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICollection<INominalFace> faces)
        {
            faces = null;
            if (selection == null)
                return false;
            List<INominalFace> found = selection.OfType<INominalFace>().Select(f => Occurrence.GetMaster(f)).Where(f => !f.IsDeleted && f.Parent != null).Distinct().ToList();
            if (found.Count < 2 || found.Select(f => f.Parent).Distinct().Count() != 1)
                return false;
            if (found.Any(f => CompositeRelationshipHelper.FindFaceRelationship(f) != null || GetAxis(f) == null))
                return false;
            if (!RemoveMergeableEdgesHelper.IsCoaxialGeometries(found))
                return false;
            faces = found;
            return true;
        }

        /// <summary>The relationship made; null before the command runs.</summary>
        public ICompositeFaceRelationship Result { get; private set; }

        public string Name
        {
            get { return "Create Composite Face Relationship"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> alive = this.faces.Where(f => f != null && !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            IHasAxisGeometry axis = alive.Count < 2 ? null : GetAxis(alive[0]);
            if (axis == null)
                throw CommandException.Create(Name);
            Result = CompositeFaceRelationship.Create(alive[0].Parent.Parent, alive, axis.Origin, axis.Direction);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static IHasAxisGeometry GetAxis(INominalFace face)
        {
            return face.ModelerFace == null ? null : face.ModelerFace.GetGeometry<IHasAxisGeometry>();
        }
    }
}
