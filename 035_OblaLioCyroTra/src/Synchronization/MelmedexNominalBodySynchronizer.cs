/*
 * Applies a nominal-body change set. For each changed body it checks and refreshes the name
 * attribute, then runs at most one hint-specific step: color attribute, face color removal or
 * material attribute. It then always refreshes suppression state and thickness attributes. After
 * the loop, the added, changed and deleted lists go together to the component manager in a single
 * call. The name and color steps compare the stored attribute value with the body's current value
 * and write only when they differ.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.Synchronization;
using System.Collections.Generic;
using System.Linq;
using OblaLio.CyroTra.Utilities;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.ElroNia.SupplementalDataReferences;
using System;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace OblaLio.CyroTra.Synchronization
{
    public class MelmedexNominalBodySynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexNominalBodySynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if(!(changeSet is MelmedexNominalBodySynchronizationChangeSet nominalBodySynchronization))
            {
                return;
            }

            // The three collections are copied to lists once, so the same snapshots feed both the
            // loop and the final UpdateNominalBodies call.
            var addedNominalBodies = nominalBodySynchronization.AddedNominalBodies.ToList();
            var changedNominalBodies = nominalBodySynchronization.ChangedNominalBodies.ToList();
            var deletedNominalBodies = nominalBodySynchronization.DeletedNominalBodies.ToList();

            foreach (var nominalBody in changedNominalBodies)
            {
                ProcessNameChange(nominalBody);

                // These are separate ifs, but the hint holds one value, so at most one of the
                // color, resize and material steps runs per body. The name, suppression and
                // thickness steps run under every hint.
                if(updateHint == eUpdateHint.ColorChanged)
                {
                    ProcessColorChange(nominalBody);
                }

                if(updateHint == eUpdateHint.ResizeGeometry)
                {
                    // A resize drops the body's per-face color attributes instead of rewriting
                    // them.
                    _modelManager.SupplementalDataManager.MelmedexColorData.RemoveFaceColorAttributes(nominalBody);
                }

                if (updateHint == eUpdateHint.MaterialAssignmentChanged)
                {
                    ProcessMaterialChange(nominalBody);
                }

                ProcessSuppressionStateChange(nominalBody);

                ProcessThicknessChange(nominalBody);
            }
            // Runs after all per-body attribute work. Added and deleted bodies reach only this
            // call, since the loop above touches changed bodies alone.
            _modelManager.ComponentManager.UpdateNominalBodies(addedNominalBodies, changedNominalBodies, deletedNominalBodies);
        }

        /// <summary>
        /// Only the first "Body Name:" attribute bound to this body's topology is checked. The
        /// attribute is rewritten and the part name updated only when its string value differs from
        /// the master's caption name. A missing attribute, a non-string value or an equal name
        /// returns without writing anything.
        /// </summary>
        private void ProcessNameChange(INominalBody nominalBody)
        {
            var attributesList = GetAttributeReferencesForNominalBody(nominalBody, "Body Name:");
            if(attributesList.Count == 0)
            {
                return; //No name attributes is written, going to return
            }
            var nameAttributeRef = attributesList.First();

            // The list is typed as IMelmedexAttributeReference, so this test fails only for a null
            // entry.
            if (!(nameAttributeRef is IMelmedexAttributeReference))
            {
                return;
            }

            string nameAttributeVal = _modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(nameAttributeRef) as string;
            if(nameAttributeVal == null)
            {
                return;
            }

            // The comparison uses the caption of the body's master, not of the occurrence itself.
            string masterName = CaptionHelper.GetName(Occurrence.GetMaster(nominalBody), true);
            if(nameAttributeVal.Equals(masterName))
            {
                return; //No need to update name if there has not been a change in the name, just return from the function
            }

            _modelManager.SupplementalDataManager.MelmedexBodyNameData.UpdateNominalBodyNameAttribute(nominalBody);

            _modelManager.ComponentManager.UpdateSingleBodyPartName(nominalBody);
        }

        /// <summary>
        /// Reads the RGB stored in the ext color attribute on the body's topology reference and
        /// compares it channel by channel with the body's current color. For example, stored
        /// (255,0,0) against current (255,0,0) returns early, while (255,0,0) against (0,128,0)
        /// rewrites the attribute. Alpha is not compared.
        /// </summary>
        private void ProcessColorChange(INominalBody nominalBody)
        {
            var topReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalBody.Moniker));
            if(topReference == null)
            {
                return; //Topology can't be found with the nominal body, return from the function.
            }
            if(!_modelManager.ModelManagerQuery.ExtColorAttributeQuery.HasExtColorAttributeAttached(topReference))
            {
                return; //normally topology references have an exCOlor attribute 
            }

            _modelManager.ModelManagerQuery.ExtColorAttributeQuery.GetExtColorAttribute(topReference, out byte r, out byte g, out byte b);

            System.Drawing.Color currentColor = StaticUtilities.GetBodyColor(nominalBody);

            if(r == currentColor.R && g == currentColor.G && b == currentColor.B)
            {
                return; //No need to update color if there has not been a change in the color, just return from the function
            }

            _modelManager.SupplementalDataManager.MelmedexColorData.UpdateNominalBodyColorAttribute(nominalBody);
        }

        private void ProcessMaterialChange(INominalBody nominalBody)
        {
            _modelManager.SupplementalDataManager.UpdateNominalBodyMaterialAttribute(nominalBody);
        }

        private void ProcessSuppressionStateChange(INominalBody nominalBody)
        {
            _modelManager.ComponentManager.UpdateNominalBodySuppressionState(nominalBody);
        }

        private void ProcessThicknessChange(INominalBody nominalBody)
        {
            _modelManager.SupplementalDataManager.MelmedexThicknessData.UpdateThicknessAttributes(nominalBody);
        }

        /// <summary>
        /// Looks up the body's part and topology references by moniker. If either is missing, an
        /// empty list is returned, so callers only need a Count check. Otherwise the part's
        /// attributes of the given type are kept only where their topology reference equals this
        /// body's, which excludes attributes of other bodies in the same part.
        /// </summary>
        private List<IMelmedexAttributeReference> GetAttributeReferencesForNominalBody(INominalBody nominalBody, string attributeType)
        {
            var part = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
            if (part == null)
            {
                return new List<IMelmedexAttributeReference>();
            }
            var topRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalBody.Moniker));
            if (topRef == null)
            {
                return new List<IMelmedexAttributeReference>();
            }
            return _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(part, attributeType)
                .Where(attributeRef => topRef.Equals(attributeRef.TopologyReference)).ToList();
        }

        private bool AreDoubleCollsEqual(IAnsDoubleColl a, IAnsDoubleColl b)
        {
            if(a.Count != b.Count)
            {
                return false;
            }
            double tol = 0.000001;
            for(uint i = 1; i <= a.Count; i++)
            {
                if(Math.Abs(a[i] - b[i]) > tol)
                {
                    return false;
                }
            }
            return true;
        }

        private void ProcessShareTopologyDeletion(ICollection<ISharedTopologyFaceGroup> deletedFaceGroups, ICollection<ISharedTopologyEdgeGroup> deletedEdgeGroups)
        {
        }

        private void ProcessShareTopologyCreation(ICollection<ISharedTopologyFaceGroup> createdFaceGroups, ICollection<ISharedTopologyEdgeGroup> createdEdgeGroups)
        {
        }
    }
}
