using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using Melmedex.Common.Interop.AnsXMLCOMWrapper;
using OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.CyroTra.SupplementalDataProcessing.CrossSections;


namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Keeps beam bodies in step with three part attributes: "CrossSection:&lt;id&gt;" on the body,
    /// "Offset2:" on the body and "Alignment2:" on the beam edge. It also keeps root-assembly
    /// section definition attributes keyed by the same names.
    /// </summary>
    public class MelmedexCrossSectionData
    {
        private ICyroTra _modelManager;

        public MelmedexCrossSectionData(ICyroTra modelManager)
        {
            _modelManager = modelManager;
        }

        /// <summary>
        /// Rebuilds the set of definition attributes from the part cross-section attributes. Each
        /// distinct name gets one definition, created or updated. Definitions whose name no longer
        /// appears on any part attribute are deleted.
        /// </summary>
        public void ProcessCrossSectionDefinitions(IMelmedexAssemblyReference rootAssemblyReference)
        {
            Dictionary<string, string> attributeNameToSectionDefinition = new Dictionary<string, string>();

            //**Create or update cross section definition attributes based on the current body cross sections
            //--collect the sections to be located in the root assembly
            foreach (IMelmedexAttributeReference attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAllAttributeReferencesByType("CrossSection:"))
            {
                // Several bodies can share one section id and so one name. Only the first
                // occurrence's definition is kept.
                if (!attributeNameToSectionDefinition.ContainsKey(attributeReference.Name))
                {
                    MelmedexCrossSectionAttributeExtensionData extensionData = attributeReference.ExtensionData as MelmedexCrossSectionAttributeExtensionData;
                    // Part attributes that have no cross-section extension data contribute no
                    // definition. Their name is therefore also treated as unused below.
                    if (extensionData != null)
                    {
                        attributeNameToSectionDefinition.Add(attributeReference.Name, extensionData.SectionAttributeData.SectionDefinition);
                    }
                }
            }

            // -- get the list of current section definition attributes
            ICollection<IMelmedexAttributeReference> currentLinkCrossSectionDefinitions =
                _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.GetAttributesByAssemblyReferenceAndType(
                    rootAssemblyReference, "CrossSection:");

            // -- iterate thru the section definitions, create or update an attribute in turn
            foreach (KeyValuePair<string, string> namedSectionDefinition in attributeNameToSectionDefinition)
            {
                //-- update/create
                CreateCrossSectionDefinitionAttribute(rootAssemblyReference, namedSectionDefinition.Key, namedSectionDefinition.Value);

                // -- remove from the list of link definitions
                foreach (IMelmedexAttributeReference attributeReference in currentLinkCrossSectionDefinitions)
                {
                    // Matching names are removed from the pending list so that only orphaned
                    // definitions remain for deletion. The break leaves the loop right after the
                    // removal, so the enumerated collection is not touched again.
                    if (attributeReference.Name.Equals(namedSectionDefinition.Key))
                    {
                        currentLinkCrossSectionDefinitions.Remove(attributeReference);
                        break;
                    }
                }
            }

            //-- delete unused section definitions
            foreach (IMelmedexAttributeReference attributeReference in currentLinkCrossSectionDefinitions)
            {
                // The dictionary entry is removed before the engine attribute is deleted.
                _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Remove(rootAssemblyReference, attributeReference);
                _modelManager.ModelManagerEngine.DeleteAttribute(rootAssemblyReference, attributeReference);
            }
        }

        /// <summary>
        /// Creates a definition attribute if none exists for this name. Otherwise it rewrites the
        /// value only when the XML text differs, so identical content causes no model change.
        /// </summary>
        public void CreateCrossSectionDefinitionAttribute(IMelmedexAssemblyReference rootAssemblyReference, string sectionName, string sectionXMLDefinition)
        {
            // a new cross section definition type attribute is created if does not already exits.
            ICollection<IMelmedexAttributeReference> crossSectionDefinitionAttributes = _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.GetAllAttributeReferencesByType(sectionName)
                .Where(a => a.Name.Equals(sectionName)).ToList();

            // The lookup is by type prefix using the full section name, keeping only exact name
            // matches. Only the first match is examined.
            if (crossSectionDefinitionAttributes.Count != 0)
            {
                // pull the current definition
                IMelmedexAttributeReference currentSectionDefinition = crossSectionDefinitionAttributes.First();
                IAnsXMLCOMWrapperDOMDocument currentSectionDefinitionXML = _modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(currentSectionDefinition) as IAnsXMLCOMWrapperDOMDocument;
                if (currentSectionDefinitionXML == null)
                {
                    // If the existing value is not an XML document, it is left alone and nothing
                    // is created.
                    return;
                }

                // modify if different from the present definition
                string existingDefinition = MelmedexXMLUtilities.GetXMLContent(currentSectionDefinitionXML);
                if (!sectionXMLDefinition.Equals(existingDefinition))
                {
                    IAnsXMLCOMWrapperDOMDocument sectionDefinition = MelmedexXMLUtilities.GetXmlWrapper(sectionXMLDefinition);
                    _modelManager.ModelManagerEngine.SetAttributeValue(currentSectionDefinition, sectionDefinition);
                }

                return;
            }

            // get the definition as an xml fragment
            IAnsXMLCOMWrapperDOMDocument xmlDefinition = MelmedexXMLUtilities.GetXmlWrapper(sectionXMLDefinition);

            // create a definition attribute, setting its value to the xml fragment
            IMelmedexAttributeReference attributeReference = _modelManager.ModelManagerEngine.CreateAssemblyAttribute(
                                                                         rootAssemblyReference,
                                                                         ePMAttributeType.kpmAttriType_CROSS_SEC,
                                                                         sectionName,
                                                                         xmlDefinition);

            // finally connect the attribute to the ConnectivityManager so that it can be recalled as needed
            _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Add(rootAssemblyReference, attributeReference);
        }

        /// <summary>
        /// Makes all three attributes for a newly imported beam. A beam with no section source (id
        /// 0) gets none. Nothing checks for attributes already present, so repeated calls create
        /// duplicates.
        /// </summary>
        public void CreateCrossSectionAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IMelmedexTopologyReference edgeReference, IBeam beamBody)
        {
            uint sectionID = GetBeamBodySectionId(beamBody);
            if (sectionID == 0)
            {
                return;
            }

            // create the new cross section data from the beam body
            string sectionName = MelmedexBeamUtilities.ParseSpecialCharacters(CaptionHelper.GetName(beamBody.SectionSource, true));
            SectionAttributeData propertyData = MelmedexSectionDataHelper.GetSectionData(sectionID, sectionName, beamBody);

            // create a beam section attribute, associate to the body reference, and set it to represent the beam section
            IMelmedexAttributeReference attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(
                                                                         partReference,
                                                                         ePMAttributeType.kpmAttriType_CROSS_SEC,
                                                                         "CrossSection:" + sectionID.ToString(),
                                                                         bodyReference,
                                                                         null);

            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
            MelmedexCrossSectionAttributeExtensionData data = new
                    MelmedexCrossSectionAttributeExtensionData(sectionID,
                        MelmedexBeamUtilities.GetBeamSectionName(beamBody), propertyData);
            // ProcessCrossSectionDefinitions skips attributes without this extension data, so it
            // must be attached for the section to get a definition.
            attributeReference.ExtensionData = data;

            // create an attribute to represent the beam section offset2
            IMelmedexAttributeReference attributeReferenceOffset = _modelManager.ModelManagerEngine.CreatePartAttribute(
                                                                               partReference,
                                                                               ePMAttributeType.kpmAttriType_OFFSET,
                                                                               "Offset2:",
                                                                               bodyReference,
                                                                               propertyData.SectionOffset2);

            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReferenceOffset);

            // create an attribute to represent the beam edge alignment
            IMelmedexAttributeReference attributeReferenceAlignment = _modelManager.ModelManagerEngine.CreatePartAttribute(
                                                                                  partReference,
                                                                                  ePMAttributeType.kpmAttriType_ALIGNMENT,
                                                                                  "Alignment2:",
                                                                                  edgeReference,
                                                                                  propertyData.SectionAlignment2);

            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReferenceAlignment);
        }

        /// <summary>
        /// Brings the attributes up to date after a beam change. It returns early if the body or
        /// its part was never imported, and deletes everything when the section source is gone.
        /// </summary>
        public void UpdateCrossSectionAttribute(IBeam beamBody)
        {
            // check if the body is imported
            IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference == null)
            {
                return;
            }

            // get the body corresponding to the beam body
            IMelmedexTopologyReference bodyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(beamBody.Moniker));

            // body must be imported
            if (bodyReference == null)
            {
                return;
            }

            // get the section id for the beam body
            uint sectionID = GetBeamBodySectionId(beamBody);

            // delete the cross section attribute if the sectionID is 0
            if (sectionID == 0)
            {
                DeleteCrossSectionAttribute(beamBody);
                return;
            }

            // get and set the cross section attribute name
            string name = "CrossSection:" + sectionID.ToString();

            // get the beam section property data            
            string sectionName = MelmedexBeamUtilities.ParseSpecialCharacters(CaptionHelper.GetName(beamBody.SectionSource, true));
            SectionAttributeData propertyData = MelmedexSectionDataHelper.GetSectionData(sectionID, sectionName, beamBody);

            // get the edge corresponding to the beam edge
            MelmedexBeamTopologyLabels beamLabels = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, beamBody);

            // if the cross section attribute on the part with the given body topology reference (corresponding to the beam body) found, update and connect it to the beam body moniker
            IMelmedexAttributeReference attributeReference = GetCrossSectionAttributeByBody(partReference, bodyReference);
            if (attributeReference != null)
            {
                // Renames the attribute only when the section id changed, which avoids redundant
                // engine calls.
                if (!_modelManager.ModelManagerQuery.AttributeQuery.GetAttributeName(attributeReference).Equals(name))
                {
                    _modelManager.ModelManagerEngine.SetAttributeName(attributeReference, name);
                }

                // set the new cross section property value
                MelmedexCrossSectionAttributeExtensionData data = new
                    MelmedexCrossSectionAttributeExtensionData(sectionID,
                        MelmedexBeamUtilities.GetBeamSectionName(beamBody), propertyData);
                // The extension data is replaced on every update, so the definition pass below
                // sees the current section data.
                attributeReference.ExtensionData = data;
            }
            // create a new cross section attribute on the part with the given body topology reference (corresponding to the beam body) and connect it to the beam body moniker
            else
            {
                // create a beam section attribute, associate to the body reference, and set it to represent the beam section
                attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(
                                                                         partReference,
                                                                         ePMAttributeType.kpmAttriType_CROSS_SEC,
                                                                         name,
                                                                         bodyReference,
                                                                         null);

                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);

                MelmedexCrossSectionAttributeExtensionData data = new
                     MelmedexCrossSectionAttributeExtensionData(sectionID,
                        MelmedexBeamUtilities.GetBeamSectionName(beamBody), propertyData);
                attributeReference.ExtensionData = data;
            }

            // if the cross section offset2 attribute on the part with the given body topology reference (corresponding to the beam body) found, update and connect it to the beam body moniker
            IMelmedexAttributeReference attributeReferenceOffset = GetCrossSectionOffsetAttributeByBody(partReference, bodyReference);
            if (attributeReferenceOffset != null)
            {
                // set the new offset value
                _modelManager.ModelManagerEngine.SetAttributeValue(attributeReferenceOffset, propertyData.SectionOffset2);
            }
            // create a new cross section offset2 attribute on the part with the given body topology reference (corresponding to the beam body) and connect it to the beam body moniker
            else
            {
                attributeReferenceOffset = _modelManager.ModelManagerEngine.CreatePartAttribute(
                                                                               partReference,
                                                                               ePMAttributeType.kpmAttriType_OFFSET,
                                                                               "Offset2:",
                                                                               bodyReference,
                                                                               propertyData.SectionOffset2);

                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReferenceOffset);
            }

            // only process the alignment attributes if there is an edge corresponding to the beam edge
            if (beamLabels.IsValid)
            {
                // get the edge corresponding to the beam edge
                IMelmedexTopologyReference edgeReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(beamLabels.EdgeLabel);

                // edge must be imported
                if (edgeReference != null)
                {
                    // if the cross section alignment attribute on the part with the given edge topology reference (corresponding to the beam edge) found, update and connect it to the beam edge moniker            
                    IMelmedexAttributeReference attributeReferenceAlignment = GetCrossSectionAlignmentAttributeByEdge(partReference, edgeReference);
                    if (attributeReferenceAlignment != null)
                    {
                        // set the new alignment value
                        _modelManager.ModelManagerEngine.SetAttributeValue(attributeReferenceAlignment, propertyData.SectionAlignment2);
                    }
                    // create a new cross section alignment attribute on the part with the given edge topology reference (corresponding to the beam edge) and connect it to the beam edge moniker
                    else
                    {
                        // create an attribute to represent the beam edge alignment
                        attributeReferenceAlignment = _modelManager.ModelManagerEngine.CreatePartAttribute(
                                                                                              partReference,
                                                                                              ePMAttributeType.kpmAttriType_ALIGNMENT,
                                                                                              "Alignment2:",
                                                                                              edgeReference,
                                                                                              propertyData.SectionAlignment2);

                        _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReferenceAlignment);
                    }
                }
            }

            // update cross section definitions to keep them in sync with the cross section attributes
            ProcessCrossSectionDefinitions(_modelManager.RootAssembly);
        }

        /// <summary>
        /// Removes the cross-section, offset and alignment attributes for the beam, each only if
        /// found. In each case the dictionary entry is removed before the engine attribute is
        /// deleted.
        /// </summary>
        public void DeleteCrossSectionAttribute(IBeam beamBody)
        {
            // check if the body is imported
            IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partReference == null)
            {
                return;
            }

            // get the body corresponding to the beam body
            IMelmedexTopologyReference bodyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(beamBody.Moniker));

            // if the body is not imported, no cross section attributes will exist for it
            if (bodyReference == null)
            {
                return;
            }

            // get the edge corresponding to the beam edge
            MelmedexBeamTopologyLabels beamLabels = MelmedexBeamUtilities.GetBeamTopologyLabels(_modelManager, beamBody);

            // delete the cross section attribute
            IMelmedexAttributeReference attributeReference = GetCrossSectionAttributeByBody(partReference, bodyReference);
            if (attributeReference != null)
            {
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReference);
                _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReference);
            }

            // delete the cross section offset2 attribute
            IMelmedexAttributeReference attributeReferenceOffset = GetCrossSectionOffsetAttributeByBody(partReference, bodyReference);
            if (attributeReferenceOffset != null)
            {
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReferenceOffset);
                _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReferenceOffset);
            }

            // only process the alignment attribute if there is an edge corresponding to the beam edge
            if (!beamLabels.IsValid)
            {
                // Without a valid edge label the alignment attribute cannot be located, so it is
                // kept.
                return;
            }

            // get the edge corresponding to the beam edge
            IMelmedexTopologyReference edgeReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(beamLabels.EdgeLabel);

            // process it only if the edge is imported
            if (edgeReference != null)
            {
                // delete the cross section alignment attribute
                IMelmedexAttributeReference attributeReferenceAlignment = GetCrossSectionAlignmentAttributeByEdge(partReference, edgeReference);
                if (attributeReferenceAlignment != null)
                {
                    _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReferenceAlignment);
                    _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReferenceAlignment);
                }
            }
        }

        /// <summary>
        /// Copies each attribute onto the given topology in the given part and re-registers it
        /// under that part. The source attribute is removed from the dictionary but is not deleted
        /// from the engine here.
        /// </summary>
        public void PropogateAllignmentAttributes(IMelmedexPartReference partReference, IMelmedexTopologyReference topologyReference, ICollection<IMelmedexAttributeReference> attributesToPropogate)
        {
            foreach (IMelmedexAttributeReference attributeToPropogate in attributesToPropogate)
            {
                IMelmedexAttributeReference propogatedAttributeReference = _modelManager.ModelManagerEngine.CopyPartAttribute(partReference, attributeToPropogate, topologyReference);
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, propogatedAttributeReference);
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(attributeToPropogate.OwnerComponentReference as IMelmedexPartReference, attributeToPropogate);
            }
        }

        /// <summary>
        /// After a shared topology is split, this carries its alignment attribute over to every
        /// unshared piece whose owning body is a surface body. Pieces on other body types get
        /// nothing.
        /// </summary>
        public void PropogateAllignmentAttributesAfterUnShare(IMelmedexTopologyReference sharedTopologyReference, ICollection<IMelmedexTopologyLabel> unsharedTopoLabels)
        {
            ICollection<IMelmedexAttributeReference> attributesToPropagate = _modelManager.ModelManagerQuery.TopologyQuery.GetAttributesByType(sharedTopologyReference, ePMAttributeType.kpmAttriType_ALIGNMENT);
            if (attributesToPropagate.IsEmpty())
            {
                return;
            }

            // Assumes that only one Alignment attribute is possible on an edge/face
            MelmedexAttributeReference attributeToPropagate = attributesToPropagate.GetFirstMember() as MelmedexAttributeReference;
            if (attributeToPropagate == null)
            {
                return;
            }

            // Resolves the dictionary's own reference for the attribute by owner and id, so that
            // its owner component is the registered one.
            IMelmedexAttributeReference propagatedAttributeReference = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributeReference(attributeToPropagate.OwnerComponentReference as IMelmedexPartReference, attributeToPropagate.AttributeId);

            // For each unshared topology label created for this attribute, that has resulted into a new face determine what topology reference exists.
            // If the unshared topology corresponds to a Face then pass the propogated attribute to the SharedTopologyReference for the unshared TopoLable.
            foreach (IMelmedexTopologyLabel unsharedTopoLabel in unsharedTopoLabels)
            {
                IMelmedexTopologyReference unsharedTopoReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(unsharedTopoLabel);
                // Only the first owning body decides the geometry type.
                IMelmedexTopologyReference unsharedBodyReference = _modelManager.ModelManagerQuery.TopologyQuery.GetOwnerBodies(unsharedTopoReference).GetFirstMember();

                if (_modelManager.ModelManagerQuery.TopologyQuery.GetGeometryType(unsharedBodyReference) == eGeomertyType.GeomVolumeSheet)
                {
                    IMelmedexPartReference partReference = _modelManager.ReferenceManager.GetPartReference(unsharedTopoReference.PartId);
                    IMelmedexAttributeReference propogatedAttributeReference = _modelManager.ModelManagerEngine.CopyPartAttribute(partReference, propagatedAttributeReference, unsharedTopoReference);
                    _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, propogatedAttributeReference);
                    // After the first copy this entry is already gone from the dictionary. Later
                    // iterations repeat the remove for the same attribute.
                    _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(propagatedAttributeReference.OwnerComponentReference as IMelmedexPartReference, propagatedAttributeReference);
                }
            }
        }

        //***** Helper functions *****
        private uint GetBeamBodySectionId(IBeam beamBody)
        {
            // Id 0 means "no section", and callers treat it as a signal to skip or delete.
            IPart sectionSource = beamBody.SectionSource;
            if (sectionSource == null)
            {
                return 0;
            }

            // The id is keyed by the master part, so occurrences of one section part share a
            // single id. The dictionary's Add is used here to return an id for that moniker.
            IPart sectionParent = Occurrence.GetMaster(sectionSource);
            return _modelManager.ConnectivityManager.CrossSectionIdDictionary.Add(sectionParent.Moniker);
        }

        /// <summary>
        /// Matches on the body topology reference, and the first match wins. The same logic applies
        /// to the offset and alignment lookups below.
        /// </summary>
        private IMelmedexAttributeReference GetCrossSectionAttributeByBody(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference)
        {
            IEnumerable<IMelmedexAttributeReference> attributeReferences = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "CrossSection:");

            foreach (IMelmedexAttributeReference attributeReference in attributeReferences)
            {
                if (attributeReference.TopologyReference.Equals(bodyReference))
                {
                    return attributeReference;
                }
            }

            return null;
        }

        private IMelmedexAttributeReference GetCrossSectionOffsetAttributeByBody(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference)
        {
            IEnumerable<IMelmedexAttributeReference> attributeReferences = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "Offset2:");

            foreach (IMelmedexAttributeReference attributeReference in attributeReferences)
            {
                if (attributeReference.TopologyReference.Equals(bodyReference))
                {
                    return attributeReference;
                }
            }

            return null;
        }

        private IMelmedexAttributeReference GetCrossSectionAlignmentAttributeByEdge(IMelmedexPartReference partReference, IMelmedexTopologyReference edgeReference)
        {
            IEnumerable<IMelmedexAttributeReference> attributeReferences = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "Alignment2:");

            foreach (IMelmedexAttributeReference attributeReference in attributeReferences)
            {
                if (attributeReference.TopologyReference.Equals(edgeReference))
                {
                    return attributeReference;
                }
            }

            return null;
        }
    }
}
