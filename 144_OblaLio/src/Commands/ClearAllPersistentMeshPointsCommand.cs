using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes every persistent mesh point of the meshes of the selection (a selected mesh, or the
    /// mesh a selected mesh point or persistent point belongs to).
    /// </summary>
    public class ClearAllPersistentMeshPointsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> selection;

        public ClearAllPersistentMeshPointsCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window)
        {
            Argument.IsNotNull("selection", selection);
            this.selection = selection.ToList();
        }

        public string Name
        {
            get { return "Clear Persistent Mesh Points"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var meshes = new HashSet<IMesh>();
            foreach (IEvaluation eval in selection)
            {
                if (eval is IMesh mesh)
                    meshes.Add(Occurrence.GetMaster(mesh));
                else if (eval is IMeshPoint meshPoint && meshPoint.Parent != null)
                    meshes.Add(Occurrence.GetMaster(meshPoint.Parent));
            }
            foreach (IMesh mesh in meshes)
            {
                foreach (IPersistentMeshPoint point in mesh.GetChildren<IPersistentMeshPoint>().ToList())
                {
                    if (!point.IsDeleted)
                        point.Delete();
                }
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
