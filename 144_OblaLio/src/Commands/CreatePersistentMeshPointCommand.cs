using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes picked mesh points persistent: each becomes a persistent mesh point of its mesh.
    /// </summary>
    public class CreatePersistentMeshPointCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> meshPoints;

        public CreatePersistentMeshPointCommand(IInteractionWindow window, ICollection<IEvaluation> meshPoints)
            : base(window)
        {
            Argument.IsNotNull("meshPoints", meshPoints);
            this.meshPoints = meshPoints;
        }

        /// <summary>The persistent mesh points made, once the command has run.</summary>
        public ICollection<IPersistentMeshPoint> CreatedPoints { get; private set; }

        public string Name
        {
            get { return "Create Persistent Mesh Point"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<IPersistentMeshPoint>();
            foreach (IMeshPoint meshPoint in meshPoints.OfType<IMeshPoint>().Where(p => !(p is IPersistentMeshPoint)))
                created.Add(PersistentMeshPoint.Create(meshPoint));
            CreatedPoints = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
