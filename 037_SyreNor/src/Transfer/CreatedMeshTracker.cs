using Melmedex.Common.Interop.MelmedexBRep;

using OblaLio.Api.V23;

using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// The body cell created for each design mesh master.
    /// </summary>
    internal class CreatedMeshTracker : CreatedTracker<DesignMesh, IABrTopoCell>
    {
        public CreatedMeshTracker(Preferences preferences)
            : base(preferences)
        {
        }

        public void ApplyPartActions(TransferPartComponent partComponent)
        {
            if (!SharesMaster(partComponent))
            {
                foreach (TransferMeshBodyComponent meshComponent in partComponent.MeshBodyChildren)
                {
                    Forget(meshComponent.DesignMeshMaster);
                }
            }
        }

        public void ApplyMeshActions(TransferMeshBodyComponent meshComponent)
        {
            if (!SharesMaster(meshComponent.ParentComponent as TransferPartComponent))
            {
                Forget(meshComponent.DesignMeshMaster);
            }
        }
    }
}
