using OblaLio.Api.V18;
using OblaLio.Api.V18.Modeler;
using System.Linq;
using Melmedex.Common.Interop.WBPlugInPM;
using SyreNor;
using SyreNor.Properties;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// This is a factory that creates processing operations based on user preferences.
    /// </summary>
    internal static class ProcessingOperationFactory
    {
        /// <summary>
        /// Determines which processing operation to create and returns it.
        /// </summary>
        /// <param name="processor">The assembly processor.</param>
        /// <param name="part">The part to initialize the processor with.</param>
        public static IProcessingOperation Create(AssemblyProcessor processor, IPart part)
        {
            // Order matters: explode is checked first, then shared topology, then merge; the first
            // that matches wins, and Standard is the fallback.
            if (AllowExplodeComponentsProcessing(processor, part))
            {
                return new ExplodeComponentProcessingOperation(processor);
            }
            if (AllowSharedTopologyProcessing(processor, part))
            {
                // Tells the operation whether the main part holds beam vertex connections or
                // shared face or edge beam groups to carry across.
                bool includesTopologyRoleData = part.Document.MainPart.Analysis.BeamVertexConnections.Count > 0 ||
                                                part.Document.MainPart.Analysis.SharedFaceGroups.Count > 0 ||
                                                part.Document.MainPart.Analysis.SharedEdgeBeamGroups.Count > 0;
                return new SharedTopologyProcessingOperation(processor, includesTopologyRoleData);
            }

            if (AllowMergeProcessing(processor, part))
            {
                return new MergeProcessingOperation(processor);
            }

            return new StandardProcessingOperation(processor);
        }

        /// <summary>
        /// Determines if a shared topology transfer is possible based on the specificyied part data and indicates a warning if the transfer is not possible.
        /// </summary>
        /// <param name="processor">The processor doing the transfer.  The transfermanager preferences.</param>
        /// <param name="part">The part that with share topology state.</param>
        /// <returns>True if a shared topology part transfer is possible; otherwise false.</returns>

        private static bool AllowSharedTopologyProcessing(AssemblyProcessor processor, IPart part)
        {
            Preferences preferences = processor.TransferManager.Preferences;
            bool prefShare = (part.ShareTopology == ShareTopology.Share);
            bool prefMeshMatch =
                (preferences.TargetApplication != eTargetApp.MELMEDEX_MECHANICAL);
            // Sharing needs more than one body or beam, unless flattened assemblies are attached;
            // mesh bodies are not counted.
            bool consumerCapability = (part.Bodies.Count + part.Beams.Count > 1) ||
                                      preferences.AttachFlattenedAssembly;
            bool hasMeshBodies = AreMeshBodiesPresent(part);
            // Warns when sharing was asked for but Mechanical is the target, since the share path
            // is refused for it.
            if (prefShare && consumerCapability && !prefMeshMatch)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(string.Format(
                    Resources.SharedTopologyTransferConsumerWarning, part.Master.DisplayName));
            }
            // This warning is posted whenever sharing is set and unsuppressed meshes exist, even
            // if another condition already rules sharing out.
            if (hasMeshBodies && prefShare)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(Resources.SharedTopologyMeshBodiesWarning);
            }
            return prefShare && consumerCapability &&
                   prefMeshMatch &&
                   !hasMeshBodies; // mesh bodies are not supported for shared topology
        }

        /// <summary>
        /// Determines if a merge transfer is possible based on the specificyied part data and indicates a warning if the transfer is not possible.
        /// </summary>
        /// <param name="processor">The processor doing the transfer. The transfermanager preferences.</param>
        /// <param name="part">The part that with share topology state.</param>
        /// <returns>True if a merge topology part transfer is possible; otherwise false.</returns>
        private static bool AllowMergeProcessing(AssemblyProcessor processor, IPart part)
        {
            Preferences preferences = processor.TransferManager.Preferences;
            bool prefMerge = (part.ShareTopology == ShareTopology.Merge);
            bool prefMeshMatch =
                (preferences.TargetApplication !=
                 eTargetApp.MELMEDEX_MECHANICAL);
            bool consumerCapability = (part.Bodies.Count + part.Beams.Count > 1) ||
                                      preferences.AttachFlattenedAssembly;
            bool hasMeshBodies = AreMeshBodiesPresent(part);
            // Same target and mesh checks as shared topology, posting the same warning texts for
            // merge.
            if (prefMerge && consumerCapability && !prefMeshMatch)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(string.Format(
                    Resources.SharedTopologyTransferConsumerWarning, part.Master.DisplayName));
            }
            if (hasMeshBodies && prefMerge)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(Resources.SharedTopologyMeshBodiesWarning);
            }


            return prefMerge && consumerCapability && prefMeshMatch && !hasMeshBodies;
        }

        /// <summary>
        /// Determines if an explode components transfer is possible based on the specificyied part data.
        /// </summary>
        /// <param name="processor">The processor doing the transfer. The transfermanager preferences.</param>
        /// <param name="part">The part that with explode components state.</param>
        /// <returns>True if an explode components part transfer is possible; otherwise false.</returns>
        private static bool AllowExplodeComponentsProcessing(AssemblyProcessor processor, IPart part)
        {
            bool prefExplode = (part.ShareTopology == ShareTopology.None);
            // Unlike share and merge, mesh bodies count here, and suppressed bodies are counted as
            // well.
            bool isValidMechTarget = (part.Bodies.Count + part.Beams.Count + part.Meshes.Count > 1);

            return prefExplode && isValidMechTarget;
        }

        /// <summary>
        /// Only unsuppressed meshes count, so a part whose meshes are all suppressed can still be
        /// shared or merged.
        /// </summary>
        private static bool AreMeshBodiesPresent(IPart part)
        {
            return part.Meshes
                .Any(meshBody => !((IHasSuppressState) meshBody).IsSuppressed);
        }
    }
}
