/*
 * Keeps the modeler's external color attributes in step with the colors of bodies and faces. The
 * create methods read a body's color according to its kind (nominal, beam or mesh) and ask
 * ModelManagerEngine for an attribute named "Color:" followed by three channel values, passing
 * red, green and blue separately. A face gets an attribute only when it has its own color that
 * differs from its body's. The update methods first check that the body's part is known to
 * ConnectivityManager, then remove the attribute on the topology and create it again, so an update
 * replaces rather than adds. The "Color:" prefix is also what MelmedexAttributeReference.Load
 * checks before it declines to rehydrate such an attribute.
 */
#region using

using System.Drawing;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;

#endregion

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexColorData
    {
        #region Member variables

        /// <summary>
        /// Source of the engine calls and of the connectivity dictionaries that map monikers to
        /// part and topology references.
        /// </summary>
        private ICyroTra _modelManager;

        #endregion

        public MelmedexColorData(ICyroTra modelManager)
        {
            _modelManager = modelManager;
        }

        public void CreateBodyColorAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, INominalBody nominalBody)
        {
            // The name uses entries 1 to 3 of the color's double collection, each cut to an int by
            // the cast, while the attribute values come straight from the Color's R, G and B.
            var bodyColor = StaticUtilities.GetBodyColor(nominalBody);
            var bodyColorDoubleColl = StaticUtilities.GetColorDoubleColl(bodyColor);
            // For example, if entries 1 to 3 hold 200.0, 100.0 and 50.9, the name becomes
            // "Color:200.100.50".
            string name = "Color:" + string.Format("{0}.{1}.{2}", (int)(bodyColorDoubleColl[1]),
                                                   (int)(bodyColorDoubleColl[2]), (int)(bodyColorDoubleColl[3]));
            _modelManager.ModelManagerEngine.CreateExternalColorAttribute(bodyReference, name, bodyColor.R,
                                                                          bodyColor.G, bodyColor.B);
        }

        public void CreateBeamBodyColorAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IBeam beamBody)
        {
            // Same steps as the nominal body, with the color taken from the beam helper.
            var bodyColor = MelmedexBeamUtilities.GetBeamBodyColor(beamBody);
            var bodyColorDoubleColl = StaticUtilities.GetColorDoubleColl(bodyColor);
            string name = "Color:" + string.Format("{0}.{1}.{2}", (int)(bodyColorDoubleColl[1]),
                                                   (int)(bodyColorDoubleColl[2]), (int)(bodyColorDoubleColl[3]));
            _modelManager.ModelManagerEngine.CreateExternalColorAttribute(bodyReference, name, bodyColor.R,
                                                                          bodyColor.G, bodyColor.B);
        }

        public void CreateMeshBodyColorAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference bodyReference, IMesh meshBody)
        {
            // Same steps as the nominal body, with the color taken from the mesh helper.
            var bodyColor = MelmedexMeshBodyUtilities.GetBodyColor(meshBody);
            var bodyColorDoubleColl = StaticUtilities.GetColorDoubleColl(bodyColor);
            string name = "Color:" + string.Format("{0}.{1}.{2}", (int)(bodyColorDoubleColl[1]),
                                                   (int)(bodyColorDoubleColl[2]), (int)(bodyColorDoubleColl[3]));
            _modelManager.ModelManagerEngine.CreateExternalColorAttribute(bodyReference, name, bodyColor.R,
                                                                          bodyColor.G, bodyColor.B);
        }

        public void CreateFaceColorAttribute(IMelmedexPartReference partReference, IMelmedexTopologyReference faceReference, INominalBody nominalBody, INominalFace nominalFace)
        {
            var faceColor = StaticUtilities.GetFaceColor(nominalFace);
            // A face with no color of its own gets no attribute.
            if (!faceColor.HasValue) return;
            var bodyColor = StaticUtilities.GetBodyColor(nominalBody);
            // A face colored the same as its body gets none either, so only faces that stand out
            // from the body carry their own color attribute.
            if (faceColor.Value == bodyColor) return;
            // Unlike the body methods, this name is built from the Color's R, G and B directly, so
            // a pure red face is named "Color:255.0.0".
            string name = "Color:" + string.Format("{0}.{1}.{2}", faceColor.Value.R, faceColor.Value.G, faceColor.Value.B);
            _modelManager.ModelManagerEngine.CreateExternalColorAttribute(faceReference, name, faceColor.Value.R,
                                                                          faceColor.Value.G, faceColor.Value.B);
        }
#region Update Color Attributes

        public void UpdateNominalBodyColorAttribute(INominalBody nominalBody)
        {
            // Body updates share UpdateBodyColorAttribute and differ only in how the color is
            // read.
            var bodyColor = StaticUtilities.GetBodyColor(nominalBody);
            UpdateBodyColorAttribute(nominalBody, bodyColor);
        }

        public void UpdateMeshBodyColorAttribute(IMesh meshBody)
        {
             var bodyColor = MelmedexMeshBodyUtilities.GetBodyColor(meshBody);
            UpdateBodyColorAttribute(meshBody, bodyColor);
        }

        public void UpdateBeamBodyColorAttribute(IBeam beamBody)
        {
            var bodyColor = MelmedexBeamUtilities.GetBeamBodyColor(beamBody);
            UpdateBodyColorAttribute(beamBody, bodyColor);
        }

        private void UpdateBodyColorAttribute(IEvaluation body, Color bodyColor)
        {
            // We do not need to do anything if the body in question is outside of our boundaries.
            // The part does not even exist in our part references dictionary. For instance, this 
            // happens while loading our model, we do not make our part and body so, when the color
            // attribute is recreated, we need to determine if the body still exists otherwise, we
            // simply create new part and attributes for the body at the end of loading our model;
            // otherwise, there will be duplicates parts for the same body.
            if (_modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(body.Moniker) == null)
                return;

            // Get the topology reference
            var bodyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                                    new MelmedexMonikerLabel(body.Moniker));

            // Removing first makes the update replace the body's color attribute instead of adding
            // a second one beside it.
            _modelManager.ModelManagerEngine.RemoveExternalColorAttribute(bodyReference);
            var bodyColorDoubleColl = StaticUtilities.GetColorDoubleColl(bodyColor);
            string name = "Color:" + string.Format("{0}.{1}.{2}", (int)(bodyColorDoubleColl[1]),
                                                   (int)(bodyColorDoubleColl[2]), (int)(bodyColorDoubleColl[3]));
            _modelManager.ModelManagerEngine.CreateExternalColorAttribute(bodyReference, name, bodyColor.R,
                                                                          bodyColor.G, bodyColor.B);
        }

        public void UpdateFaceColorAttribute(INominalFace nominalFace)
        {
            var nominalBody = nominalFace.Parent;
            // The body color decides below whether the face still differs from it.
            var bodyColor = StaticUtilities.GetBodyColor(nominalBody);

            // Check to see if the body is in our boundaries
            if (_modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker) == null)
                return;

            // Get the face reference
            var faceReference =
                _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                    new MelmedexMonikerLabel(nominalFace.Moniker));
            // Removed unconditionally, so a face whose color now matches the body's, or that has
            // no color, ends with no face attribute.
            _modelManager.ModelManagerEngine.RemoveExternalColorAttribute(faceReference);
            var faceColor = StaticUtilities.GetFaceColor(nominalFace);
            // The attribute is recreated only for a face color that is present and different from
            // the body color, matching the rule used at creation.
            if (faceColor != null && bodyColor != faceColor.Value)
            {
                var colorDoubleColl = StaticUtilities.GetColorDoubleColl(faceColor.Value);
                string name = "Color:" + string.Format("{0}.{1}.{2}", (int)(colorDoubleColl[1]),
                                                       (int)(colorDoubleColl[2]), (int)(colorDoubleColl[3]));
                _modelManager.ModelManagerEngine.CreateExternalColorAttribute(faceReference, name,
                                                                              faceColor.Value.R, faceColor.Value.G,
                                                                              faceColor.Value.B);
            }
        }
 #endregion

        /// <summary>
        /// Strips the color attribute of each face of the body whose topology is known, leaving the
        /// body's own color attribute in place.
        /// </summary>
        public void RemoveFaceColorAttributes(INominalBody nominalBody)
        {
            // Get the partId, it is ok it to have an attribute without the part,
            // its an attribute on the overall part, and everything is deleted when it
            // is removed from the document
            var partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
            if (partReference == null) return;

            // Get the topology reference
            var bodyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                    new MelmedexMonikerLabel(nominalBody.Moniker));
            // The body's topology reference only gates the loop; its attribute is not removed.
            if (bodyReference == null) return;

            foreach (INominalFace nominalFace in nominalBody.Faces)
            {
                var topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                    new MelmedexMonikerLabel(nominalFace.Moniker));
                // Faces with no topology reference are skipped.
                if (topologyReference != null)
                    _modelManager.ModelManagerEngine.RemoveExternalColorAttribute(topologyReference);
            }
        }
    }
}
