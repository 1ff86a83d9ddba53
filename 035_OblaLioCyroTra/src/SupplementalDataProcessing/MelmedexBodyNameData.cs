/*
 * Creates and renames the body-name attribute that labels a body within its part in the modeler.
 * Each create method asks ModelManagerEngine for a BODY_NAME part attribute tagged "Body Name:" on
 * the body's topology and records it in ConnectivityManager under the part reference. The update
 * methods work out a fresh display name and find the recorded attribute again from the body's
 * moniker: first the part reference, then the topology reference, then the "Body Name:" attributes
 * of that part whose topology matches. A create call therefore has to have run for the body before
 * an update can change anything.
 */
#region using

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;

#endregion

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexBodyNameData
    {
        #region Member variables

        /// <summary>
        /// Supplies the engine that builds and changes attributes, and the ConnectivityManager
        /// dictionaries that the lookups rely on.
        /// </summary>
        private readonly ICyroTra _modelManager;

        #endregion

        public MelmedexBodyNameData(ICyroTra modelManager)
        {
            _modelManager = modelManager;
        }

        /// <summary>
        /// The value is the nominal body's own caption; the "Body Name:" tag is the same string
        /// UpdateBodyNameAttribute searches for, so the two must stay identical.
        /// </summary>
        public void CreateBodyNameAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, INominalBody nominalBody)
        {
            var attributeRef =
                _modelManager.ModelManagerEngine.CreatePartAttribute(partReference,
                                                                     Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType
                                                                         .kpmAttriType_BODY_NAME, "Body Name:",
                                                                     bodyReference, CaptionHelper.GetName(nominalBody, true));
            // Recording the attribute under its part is what lets a later update find it again.
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeRef);
        }

        public void CreateMeshBodyNameAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IMesh meshBody)
        {
            var attributeRef =
                _modelManager.ModelManagerEngine.CreatePartAttribute(partReference,
                                                                     Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType
                                                                         .kpmAttriType_BODY_NAME, "Body Name:",
                                                                     bodyReference, CaptionHelper.GetName(meshBody, true));
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeRef);
        }

        public void CreateBeamBodyNameAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IBeam beamBody)
        {
            // Beams take their value from the beam display-name helper instead of the caption,
            // both here and in the update.
            string displayName = MelmedexBeamUtilities.GetBeamDisplayName(beamBody);
            var attributeRef =
                _modelManager.ModelManagerEngine.CreatePartAttribute(partReference,
                                                                     Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType
                                                                         .kpmAttriType_BODY_NAME, "Body Name:",
                                                                     bodyReference, displayName);
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeRef);
        }
        #region Update Body Name Attributes

        public void UpdateNominalBodyNameAttribute(INominalBody nominalBody)
        {
            // Unlike creation, the rename takes the caption of the body's master occurrence.
            var displayName = CaptionHelper.GetName(Occurrence.GetMaster(nominalBody), true);
            UpdateBodyNameAttribute(nominalBody, displayName);
        }

        public void UpdateMeshBodyNameAttribute(IMesh meshBody)
        {
            var displayName = CaptionHelper.GetName(meshBody, true);
            UpdateBodyNameAttribute(meshBody, displayName);
        }

        public void UpdateBeamBodyNameAttribute(IBeam beamBody)
        {
            var displayName = MelmedexBeamUtilities.GetBeamDisplayName(beamBody);
            UpdateBodyNameAttribute(beamBody, displayName);
        }

        /// <summary>
        /// Accepts all three body kinds through IEvaluation because only the body's moniker is
        /// needed to find its attribute.
        /// </summary>
        private void UpdateBodyNameAttribute(IEvaluation body, string displayName)
        {
            #region Get the associated attribute

            // Get the part reference
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(body.Moniker);

            // if the part reference is not found, we can safely exit
            if (partReference == null) return;

            // Get the topology reference
            var bodyTopologyReference =
                _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                    new MelmedexMonikerLabel(body.Moniker));

            // A part may hold body-name attributes for several bodies, so the list is narrowed to
            // the one on this body's topology next.
            var attributeReferences = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "Body Name:");
            ElroNia.SupplementalDataReferences.IMelmedexAttributeReference attributeReference = null;
            foreach (var reference in attributeReferences)
            {
                var attribRef = reference as MelmedexAttributeReference;
                // Assumes every MelmedexAttributeReference of this type has a topology, because
                // TopologyReference is dereferenced without a null check.
                if (attribRef != null && attribRef.TopologyReference.Equals(bodyTopologyReference))
                {
                    attributeReference = reference;
                    // The first attribute whose topology equals the body's is the one updated.
                    break;
                }
            }
            #endregion

            // With no matching attribute the stored value is left unchanged.
            if (attributeReference != null)
            {
                _modelManager.ModelManagerEngine.SetAttributeValue(attributeReference, displayName);
            }
        }

        #endregion
    }
}
