using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Meshes bodies with the analysis mesher: the bodies given (or the bodies of the faces given)
    /// are set to need meshing in their mesh modeler, and the mesh of the window's document is
    /// updated.
    /// </summary>
    public class AmiMeshBodiesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> topologies;

        public AmiMeshBodiesCommand(IInteractionWindow window, ICollection<IEvaluation> topologies)
            : base(window)
        {
            Argument.IsNotNull("topologies", topologies);
            this.topologies = topologies;
        }

        public string Name
        {
            get { return "Mesh Bodies"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> bodies = topologies
                .Where(t => t != null && !t.IsDeleted)
                .Select(t => (IEvaluation)t.GetParentOrSelf<INominalBody>())
                .Where(b => b != null)
                .Distinct()
                .ToList();
            if (bodies.Count == 0)
                throw CommandException.Create(Name);

            foreach (IGrouping<ILorlaLin, IEvaluation> modelerBodies in bodies.GroupBy(AmiMeshHelper.GetMeshModeler))
            {
                if (modelerBodies.Key == null)
                    continue;
                List<IMelmedexTopologyReference> references = modelerBodies.Select(AmiMeshHelper.GetTopologyReference).Where(r => r != null).ToList();
                if (references.Count > 0)
                    modelerBodies.Key.SetBodiesListToNeedsMeshed(references);
            }
            AmiMeshHelper.UpdateMesh(AmiMeshHelper.GetDocument(Window));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
