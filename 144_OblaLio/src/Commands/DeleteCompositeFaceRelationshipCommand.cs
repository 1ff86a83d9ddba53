using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes composite face relationships (the relationships, not their faces).
    /// </summary>
    public sealed class DeleteCompositeFaceRelationshipCommand : WindowCommand, ICommand
    {
        private readonly ICollection<ICompositeFaceRelationship> relationships;

        public DeleteCompositeFaceRelationshipCommand(IInteractionWindow window, ICollection<ICompositeFaceRelationship> relationships)
            : base(window)
        {
            Argument.IsNotNull("relationships", relationships);
            this.relationships = relationships;
        }

        /// <summary>
        /// The composite face relationships selected, or holding a selected face. False when there
        /// are none.
        /// </summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICollection<ICompositeFaceRelationship> relationships)
        {
            relationships = null;
            if (selection == null)
                return false;
            var found = new List<ICompositeFaceRelationship>();
            foreach (IEvaluation eval in selection.Where(e => e != null).Select(e => Occurrence.GetMaster(e)))
            {
                var relationship = eval as ICompositeFaceRelationship;
                var face = eval as INominalFace;
                if (relationship == null && face != null)
                    relationship = CompositeRelationshipHelper.FindFaceRelationship(face);
                if (relationship != null && !relationship.IsDeleted && !found.Contains(relationship))
                    found.Add(relationship);
            }
            if (found.Count == 0)
                return false;
            relationships = found;
            return true;
        }

        public string Name
        {
            get { return "Remove Composite Face Relationship"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ICompositeFaceRelationship> alive = this.relationships.Where(r => r != null && !r.IsDeleted).ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            foreach (ICompositeFaceRelationship relationship in alive)
                relationship.Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
