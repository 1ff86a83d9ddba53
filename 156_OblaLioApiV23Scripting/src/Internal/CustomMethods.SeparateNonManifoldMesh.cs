/*
 * Splits a mesh at its non-manifold places into separate meshes. On the main thread, the master
 * mesh's connected mesh yields sets of facets. Each set is copied into a new mesh, created under
 * the master's parent with the original mesh passed along. The original mesh is not removed here.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Separate a non-manifold mesh into multiple meshes.
        public static void SeparateNonManifoldMesh(IDesignMesh designMesh)
        {
            OblaLio.IMesh originalMesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);
            OblaLio.IMesh masterMesh = OblaLio.Occurrence.GetMaster<OblaLio.IMesh>(originalMesh);
            OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(masterMesh);

            if ((md != null) && (md.ConnectedMesh != null))
            {
                ScriptHelper.ExecuteAllOnMainThread(delegate
                {
                    OblaLio.ConnectedMesh cm = md.ConnectedMesh;

                    // Each returned set becomes exactly one new mesh; an empty result creates
                    // none.
                    var sets = cm.SeparateNonManifoldForApollo();
                    foreach (var set in sets)
                    {
                        var newMesh = cm.CopyFacets(OblaLio.Collections.CollectionHelper.ToArray(set));
                        OblaLio.UserInterface.GraphicsSceneContext.CreateMesh(masterMesh.Parent, newMesh, originalMesh);
                    }
                });
            }
        }
    }
}
