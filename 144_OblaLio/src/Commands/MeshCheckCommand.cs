using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Checks meshes with the mesh modeler: an open, non-manifold, inconsistently oriented or
    /// self-intersecting mesh gives an error message; several shells or foldovers a warning (given
    /// with showWarnings). The document does not change.
    /// </summary>
    public static class MeshCheckCommand
    {
        /// <summary>
        /// Puts the messages of each mesh checked (an empty list for a sound mesh) in messages.
        /// False when a mesh could not be checked (it has no facets shown). The mesh modeler checks
        /// one way only, whatever the check level.
        /// </summary>
        public static bool Execute(IEnumerable<IMesh> meshes, ModelerCheckLevel checkLevel, bool showWarnings, IDictionary<IMesh, IList<CheckMessage>> messages)
        {
            bool checkedAll = true;
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            {
                foreach (IMesh mesh in meshes)
                {
                    using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBody(meshModel, mesh, Matrix.Identity))
                    {
                        if (meshBody == null)
                        {
                            checkedAll = false;
                            continue;
                        }

                        List<CheckMessage> found = new List<CheckMessage>();
                        if (!meshBody.IsClosed)
                            found.Add(Message(CheckMessageType.Error, CheckMessageID.ErrorMeshIsOpen));
                        if (!meshBody.IsManifold)
                            found.Add(Message(CheckMessageType.Error, CheckMessageID.ErrorMeshIsNonManifold));
                        if (meshBody.BadOrientation)
                            found.Add(Message(CheckMessageType.Error, CheckMessageID.ErrorMeshInconsistentOrientation));
                        if (meshBody.IsSelfIntersecting)
                            found.Add(Message(CheckMessageType.Error, CheckMessageID.ErrorMeshSelfIntersects));
                        if (showWarnings && meshBody.ShellCount > 1)
                            found.Add(Message(CheckMessageType.Warning, CheckMessageID.WarningMultipleShells));
                        if (showWarnings && meshBody.HasFoldovers)
                            found.Add(Message(CheckMessageType.Warning, CheckMessageID.WarningMeshHasFoldovers));
                        messages[mesh] = found;
                    }
                }
            }
            return checkedAll;
        }

        private static CheckMessage Message(CheckMessageType type, CheckMessageID id)
        {
            return new CheckMessage(null, type, id, id.ToString());
        }
    }
}
