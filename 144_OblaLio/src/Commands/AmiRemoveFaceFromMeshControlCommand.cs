using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes faces and edges (a body: all its faces and edges) out of every mesh control that
    /// holds them - size, mapped mesh (face style), boundary layer and match controls; a control
    /// left with nothing is deleted.
    /// </summary>
    public class AmiRemoveFaceFromMeshControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> objects;

        public AmiRemoveFaceFromMeshControlCommand(IInteractionWindow window, ICollection<IEvaluation> objects)
            : base(window)
        {
            Argument.IsNotNull("objects", objects);
            this.objects = objects.ToList();
        }

        public string Name
        {
            get { return "Remove from Mesh Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> alive = objects.Where(o => o != null && !o.IsDeleted).ToList();
            var faces = new List<INominalFace>(alive.OfType<INominalFace>());
            var edges = new List<INominalEdge>(alive.OfType<INominalEdge>());
            foreach (INominalBody body in alive.OfType<INominalBody>())
            {
                faces.AddRange(body.Faces);
                edges.AddRange(body.Edges);
            }

            var sizeControlled = new List<IEvaluation>(faces.Cast<IEvaluation>().Concat(edges.Cast<IEvaluation>()));
            new AmiRemoveFromSizeControlCommand(Window, sizeControlled).Apply();
            AmiRemoveMapMeshControlCommand.RemoveFaces(faces);
            AmiRemoveBoundaryLayersControlCommand.Remove(faces, edges);
            AmiRemoveMatchControlCommand.RemoveFaces(faces);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
