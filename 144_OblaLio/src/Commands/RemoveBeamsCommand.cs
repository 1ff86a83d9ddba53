using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes beams: the beam objects are deleted, the curves and edges they ran along stay.
    /// </summary>
    public sealed class RemoveBeamsCommand : ICommand
    {
        private readonly ICollection<IBeam> beams;

        public RemoveBeamsCommand(ICollection<IBeam> beams)
        {
            Argument.IsNotNull("beams", beams);
            this.beams = beams;
        }

        /// <summary>
        /// The live beams of the selection; false when there are none.
        /// </summary>
        public static bool TryGetArguments(IDesignContext context, IEnumerable<IEvaluation> selection, out ICollection<IBeam> beams)
        {
            beams = null;
            if (context == null || selection == null)
                return false;
            List<IBeam> found = selection.OfType<IBeam>().Where(beam => !beam.IsDeleted).Distinct().ToList();
            if (found.Count == 0)
                return false;
            beams = found;
            return true;
        }

        public string Name
        {
            get { return Properties.NameResources.Beams; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IBeam beam in beams)
            {
                if (beam != null && !beam.IsDeleted)
                    beam.Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
