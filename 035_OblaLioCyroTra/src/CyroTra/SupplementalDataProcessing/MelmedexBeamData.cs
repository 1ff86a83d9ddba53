/*
 * Keeps two part attributes in step with a beam body: a "Line ModelType" attribute that holds the
 * beam's section type as a wire body type, and an "AxialOffset" attribute that exists only while
 * the beam is rigid. The create methods make the attribute through the model manager engine and
 * record it in the connectivity manager's part attribute dictionary. The update methods find that
 * attribute again by the beam's moniker, its body topology reference and the attribute name, so a
 * create call must come first for an update to see anything. All state lives in the model manager
 * passed to the constructor.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using eWireBodyType = Melmedex.Common.Interop.DSPartMgrTypes.eWireBodyType;

namespace CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Data specific to beam bodies; stored as attributes on the parts.
    /// </summary>
    public class MelmedexBeamData
    {
        #region Fields

        /// <summary>
        /// Supplies both the engine that creates, sets and deletes attributes and the connectivity
        /// manager whose dictionaries map entities to their references.
        /// </summary>
        private ICyroTra _modelManager;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MelmedexBeamData(ICyroTra modelManager)
        {
            _modelManager = modelManager;
        }

        #endregion // Constructors

        #region Beam Body Type Attribute

        /// <summary>
        /// Creates attribute for beam body type.
        /// </summary>
        /// <param name="partReference">Part reference.</param>
        /// <param name="bodyReference">Body reference.</param>
        /// <param name="beamBody">Beam body.</param>
        public void CreateBeamBodyTypeAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference,
            OblaLio.IBeam beamBody)
        {
            var beamType = this.ConvertToWireBodyType(beamBody.BeamType);
            // The attribute is tied to the body's topology reference as well as to the part, which
            // is how the update method tells apart attributes of the same name on one part.
            var attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_LINE_MODELTYPE, "Line ModelType",
                bodyReference, beamType);
            // Recording the reference is what lets UpdateBeamBodyTypeAttribute find it later;
            // without this entry the update finds no match and changes nothing.
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
        }

        /// <summary>
        /// Updates the beam body type attribute.
        /// </summary>
        /// <param name="beamBody">Beam body.</param>
        public void UpdateBeamBodyTypeAttribute(OblaLio.IBeam beamBody)
        {
            // Returns quietly when the beam's part is not known; this method never creates the
            // attribute, it only changes one that already exists.
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference != null)
            {
                var bodyLabel = new MelmedexMonikerLabel(beamBody.Moniker);
                var bodyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(bodyLabel);
                // The name must match the one used in CreateBeamBodyTypeAttribute exactly, because
                // the lookup within the part is by name.
                var matchingAttributes = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference,"Line ModelType");
                IMelmedexAttributeReference attributeReference = null;
                // The first attribute whose topology reference equals this body's reference is
                // used; if none matches, the stored value is left as it was.
                foreach (IMelmedexAttributeReference matchingAttribute in matchingAttributes)
                {
                    if (matchingAttribute.TopologyReference.Equals(bodyReference))
                    {
                        attributeReference = matchingAttribute;
                        break;
                    }
                }

                if (attributeReference != null)
                {
                    var value = ConvertToWireBodyType(beamBody.BeamType);
                    _modelManager.ModelManagerEngine.SetAttributeValue(attributeReference, value);
                }
            }
        }

        /// <summary>
        /// Convert OblaLio.BeamType to eWireBodyType.
        /// </summary>
        /// <param name="type">Beam type.</param>
        /// <returns>eWireBodyType</returns>
        private eWireBodyType ConvertToWireBodyType(OblaLio.BeamType type)
        {
            eWireBodyType wireBodyType = eWireBodyType.PM_WIRE_BODY_UNDEFINED;
            // Each listed beam type maps to one wire body type, and Invalid or any type not listed
            // keeps the default UNDEFINED; for example Pipe gives PM_WIRE_BODY_PIPE and Annular
            // gives PM_WIRE_BODY_CABLE_ROUND_HOLLOW.
            switch (type)
            {
                case OblaLio.BeamType.Invalid:
                    wireBodyType = eWireBodyType.PM_WIRE_BODY_UNDEFINED;
                    break;
                case OblaLio.BeamType.Ellipse:
                    wireBodyType = eWireBodyType.PM_WIRE_BODY_BAR_ROUND_HOLLOW;
                    break;
                case OblaLio.BeamType.Pipe:
                    wireBodyType = eWireBodyType.PM_WIRE_BODY_PIPE;
                    break;
                case OblaLio.BeamType.Rectangular:
                    wireBodyType = eWireBodyType.PM_WIRE_BODY_BAR_RECTANGULAR;
                    break;
                case OblaLio.BeamType.Annular:
                    wireBodyType = eWireBodyType.PM_WIRE_BODY_CABLE_ROUND_HOLLOW;
                    break;
                case OblaLio.BeamType.Circular:
                    wireBodyType = eWireBodyType.PM_WIRE_BODY_CABLE_ROUND_SOLID;
                    break;
            }

            return wireBodyType;
        }

        #endregion // Beam Body Type Attribute

        #region Beam Body Axial Attribute

        /// <summary>
        /// Creates attribute for beam body axial offset.
        /// </summary>
        /// <param name="partReference">Part reference.</param>
        /// <param name="bodyReference">Body reference.</param>
        /// <param name="beamBody">Beam body.</param>
        public void CreateBeamBodyAxialAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference,
            OblaLio.IBeam beamBody)
        {
            // Non-rigid beams get no axial attribute, so the attribute's presence alone marks a
            // rigid beam; it is created with a null value.
            if (beamBody.IsRigid == true)
            {
                var attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.ePMAttributeTypeCharStr, "AxialOffset",
                    bodyReference, null);
                ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
            }
        }

        /// <summary>
        /// Updates the beam axial attribute.
        /// </summary>
        /// <param name="beamBody">Beam body.</param>
        public void UpdateBeamBodyAxialAttribute(OblaLio.IBeam beamBody)
        {
            // Both the part reference and the body reference must be found, otherwise the call
            // does nothing.
            var partReference = ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference == null)
            {
                return;
            }

            var bodyLabel = new MelmedexMonikerLabel(beamBody.Moniker);
            var bodyReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(bodyLabel);

            if (bodyReference == null)
            {
                return;
            }

            var attributeReference = GetAxialAttributeByBody(partReference, bodyReference);

            // Only a change in rigidity has an effect: a rigid beam without the attribute gets
            // one, and a non-rigid beam with one loses it, while the other two cases leave
            // everything unchanged.
            if (beamBody.IsRigid == true && attributeReference == null)
            {
                // Add axial attribute
                CreateBeamBodyAxialAttribute(partReference, bodyReference, beamBody);
            }
            else if (beamBody.IsRigid == false && attributeReference != null)
            {
                // Remove axial attribute
                ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReference);
                // The dictionary entry is removed first and the engine then deletes the attribute,
                // so the dictionary no longer holds the reference once the attribute is gone.
                _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReference);
            }
        }

        /// <summary>
        /// Gets the axial attribute for the given part/body.
        /// </summary>
        /// <param name="partReference">Part reference.</param>
        /// <param name="bodyReference">Body reference.</param>
        /// <returns>Attribute reference or null if not found.</returns>
        private IMelmedexAttributeReference GetAxialAttributeByBody(IMelmedexPartReference partReference,
            IMelmedexTopologyReference bodyReference)
        {
            // Uses the same lookup as the type update but by the "AxialOffset" name, and returns
            // null when no attribute of that name belongs to this body.
            var attributeReferences = ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "AxialOffset");
            foreach (IMelmedexAttributeReference attributeReference in attributeReferences)
            {
                if (attributeReference.TopologyReference.Equals(bodyReference))
                {
                    return attributeReference;
                }
            }

            return null;
        }

        #endregion // Beam Body Axial Attribute

        #region Private

        /// <summary>
        /// Connectivity Manager
        /// </summary>
        private IMelmedexConnectivityManager ConnectivityManager
        {
            // The value is read through the model manager on each use, so it reflects whatever
            // connectivity manager the model manager returns at that time.
            get { return _modelManager.ConnectivityManager; }
        }

        #endregion
    }
}
