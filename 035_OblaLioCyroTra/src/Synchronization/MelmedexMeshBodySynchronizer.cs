/*
 * Applies mesh body change sets to the stored attributes and to the component manager. Synchronize
 * accepts only a mesh change set. Every changed mesh first gets a name check, then one extra step
 * chosen by the hint: a color check, a material update or a suppression update. With the None
 * hint, the added, changed and deleted lists are also passed to the component manager in one call.
 * The name and color checks rewrite data only when the stored value differs from the mesh's
 * current value.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.ElroNia.Synchronization;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// This class is used to synchronize mesh bodies between OblaLio and the CyroTra.
    /// </summary>
    public class MelmedexMeshBodySynchronizer : MelmedexModelSynchronizer
    {
        /// <summary>
        /// Setup the synchronizer with the given model mananager.
        /// </summary>
        /// <param name="modelManager"></param>
        public MelmedexMeshBodySynchronizer(ICyroTra modelManager)
            : base(modelManager)
        {
        }

        /// <summary>
        /// Synchronize the given change set of components.
        /// </summary>
        /// <param name="changeSet"></param>
        /// <param name="updateHint">The kind of data being updated</param>
        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            // The as-cast yields null for any change set not holding IMesh, so such change sets
            // are ignored.
            MelmedexModelSynchronizationChangeSet<IMesh> specificChangeSet = changeSet as MelmedexModelSynchronizationChangeSet<IMesh>;

            if (specificChangeSet == null)
                return;

            foreach (IMesh changedMeshBody in specificChangeSet.ChangedEntities)
            {
                // The name check runs for every changed mesh, whatever the hint, and before any
                // hint-specific step.
                ProcessNameChange(changedMeshBody);

                // The hints are exclusive: one mesh gets at most one of the color, material or
                // suppression steps per call.
                if (updateHint == eUpdateHint.ColorChanged)
                {
                    ProcessColorChange(changedMeshBody);
                }
                else if (updateHint == eUpdateHint.MaterialAssignmentChanged)
                {
                    ProcessMaterialChange(changedMeshBody);
                }
                else if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.ComponentManager.UpdateMeshBodySuppressionState(changedMeshBody);
                }
            }

            // Added and deleted meshes are acted on only under the None hint. ToList copies each
            // collection into a new list before the call.
            if (updateHint == eUpdateHint.None)
            {
                _modelManager.ComponentManager.UpdateMeshBodies(specificChangeSet.AddedEntities.ToList(),
                                                                specificChangeSet.ChangedEntities.ToList(),
                                                                specificChangeSet.DeletedEntities.ToList());
            }
        }

        /// <summary>
        /// Looks up the mesh's "Body Name:" attributes on its own topology and compares the first
        /// one's stored string with the current caption. On a mismatch it updates the stored
        /// attribute first and then the part's mesh body name in the component manager.
        /// </summary>
        private void ProcessNameChange(IMesh meshBody)
        {
            List<IMelmedexAttributeReference> attributeReferences = GetAttributeReferencesForMeshBody(meshBody, "Body Name:");
            if (attributeReferences == null || attributeReferences.Count == 0)
                return;

            //  first attribute is the data we need to check
            IMelmedexAttributeReference attributeRef = attributeReferences.First();
            // The Count check above means First() never runs on an empty list.
            if (attributeRef == null)
                return;

            // A stored value that is not a string becomes null through the as-cast, and the check
            // below then skips the update.
            string attributeValue = _modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(attributeRef) as string;
            if (attributeValue == null)
                return;

            // The stored value and the caption are compared with ordinal, case-sensitive string
            // equality, so a change in case alone counts as a rename.
            string actualValue = CaptionHelper.GetName(meshBody, true);
            if (attributeValue.Equals(actualValue))
                return;

            _modelManager.SupplementalDataManager.MelmedexBodyNameData.UpdateMeshBodyNameAttribute(meshBody);

            _modelManager.ComponentManager.UpdatePartMeshBodyName(meshBody);
        }

        /// <summary>
        /// Same guard chain as the layer synchronizer: topology reference, attached extended color,
        /// then an RGB-only comparison before any write.
        /// </summary>
        private void ProcessColorChange(IMesh meshBody)
        {
            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(meshBody.Moniker));
            if (topoRef == null)
                return;

            if (!_modelManager.ModelManagerQuery.ExtColorAttributeQuery.HasExtColorAttributeAttached(topoRef))
                return;

            byte red, green, blue;
            _modelManager.ModelManagerQuery.ExtColorAttributeQuery.GetExtColorAttribute(topoRef, out red, out green, out blue);

            Color bodyColor = MelmedexMeshBodyUtilities.GetBodyColor(meshBody);
            if ((red == bodyColor.R) && (green == bodyColor.G) && (blue == bodyColor.B))
                return;

            _modelManager.SupplementalDataManager.MelmedexColorData.UpdateMeshBodyColorAttribute(meshBody);
        }

        private void ProcessMaterialChange(IMesh meshBody)
        {
            _modelManager.SupplementalDataManager.UpdateMeshBodyMaterialAttribute(meshBody);
        }

        /// <summary>
        /// Returns null when a reference is missing, and callers must check for this; the
        /// attributes returned are the part's attributes on this body's topology.
        /// </summary>
        private List<IMelmedexAttributeReference> GetAttributeReferencesForMeshBody(IMesh meshBody, string attributeType)
        {
            IMelmedexPartReference partRef = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(meshBody.Moniker);
            if (partRef == null)
                return null;

            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(meshBody.Moniker));
            if (topoRef == null)
                return null;

            // Equals is called on topoRef, not on the attribute's reference, so an attribute whose
            // TopologyReference is null is simply filtered out.
            return _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partRef, attributeType)
                .Where(attributeRef => topoRef.Equals(attributeRef.TopologyReference)).ToList();
        }

        /// <summary>
        /// Same comparison as in the layer synchronizer: unequal counts return false, and elements
        /// from 1 to Count must agree within 0.000001.
        /// </summary>
        private bool AreDoubleCollsEqual(IAnsDoubleColl a, IAnsDoubleColl b)
        {
            if (a.Count != b.Count)
                return false;

            double epsilon = 0.000001;
            for (uint ii = 1; ii <= a.Count; ++ii)
            {
                if (Math.Abs(a[ii] - b[ii]) > epsilon)
                    return false;
            }

            return true;
        }
    }
}
