using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes the persistent mesh points given (the masters of occurrences); other objects are
    /// left as they are.
    /// </summary>
    public class DeletePersistentMeshPointCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> points;

        public DeletePersistentMeshPointCommand(IInteractionWindow window, ICollection<IEvaluation> points)
            : base(window)
        {
            Argument.IsNotNull("points", points);
            this.points = points.ToList();
        }

        public string Name
        {
            get { return "Delete Persistent Mesh Point"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IPersistentMeshPoint point in points.OfType<IPersistentMeshPoint>().Select(p => Occurrence.GetMaster(p)).Distinct().ToList())
            {
                if (!point.IsDeleted)
                    point.Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
