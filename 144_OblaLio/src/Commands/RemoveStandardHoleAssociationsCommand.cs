using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes the standard-hole association of holes: their hole objects are deleted, the faces
    /// of the holes stay as plain faces of their bodies.
    /// </summary>
    public sealed class RemoveStandardHoleAssociationsCommand : WindowCommand, ICommand
    {
        private readonly GeometryCommandOptions options;
        private readonly ICollection<INominalHole> holes;

        public RemoveStandardHoleAssociationsCommand(IInteractionWindow window, GeometryCommandOptions options, ICollection<INominalHole> holes)
            : base(window)
        {
            Argument.IsNotNull("holes", holes);
            this.options = options;
            this.holes = holes;
        }

        /// <summary>
        /// The hole objects of the selection; false when it holds none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<INominalHole> holes)
        {
            holes = selection == null ? new List<INominalHole>() : selection.OfType<INominalHole>().Where(h => !h.IsDeleted).Distinct().ToList();
            return holes.Count > 0;
        }

        /// <summary>What the command keeps beside its change.</summary>
        public GeometryCommandOptions Options
        {
            get { return options; }
        }

        #region ICommand Members

        public string Name
        {
            get { return Properties.NameResources.Holes; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalHole hole in holes)
            {
                if (hole != null && !hole.IsDeleted)
                    Occurrence.GetMaster(hole).Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }
}
