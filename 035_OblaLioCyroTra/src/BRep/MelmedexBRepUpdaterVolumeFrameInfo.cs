/*
 * Describes a volume's shell as a frame for the configuration updater, in two forms.
 * MelmedexBRepUpdaterVolumeFrameInfo lists the shell's faces, each with the COM topology reference
 * registered for its moniker and a sense saying whether that face is the reference's master
 * entity. MelmedexBeamBRepUpdaterVolumeFrameInfo reports a single beam edge in place of faces,
 * taking its label from the beam's topology labels. Both classify the frame from the shell type
 * alone. Both reach the reference dictionary through the model manager's connectivity manager,
 * which they read on each call.
 */
using WelsaFen.Engine.COM;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    internal class MelmedexBRepUpdaterVolumeFrameInfo : IAnsConfigurationUpdaterFrameInfoCOM
    {
        private readonly IShell _volumeShell;
        private readonly INominalBody _nominalBody;
        private readonly CyroTra _modelManager;
        
        public MelmedexBRepUpdaterVolumeFrameInfo(ICyroTra modelManager, INominalBody nominalBody, IShell volumeShell)
        {
            _nominalBody = nominalBody;
            _volumeShell = volumeShell;
            // The cast yields null when the manager is not an CyroTra, and
            // ConnectivityManager would then throw on first use.
            _modelManager = modelManager as CyroTra;
        }




        /// <summary>
        /// Faces are visited in shell order. Each is mapped to its nominal face and then to a
        /// MelmedexMonikerLabel built from that face's moniker, which is the key for the reference
        /// lookup.
        /// </summary>
        public void GetEntityInfo(out IAnsUINTColl senses, out IMelvirenModelerReferenceCollCOM entities)
        {
            senses = new AnsUINTColl();
            entities = new AnsModelerReferenceCOMColl();
            // Faces with no MelmedexTopologyReference are skipped entirely, so senses and entities
            // stay the same length and index-aligned.
            foreach (IFace face in _volumeShell.Faces)
            {
                var nominalFace = StaticUtilities.GetNominalFaceFromModelerFace(_nominalBody, face);
                MelmedexMonikerLabel topologyLabel = new MelmedexMonikerLabel(nominalFace.Moniker);
                IMelmedexTopologyReference topologyReference =
                    ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(topologyLabel);
                MelmedexTopologyReference melmedexTopologyReference = topologyReference as MelmedexTopologyReference;
                if (melmedexTopologyReference != null)
                {
                    entities.Add(melmedexTopologyReference.TopologyReferenceCOM);

                    MelmedexTopologyLabelEqualityComparer comparer = new MelmedexTopologyLabelEqualityComparer();
                    MelmedexTopologyLabel masterTopology =
                        ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(
                            topologyReference) as MelmedexTopologyLabel;
                    // Sense 1 marks a face whose own label is the master entity of its reference.
                    // Any other face mapped to that reference gets 0.
                    if (comparer.Equals(topologyLabel, masterTopology))
                    {
                        senses.Add(1);
                    }
                    else
                    {
                        senses.Add(0);
                    }
                }
            }
        }

        public void GetFrameClassification(out eABrFrameClass classifications)
        {
            // Outer shells are external frames and void shells are internal ones; any other shell
            // type maps to Unknown.
            classifications = _volumeShell.Type == ShellType.Outer
                                  ? eABrFrameClass.kABrFrameClass_External
                                  : _volumeShell.Type == ShellType.Void
                                        ? eABrFrameClass.kABrFrameClass_Internal
                                        : eABrFrameClass.kABrFrameClass_Unknown;
        }



        private IMelmedexConnectivityManager ConnectivityManager
        {
            get { return _modelManager.ConnectivityManager; }
        }
    }

    internal class MelmedexBeamBRepUpdaterVolumeFrameInfo : IAnsConfigurationUpdaterFrameInfoCOM
    {
        private readonly IShell _volumeShell;
        private readonly IBeam _beamBody;
        private readonly CyroTra _modelManager;

        /// <summary>
        /// As in the shell class, a modelManager that is not a CyroTra leaves _modelManager null,
        /// and the ConnectivityManager property throws on first use.
        /// </summary>
        public MelmedexBeamBRepUpdaterVolumeFrameInfo(ICyroTra modelManager, IBeam beamBody, IShell volumeShell)
        {
            _beamBody = beamBody;
            _volumeShell = volumeShell;
            _modelManager = modelManager as CyroTra;
        }




        public void GetEntityInfo(out IAnsUINTColl senses, out IMelvirenModelerReferenceCollCOM entities)
        {
            senses = new AnsUINTColl();
            entities = new AnsModelerReferenceCOMColl();

            //For beams, we always pass 1 for the sense, and pass the edge
            senses.Add(1);

            // Only the EdgeLabel of the beam's labels is used; the shell itself plays no part in
            // the entity info.
            var beamTopologyLabels = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, _beamBody);

            var edgeReference =
                ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(beamTopologyLabels.EdgeLabel) as
                MelmedexTopologyReference;

            // The entity is added only when a MelmedexTopologyReference is registered for that
            // label; the sense entry above is written regardless.
            if (edgeReference != null)
                entities.Add(edgeReference.TopologyReferenceCOM);
        }

        public void GetFrameClassification(out eABrFrameClass classifications)
        {
            // This is the same shell-type mapping as the face-shell class, so a beam frame's class
            // still comes from _volumeShell.
            classifications = _volumeShell.Type == ShellType.Outer
                                  ? eABrFrameClass.kABrFrameClass_External
                                  : _volumeShell.Type == ShellType.Void
                                        ? eABrFrameClass.kABrFrameClass_Internal
                                        : eABrFrameClass.kABrFrameClass_Unknown;
        }




        private IMelmedexConnectivityManager ConnectivityManager
        {
            get { return _modelManager.ConnectivityManager; }
        }
    }
}
