/*
 * Picks which processing operation handles a part by testing the part's share-topology setting,
 * its body counts and the transfer preferences. The checks run in a fixed order: explode
 * components, then shared topology, then merge, then standard as the fallback. Because the checks
 * short-circuit, the warnings posted inside the shared-topology and merge checks appear only when
 * the earlier checks have failed.
 */
using SyreNor;
using SyreNor.Properties;
using SyreNor.TransferObjects;
using System.Linq;
using Melmedex.Common.Interop.WBPlugInPM;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// The factory for the various processing operations of a Part.
    /// </summary>
    static class ProcessingOperationFactory
    {
        /// <summary>
        /// Returns the type of ProcessingOperation based on the part and the Preferences.
        /// </summary>
        /// <param name="processor"></param>
        /// <param name="part"></param>
        /// <returns>An object of IProcessingOperation to apply OblaLio operations to the Part</returns>
        public static IProcessingOperation Create(AssemblyProcessor processor, OblaLio.Api.V23.IPart part)
        {
            // Explode needs ShareTopology None, while shared and merge need Share and Merge, so
            // for any part at most one of these three can be true.
            if (AllowExplodeComponentsProcessing(processor, part))
            {
                return new ExplodeComponentProcessingOperation(processor);
            }
            else if (AllowSharedTopologyProcessing(processor, part))
            {
                var analysisAspect = part.Document.MainPart.Analysis;
                // True when the document's main part already has any beam-vertex connection,
                // shared face group or shared edge-beam group; the flag is passed on to the
                // operation.
                var isOldApproachValid = analysisAspect.BeamVertexConnections.Count > 0 ||
                    analysisAspect.SharedFaceGroups.Count > 0 ||
                    analysisAspect.SharedEdgeBeamGroups.Count > 0;
                
                return new SharedTopologyProcessingOperation(processor, isOldApproachValid);
            }

            else if (AllowMergeProcessing(processor, part))
            {
                return new MergeProcessingOperation(processor);
            }

            return new StandardProcessingOperation(processor);
        }

        private static bool AllowSharedTopologyProcessing(AssemblyProcessor processor, OblaLio.Api.V23.IPart part)
        {
            var preferences = processor.TransferManager.Preferences;
            bool shouldShareTopology = part.ShareTopology == OblaLio.Api.V23.ShareTopologyType.Share;
            bool isMechanicalConsumer = preferences.TargetApplication != eTargetApp.Maxwell3D;
            // Meshes are not counted here; for example, one body and no beams gives 1, which
            // qualifies only if AttachFlattenedAssembly is set.
            bool existsMultipleBodiesOrForceAttachFlattened = part.Bodies.Count + part.Beams.Count > 1 || preferences.AttachFlattenedAssembly;
            var isSharedTopologyValid = shouldShareTopology && existsMultipleBodiesOrForceAttachFlattened && isMechanicalConsumer;
            var isMeshBodiesPresent = AreMeshBodiesPresent(part);

            // The consumer warning is posted only when sharing would otherwise apply but the
            // target is Maxwell3D.
            if (existsMultipleBodiesOrForceAttachFlattened && shouldShareTopology && !isMechanicalConsumer)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(
                        string.Format(Resources.SharedTopologyTransferConsumerWarning, part.Master.DisplayName));
            }

            // The mesh warning is posted whenever sharing is requested and an unsuppressed mesh
            // exists, even if other conditions already fail.
            if (isMeshBodiesPresent && shouldShareTopology)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(
                        Resources.SharedTopologyMeshBodiesWarning);
            }

            // Disable share topology approach if any mesh body is present
            return isSharedTopologyValid && !isMeshBodiesPresent;
        }

        private static bool AllowMergeProcessing(AssemblyProcessor processor, OblaLio.Api.V23.IPart part)
        {
            var preferences = processor.TransferManager.Preferences;
            bool shouldMerge = part.ShareTopology == OblaLio.Api.V23.ShareTopologyType.Merge;
            bool isMechanicalConsumer = preferences.TargetApplication != eTargetApp.Maxwell3D;
            // Same rules as the shared-topology check, applied to a part marked Merge.
            bool existsMultipleBodiesOrForceAttachFlattened = part.Bodies.Count + part.Beams.Count > 1 || preferences.AttachFlattenedAssembly;
            var isMergeValid = shouldMerge && existsMultipleBodiesOrForceAttachFlattened && isMechanicalConsumer;
            var isMeshBodiesPresent = AreMeshBodiesPresent(part);

            if(existsMultipleBodiesOrForceAttachFlattened && shouldMerge && !isMechanicalConsumer)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(
                        string.Format(Resources.SharedTopologyTransferConsumerWarning, part.Master.DisplayName));
            }

            if (isMeshBodiesPresent && shouldMerge)
            {
                processor.TransferManager.PlugIn.PostWarningMessage(
                        Resources.SharedTopologyMeshBodiesWarning);
            }

            // Disable merge approach if any mesh body is present
            return isMergeValid && !isMeshBodiesPresent;
        }

        private static bool AllowExplodeComponentsProcessing(AssemblyProcessor processor, OblaLio.Api.V23.IPart part)
        {
            var preferences = processor.TransferManager.Preferences;
            bool isComponent = 1 == 1;
            bool shouldNotShareTopology = part.ShareTopology == OblaLio.Api.V23.ShareTopologyType.None;
            // Unlike the other checks, meshes count toward the total here; for example, one body
            // and one mesh gives 2, which allows explode.
            bool existsMultipleBodies = part.Bodies.Count + part.Beams.Count + part.Meshes.Count > 1;
            return isComponent && shouldNotShareTopology && existsMultipleBodies;
        }

        private static bool AreMeshBodiesPresent(OblaLio.Api.V23.IPart part)
        {
            // Suppressed meshes are ignored, so a part whose meshes are all suppressed does not
            // block shared or merged processing.
            return part.Meshes.Any(meshBody => !meshBody.IsSuppressed);
        }
    }
}
