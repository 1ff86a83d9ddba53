using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Used to manage thickness data.
    /// </summary>
    public class MelmedexThicknessData
    {
        // Tolerance used when comparing thickness values.
        private const double doubleCompare = 1e-06;

        // The same tolerance, as the B-rep manager compares a face's thickness with its body's.
        internal const double ValueDifferenceTolerance = doubleCompare;

        // The reference to the model manager.
        private readonly ICyroTra _modelManager;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modelManager">The reference to the model manager.</param>
        public MelmedexThicknessData(ICyroTra modelManager)
        {
            _modelManager = modelManager;

        } // MelmedexThicknessData constructor

        /// <summary>
        /// Creates the face thickness attribute.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="faceReference">The face reference.</param>
        /// <param name="thickness">The thickness.</param>
        public void CreateFaceThicknessAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference faceReference, double thickness)
        {
            IMelmedexAttributeReference newAttribute = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_FACE_THICKNESS, "FaceThickness", faceReference, thickness);

            // Add the thickness reference to the part.
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, newAttribute);

        } // CreateFaceThicknessAttribute

        /// <summary>
        /// Creates the surface body thickness attribute.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="bodyReference">The body reference.</param>
        /// <param name="thickness">The thickness.</param>
        public void CreateSurfaceBodyThicknessAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, double thickness)
        {
            IMelmedexAttributeReference newAttribute = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_SHEET_THICK, "Sheet Thickness", bodyReference, thickness);

            // Add the thickness reference to the part.
            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, newAttribute);

        } // CreateSurfaceBodyThicknessAttribute

        /// <summary>
        /// Creates the sheet thickness offset attribute.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topologyReference">The topology reference.</param>
        /// <param name="offsetType">Type of the offset.</param>
        public void CreateSheetThicknessOffsetAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference topologyReference,
            eOffsetType offsetType)
        {
            // The offset type is stored as a one-element double collection holding the enum's
            // numeric value (Middle 0, Top 1, Bottom 2).
            IAnsDoubleColl thicknessOffsetData = GetDoubleCollWrapper(new double[] { (double)offsetType });

            IMelmedexAttributeReference newAttribute = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_SHEET_THICK_OFFSET,
                "Sheet Thickness Offset", topologyReference, thicknessOffsetData);

            _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, newAttribute);

        } // CreateSheetThicknessOffsetAttribute

        /// <summary>
        /// Updates the thickness attributes.
        /// </summary>
        /// <param name="nominalBody">The nominal body.</param>
        public void UpdateThicknessAttributes(INominalBody nominalBody)
        {
            // Only midsurface bodies carry shell thickness and offset; other bodies leave their
            // attributes untouched.
            INominalMidsurfaceBody nominalMidsurfaceBody = nominalBody as INominalMidsurfaceBody;

            if (nominalMidsurfaceBody == null)
            {
                return;
            }

            IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalMidsurfaceBody.Moniker);

            if (partReference == null)
            {
                return;
            }

            IMelmedexTopologyReference bodyReference =
                _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                    new MelmedexMonikerLabel(nominalMidsurfaceBody.Moniker));

            if (bodyReference == null)
            {
                return;
            }

            double bodyThickness = nominalMidsurfaceBody.BodyThickness;
            eOffsetType bodyOffsetType = (eOffsetType)nominalMidsurfaceBody.BodyOffsetType;

            // The body thickness attribute is reused if one already sits on this body's topology,
            // so repeated updates never add a second "Sheet Thickness" attribute for the same
            // body.
            IMelmedexAttributeReference existingThicknessAttribute = GetExistingSurfaceThicknessAttributes(partReference, bodyReference);

            if (existingThicknessAttribute == null)
            {
                CreateSurfaceBodyThicknessAttribute(partReference, bodyReference, bodyThickness);
            }
            else
            {
                try
                {
                    // The stored value is changed only when it differs from the midsurface
                    // thickness by more than the tolerance, so rounding noise never triggers a
                    // model write. Any failure to read or convert the stored value is swallowed
                    // and the attribute keeps its old value.
                    if (Math.Abs(Convert.ToDouble(_modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(existingThicknessAttribute)) - bodyThickness) > doubleCompare)
                    {
                        _modelManager.ModelManagerEngine.SetAttributeValue(existingThicknessAttribute, bodyThickness);
                    }
                }
                catch
                {
                }
            }

            IMelmedexAttributeReference existingThicknessOffsetAttribute = GetExistingSurfaceThicknessOffsetAttributes(partReference, bodyReference);

            if (existingThicknessOffsetAttribute == null)
            {
                CreateSheetThicknessOffsetAttribute(partReference, bodyReference, bodyOffsetType);
            }
            else
            {
                try
                {
                    // The collection is indexed from 1, so index 1 is the offset type, the only
                    // element of the value written here.
                    if ((int)((IAnsDoubleColl)_modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(existingThicknessOffsetAttribute))[1] != (int)bodyOffsetType)
                    {
                        IAnsDoubleColl thicknessOffsetData = GetDoubleCollWrapper(new double[] { (double)bodyOffsetType });
                        _modelManager.ModelManagerEngine.SetAttributeValue(existingThicknessOffsetAttribute, thicknessOffsetData);
                    }
                }
                catch
                {
                }
            }

            // Deal with per-face thickness.

            ICollection<IMelmedexAttributeReference> allPerFaceThicknessAttributes = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "FaceThickness");

            foreach (INominalFace nominalFace in nominalBody.Faces)
            {
                double nominalFaceThickness;

                if (nominalMidsurfaceBody.TryGetFaceThickness(nominalFace, out nominalFaceThickness))
                {
                    IMelmedexTopologyReference faceReference =
                        _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                            new MelmedexMonikerLabel(nominalFace.Moniker));

                    if (faceReference != null)
                    {
                        IMelmedexAttributeReference foundAttribute = null;

                        foreach (
                            IMelmedexAttributeReference attributeReference in
                                allPerFaceThicknessAttributes)
                        {
                            if (attributeReference.TopologyReference.Equals(faceReference))
                            {
                                foundAttribute = attributeReference;
                                break;
                            }
                        }

                        if (foundAttribute == null)
                        {
                            // A face override is only created when it differs from the body
                            // thickness by more than the tolerance. For example, with a body of
                            // 2.0 and a face of 2.0000005, no attribute is made, because the face
                            // already matches the body.
                            if (Math.Abs(bodyThickness - nominalFaceThickness) > doubleCompare)
                            {
                                CreateFaceThicknessAttribute(partReference, faceReference, nominalFaceThickness);
                            }
                        }
                        else // Update/remove the attribute
                        {
                            double foundAttributeThickness = Convert.ToDouble(_modelManager.ModelManagerQuery.AttributeQuery.GetAttributeValue(foundAttribute));

                            // An attribute is kept (and removed from the cleanup list) only when
                            // the new face value does not equal the body thickness. If it matches
                            // the body, the attribute stays in the list and is deleted below,
                            // because the body thickness already covers that face.
                            if (!(Math.Abs(bodyThickness - nominalFaceThickness) < doubleCompare))
                            {
                                if (Math.Abs(foundAttributeThickness - nominalFaceThickness) > doubleCompare)
                                {
                                    _modelManager.ModelManagerEngine.SetAttributeValue(foundAttribute, nominalFaceThickness);
                                }

                                allPerFaceThicknessAttributes.Remove(foundAttribute);
                            }
                        }

                    }
                }
            }

            // Clean up any remaining per-face thickness attributes.

            foreach (IMelmedexAttributeReference attributeReference in allPerFaceThicknessAttributes)
            {
                // Whatever is still in the list is either an override the body thickness now
                // covers or one for a face with no thickness of its own, so it is dropped from
                // both the reference dictionary and the model.
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReference);
                _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReference);
            }

        } // UpdateThicknessAttributes

        /// <summary>
        /// Propogates the attributes.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="topologyReference">The topology reference.</param>
        /// <param name="attributesToPropogate">The attributes to propogate.</param>
        public void PropogateAttributes(IMelmedexPartReference partReference, IMelmedexTopologyReference topologyReference,
            ICollection<IMelmedexAttributeReference> attributesToPropogate)
        {
            foreach (IMelmedexAttributeReference attributeReference in attributesToPropogate)
            {
                // Each attribute is copied onto the new topology, and the dictionary entry is then
                // moved from the source part to the new one. The source attribute itself is not
                // deleted here.
                IMelmedexAttributeReference newAttribute = _modelManager.ModelManagerEngine.CopyPartAttribute(partReference, attributeReference, topologyReference);

                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, newAttribute);
                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(attributeReference.OwnerComponentReference as IMelmedexPartReference,
                    attributeReference);
            }

        } // PropogateAttributes

        /// <summary>
        /// Propogates the thickness attributes after un share.
        /// </summary>
        /// <param name="sharedTopologyReference">The shared topology reference.</param>
        /// <param name="unsharedTopoLabels">The unshared topo labels.</param>
        public void PropogateThicknessAttributesAfterUnShare(IMelmedexTopologyReference sharedTopologyReference, ICollection<IMelmedexTopologyLabel> unsharedTopoLabels)
        {
            // Only face attributes need to be handled, because body attributes remain on the body.
            if (sharedTopologyReference.TopologyType != eTopologyType.TopoFace) // Only face attributes need to be handled. The body attributes are on the body.
            {
                return;
            }

            ICollection<IMelmedexAttributeReference> attributesOnSharedBody =
                _modelManager.ModelManagerQuery.TopologyQuery.GetAttributesByType(
                    sharedTopologyReference, ePMAttributeType.kpmAttriType_FACE_THICKNESS);

            if (attributesOnSharedBody.IsEmpty())
            {
                return; // Nothing to propogate...
            }

            foreach (IMelmedexTopologyLabel unsharedTopologyLabel in unsharedTopoLabels)
            {
                // Faces that no longer resolve, are deleted, or are not on a midsurface body get
                // no thickness attribute.
                INominalFace newFace = MonikerUtilities.MonikerResolve(unsharedTopologyLabel.GetMoniker(_modelManager), _modelManager.Document) as INominalFace;

                if (newFace == null || newFace.IsDeleted)
                {
                    continue;
                }

                INominalBody newBody = newFace.Parent;

                if (newBody == null)
                {
                    continue;
                }

                INominalMidsurfaceBody newBodyMidsurface = newBody as INominalMidsurfaceBody;

                if (newBodyMidsurface == null)
                {
                    continue;
                }

                double newFaceThickness;

                if (newBodyMidsurface.TryGetFaceThickness(newFace, out newFaceThickness))
                {
                    IMelmedexTopologyReference topologyReference =
                        _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(unsharedTopologyLabel);

                    IMelmedexPartReference partReference = _modelManager.ReferenceManager.GetPartReference(topologyReference.PartId);

                    // The new attribute takes the face thickness from the resulting body, not the
                    // value stored on the shared face.
                    CreateFaceThicknessAttribute(partReference, topologyReference, newFaceThickness);
                }
            }


            // Entries for the shared face's thickness attributes are dropped from the part
            // dictionary. Entries that are not MelmedexAttributeReference instances are skipped.
            foreach (IMelmedexAttributeReference attributeToPropogate in attributesOnSharedBody)
            {
                MelmedexAttributeReference attributeReference = attributeToPropogate as MelmedexAttributeReference;

                if (attributeReference == null)
                {
                    continue;
                }

                IMelmedexAttributeReference tempAttributeReference =
                    _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributeReference(attributeReference.OwnerComponentReference as IMelmedexPartReference,
                        attributeToPropogate.AttributeId);

                _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(tempAttributeReference.OwnerComponentReference as IMelmedexPartReference,
                    tempAttributeReference);
            }


        } // PropogateThicknessAttributesAfterUnShare

        /// <summary>
        /// Gets the existing surface thickness attributes.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="bodyReference">The body reference.</param>
        /// <returns>IMelmedexAttributeReference.</returns>
        private IMelmedexAttributeReference GetExistingSurfaceThicknessAttributes(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference)
        {
            // Matches by attribute name within the part, then by owning topology, and returns the
            // first match found.
            foreach (IMelmedexAttributeReference attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "Sheet Thickness"))
            {
                if (attributeReference.TopologyReference.Equals(bodyReference))
                    return attributeReference;
            }

            return null;

        } // GetExistingSurfaceThicknessAttributes

        /// <summary>
        /// Gets the existing surface thickness offset attributes.
        /// </summary>
        /// <param name="partReference">The part reference.</param>
        /// <param name="bodyReference">The body reference.</param>
        /// <returns>IMelmedexAttributeReference.</returns>
        private IMelmedexAttributeReference GetExistingSurfaceThicknessOffsetAttributes(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference)
        {
            foreach (IMelmedexAttributeReference attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partReference, "Sheet Thickness Offset"))
            {
                if (attributeReference.TopologyReference.Equals(bodyReference))
                    return attributeReference;
            }

            return null;

        } // GetExistingSurfaceThicknessOffsetAttributes

        /// <summary>
        /// Gets the double coll wrapper.
        /// </summary>
        /// <param name="doubleColl">The double coll.</param>
        /// <returns>IAnsDoubleColl.</returns>
        private static IAnsDoubleColl GetDoubleCollWrapper(double[] doubleColl)
        {
            IAnsDoubleColl ret = new AnsDoubleColl();

            foreach (double d in doubleColl)
            {
                ret.Add(d);
            }

            return ret;

        } // GetDoubleCollWrapper

        /// <summary>
        /// Enum eOffsetType
        /// </summary>
        public enum eOffsetType { Middle = 0, Top = 1, Bottom = 2 };


    }
}
