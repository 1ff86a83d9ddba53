/*
 * Keeps the supplemental data and component records for beam bodies in line with a change set from
 * the host model. Synchronize accepts only change sets typed to IBeam. For every changed beam it
 * re-checks the body name, then re-checks color, material or suppression according to the single
 * update hint. Added beams that have no part reference yet are gathered and, with the changed and
 * deleted beams, handed to the component manager for the two component-tab hints. The private
 * helpers find the beam's part and topology references through the connectivity manager and write
 * the name and color through the supplemental data manager only when the stored value differs from
 * the model.
 */
using System.Collections.Generic;
using OblaLio.ElroNia;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.Synchronization;
using System.Linq;
using OblaLio.ElroNia.SupplementalDataReferences;
using Melmedex.Common.Interop.AnsCoreObjects;
using System;

namespace OblaLio.CyroTra.Synchronization
{
    public class MelmedexBeamBodySynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexBeamBodySynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        /// <summary>
        /// The update hint is one value per call, so at most one of the color, material and
        /// suppression branches runs, while the name check runs for every changed beam whatever the
        /// hint.
        /// </summary>
        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            // A change set for any other entity type makes the cast yield null, and the call
            // returns without doing anything.
            MelmedexModelSynchronizationChangeSet<IBeam> beamBodyChangeSet = changeSet as MelmedexModelSynchronizationChangeSet<IBeam>;
            if (beamBodyChangeSet == null)
            {
                return;
            }

            foreach (IBeam changedBeamBody in beamBodyChangeSet.ChangedEntities)
            {
                ProcessNameChange(changedBeamBody);

                if (updateHint == eUpdateHint.ColorChanged)
                {
                    ProcessColorChange(changedBeamBody);
                }

                if(updateHint == eUpdateHint.MaterialAssignmentChanged)
                {
                    ProcessMaterialChange(changedBeamBody);
                }

                if(updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.ComponentManager.UpdateBeamBodySuppressionState(changedBeamBody);
                }
            }

            // Added beams that already have a part reference are left out, so only beams not yet
            // registered with the connectivity manager reach UpdateBeamBodies.
            List<IBeam> addedBeamBodies = new List<IBeam>();
            foreach (IBeam addedBeamBody in beamBodyChangeSet.AddedEntities)
            {
                if (_modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(addedBeamBody.Moniker) == null)
                {
                    addedBeamBodies.Add(addedBeamBody);
                }
            }
            // Only these two hints push added, changed and deleted beams to the component manager;
            // for any other hint the filtered list goes no further. ToList copies the change set
            // sequences into the lists the method takes.
            if (updateHint == eUpdateHint.ComponentTab_PartInstance || updateHint == eUpdateHint.ComponentTab_SetPartType)
            {
                _modelManager.ComponentManager.UpdateBeamBodies(
                    addedBeamBodies,
                    beamBodyChangeSet.ChangedEntities.ToList(),
                    beamBodyChangeSet.DeletedEntities.ToList());
            }
        }

        /// <summary>
        /// Compares the first stored Body Name: attribute on the beam's own topology with the
        /// current display name. Only when they differ does it rewrite the attribute and then the
        /// part's beam body name. A beam with no such attribute, a null reference or a non-string
        /// value is left untouched, so this path never creates the attribute. Equals here is an
        /// ordinal, case-sensitive compare, so a change of letter case alone counts as a rename.
        /// </summary>
        private void ProcessNameChange(IBeam beamBody)
        {
            List<IMelmedexAttributeReference> attributeReferenceGroup = GetAttributeReferencesForBeamBody(beamBody, "Body Name:");

            if (attributeReferenceGroup == null || attributeReferenceGroup.Count == 0)
            {
                return;
            }

            IMelmedexAttributeReference attributeReference = attributeReferenceGroup.First();
            if (attributeReference == null)
            {
                return;
            }

            string existingBodyName = _modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(attributeReference) as string;
            if (existingBodyName == null)
            {
                return;
            }

            string beamDisplayName = MelmedexBeamUtilities.GetBeamDisplayName(beamBody);
            if (existingBodyName.Equals(beamDisplayName))
            {
                return;
            }

            _modelManager.SupplementalDataManager.MelmedexBodyNameData.UpdateBeamBodyNameAttribute(beamBody);

            _modelManager.ComponentManager.UpdatePartBeamBodyName(beamBody);
        }

        /// <summary>
        /// Rewrites the stored color attribute only when the topology reference exists, already
        /// carries an external color attribute, and its red, green or blue byte differs from the
        /// body color; alpha is not compared. For example, a stored (200, 10, 10) against a body
        /// color of (200, 10, 11) triggers the update, while an identical triple returns early.
        /// </summary>
        private void ProcessColorChange(IBeam beamBody)
        {
            IMelmedexTopologyReference topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                new MelmedexMonikerLabel(beamBody.Moniker)
                );

            if (topologyReference == null)
            {
                return;
            }

            if (!_modelManager.ModelManagerQuery.ExtColorAttributeQuery.HasExtColorAttributeAttached(topologyReference))
            {
                return;
            }

            byte redFromDiscovery;
            byte greenFromDiscovery;
            byte blueFromDiscovery;
            _modelManager.ModelManagerQuery.ExtColorAttributeQuery.GetExtColorAttribute(topologyReference, out redFromDiscovery, out greenFromDiscovery, out blueFromDiscovery);

            System.Drawing.Color bodyColor = MelmedexBeamUtilities.GetBeamBodyColor(beamBody);
            if (redFromDiscovery == bodyColor.R && greenFromDiscovery == bodyColor.G && blueFromDiscovery == bodyColor.B)
            {
                return;
            }

            _modelManager.SupplementalDataManager.MelmedexColorData.UpdateBeamBodyColorAttribute(beamBody);
        }

        /// <summary>
        /// Unlike the name and color paths, no comparison is made, so every material hint rewrites
        /// the attribute.
        /// </summary>
        private void ProcessMaterialChange(IBeam beamBody)
        {
            _modelManager.SupplementalDataManager.UpdateBeamBodyMaterialAttribute(beamBody);
        }

        /// <summary>
        /// Returns null when the beam has no part reference or no topology reference, and otherwise
        /// a list that may be empty. The part's attributes of the requested type are filtered to
        /// those whose TopologyReference equals the beam's own, so attributes of other topologies
        /// in the same part are left out.
        /// </summary>
        private List<IMelmedexAttributeReference> GetAttributeReferencesForBeamBody(IBeam beamBody, string attributeType)
        {
            IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference == null)
            {
                return null;
            }

            IMelmedexTopologyReference topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                new MelmedexMonikerLabel(beamBody.Moniker)
                );

            if (topologyReference == null)
            {
                return null;
            }
            ICollection<IMelmedexAttributeReference> attributeReferenceGroup = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, attributeType);

            List<IMelmedexAttributeReference> matchingAttributes = new List<IMelmedexAttributeReference>();
            foreach (IMelmedexAttributeReference attributeReference in attributeReferenceGroup)
            {
                if (attributeReference.TopologyReference.Equals(topologyReference))
                {
                    matchingAttributes.Add(attributeReference);
                }
            }

            return matchingAttributes;
        }

        private bool AreDoubleCollsEqual(IAnsDoubleColl first, IAnsDoubleColl second)
        {
            if (first.Count != second.Count)
            {
                return false;
            }

            double epsilon = 1e-6;
            for (uint i = 1; i <= first.Count; ++i)
            {
                if (Math.Abs(first[i] - second[i]) > epsilon)
                {
                    return false;
                }
            }

            return true;
        }        
    }
}
