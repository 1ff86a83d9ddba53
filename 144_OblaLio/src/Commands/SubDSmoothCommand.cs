using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Smooths a SubD body to a mesh: the mesh's facets, brought into the body's master space,
    /// are handed to the body's Laplace smoothing, which changes the body in place.
    /// </summary>
    public sealed class SubDSmoothCommand : WindowCommand, ICommand
    {
        private readonly INominalBody subDBody;
        private readonly IMesh mesh;

        public SubDSmoothCommand(IInteractionWindow window, INominalBody subDBody, IMesh mesh)
            : base(window)
        {
            Argument.IsNotNull("subDBody", subDBody);
            Argument.IsNotNull("mesh", mesh);
            this.subDBody = subDBody;
            this.mesh = mesh;
        }

        public string Name
        {
            get { return "Smooth SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (subDBody.IsDeleted || mesh.IsDeleted)
                return;
            INominalBody master = Occurrence.GetMaster(subDBody);
            ISubDivBody subDivBody = master.Form.Body as ISubDivBody;
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh.GetMaster());
            if (subDivBody == null || connectedMesh == null)
                return;
            Matrix meshToBody = TransformOcc.GetTransformFromMaster(subDBody).Inverse * MeshBodyHelper.GetMasterToGlobal(mesh);
            subDivBody.SubDLaplace(connectedMesh.GetCopy(meshToBody), new BodyTracker(master));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
