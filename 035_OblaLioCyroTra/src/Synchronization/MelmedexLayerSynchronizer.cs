/*
 * Keeps stored color attributes in step with body colors when layers are added, changed or
 * deleted. Synchronize accepts only a layer change set and acts only on the ColorChanged hint. For
 * each layer it walks every part in the document, picks the nominal bodies, meshes and beams to
 * check, and hands each to the ProcessColorChange overload for its type. Each overload compares
 * the RGB stored in the body's extended color attribute with the body's current color and asks the
 * supplemental color data to rewrite the attribute only when they differ. The attribute lookup
 * helpers and the tolerance comparison are not called from Synchronize.
 */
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
    /// This class is used to synchronize layers between OblaLio and the CyroTra.
    /// </summary>
    public class MelmedexLayerSynchronizer : MelmedexModelSynchronizer
    {
        /// <summary>
        /// Setup the synchronizer with the given model mananager.
        /// </summary>
        /// <param name="modelManager"></param>
        public MelmedexLayerSynchronizer(ICyroTra modelManager)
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
            // The as-cast yields null for any change set whose element type is not ILayer, so such
            // change sets are ignored here.
            MelmedexModelSynchronizationChangeSet<ILayer> specificChangeSet = changeSet as MelmedexModelSynchronizationChangeSet<ILayer>;

            if (specificChangeSet == null)
                return;

            // Added Layers
            foreach (ILayer addedLayer in specificChangeSet.AddedEntities)
            {
                // With any hint other than ColorChanged, added layers cause no work. The part tree
                // is fetched again for each layer, so three added layers walk the whole document
                // three times.
                if (updateHint == eUpdateHint.ColorChanged)
                {
                    //  Get all parts in the document
                    IEnumerable<IPart> allParts = StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true);

                    //  Look thru our parts for all references to this layer
                    foreach (IPart part in allParts)
                    {
                        foreach (INominalBody body in part.Bodies)
                        {
                            // Both operands are interface-typed, so == compares references: only
                            // bodies holding this exact layer object are checked.
                            if (body.Layer == addedLayer)
                            {
                                ProcessColorChange(body);
                            }
                        }

                        foreach (IMesh body in part.Meshes)
                        {
                            if (body.Layer == addedLayer)
                            {
                                ProcessColorChange(body);
                            }
                        }

                        // Beams are found through GetChildren rather than a dedicated collection,
                        // but they get the same layer test and color check as bodies and meshes.
                        foreach (IBeam body in part.GetChildren<IBeam>())
                        {
                            if (body.Layer == addedLayer)
                            {
                                ProcessColorChange(body);
                            }
                        }
                    }
                }
            }

            // Changed Layers
            foreach (ILayer changedLayer in specificChangeSet.ChangedEntities)
            {
                // Changed layers take the same path as added ones: a full document walk per layer,
                // and only bodies whose Layer is this layer are checked.
                if (updateHint == eUpdateHint.ColorChanged)
                {
                    //  Get all parts in the document
                    IEnumerable<IPart> allParts = StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true);

                    //  Look thru our parts for all references to this layer
                    foreach (IPart part in allParts)
                    {
                        foreach (INominalBody body in part.Bodies)
                        {
                            if (body.Layer == changedLayer)
                            {
                                ProcessColorChange(body);
                            }
                        }

                        foreach (IMesh body in part.Meshes)
                        {
                            if (body.Layer == changedLayer)
                            {
                                ProcessColorChange(body);
                            }
                        }

                        foreach (IBeam body in part.GetChildren<IBeam>())
                        {
                            if (body.Layer == changedLayer)
                            {
                                ProcessColorChange(body);
                            }
                        }
                    }
                }
            }

            // Deleted Layers
            foreach (ILayer deletedLayer in specificChangeSet.DeletedEntities)
            {
                // No layer test is made for deleted layers. Every nominal body, mesh and beam in
                // every part goes through the color check, once per deleted layer, so two deleted
                // layers check each body twice.
                if (updateHint == eUpdateHint.ColorChanged)
                {
                    //  Get all parts in the document
                    IEnumerable<IPart> allParts = StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true);

                    //  Check every body of our parts
                    foreach (IPart part in allParts)
                    {
                        foreach (INominalBody body in part.Bodies)
                        {
                            ProcessColorChange(body);
                        }

                        foreach (IMesh body in part.Meshes)
                        {
                            ProcessColorChange(body);
                        }

                        foreach (IBeam body in part.GetChildren<IBeam>())
                        {
                            ProcessColorChange(body);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each step returns early when it has nothing to do. The body must have a topology
        /// reference found by its moniker, that reference must carry an extended color attribute,
        /// and the stored color must differ from the current one. Only after all three checks pass
        /// is the attribute rewritten.
        /// </summary>
        private void ProcessColorChange(INominalBody nominalBody)
        {
            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalBody.Moniker));
            if (topoRef == null)
                return;

            if (!_modelManager.ModelManagerQuery.ExtColorAttributeQuery.HasExtColorAttributeAttached(topoRef))
                return;

            byte red, green, blue;
            // The stored color comes back as three separate bytes through out parameters; there is
            // no alpha value to compare.
            _modelManager.ModelManagerQuery.ExtColorAttributeQuery.GetExtColorAttribute(topoRef, out red, out green, out blue);

            Color bodyColor = StaticUtilities.GetBodyColor(nominalBody);
            // Only R, G and B are compared, so a change in alpha alone never triggers an update.
            // For example, stored (255,0,0) against a body color of (255,0,0,128) returns here,
            // while (0,0,255) falls through to the update.
            if ((red == bodyColor.R) && (green == bodyColor.G) && (blue == bodyColor.B))
                return;

            // The colour data manager derives the new attribute value from the body itself; no RGB
            // values are passed in.
            _modelManager.SupplementalDataManager.MelmedexColorData.UpdateNominalBodyColorAttribute(nominalBody);
        }

        /// <summary>
        /// Mesh version of the check: it reads the current color through the mesh utilities and
        /// writes through the mesh update method, with the same guards and the same RGB-only
        /// comparison.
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

        /// <summary>
        /// Beam version of the check: it reads the current color through the beam utilities and
        /// writes through the beam update method.
        /// </summary>
        private void ProcessColorChange(IBeam beamBody)
        {
            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(beamBody.Moniker));
            if (topoRef == null)
                return;

            if (!_modelManager.ModelManagerQuery.ExtColorAttributeQuery.HasExtColorAttributeAttached(topoRef))
                return;

            byte red, green, blue;
            _modelManager.ModelManagerQuery.ExtColorAttributeQuery.GetExtColorAttribute(topoRef, out red, out green, out blue);

            Color bodyColor = MelmedexBeamUtilities.GetBeamBodyColor(beamBody);
            if ((red == bodyColor.R) && (green == bodyColor.G) && (blue == bodyColor.B))
                return;

            _modelManager.SupplementalDataManager.MelmedexColorData.UpdateBeamBodyColorAttribute(beamBody);
        }

        /// <summary>
        /// Returns an empty list, not null, when the part or topology reference is missing. The
        /// topology reference is only tested for existence, so the result holds every attribute of
        /// the given type on the whole part.
        /// </summary>
        private List<IMelmedexAttributeReference> GetAttributeReferencesForNominalBody(INominalBody nominalBody, string attributeType)
        {
            IMelmedexPartReference partRef = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);

            if (partRef == null)
                return new List<IMelmedexAttributeReference>();

            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(nominalBody.Moniker));
            if (topoRef == null)
                return new List<IMelmedexAttributeReference>();

            return _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partRef, attributeType).ToList();
        }

        /// <summary>
        /// Unlike the nominal-body helper, this returns null when either reference is missing, so
        /// callers must check for null. It does not filter the part's attributes by topology.
        /// </summary>
        private List<IMelmedexAttributeReference> GetAttributeReferencesForMeshBody(IMesh meshBody, string attributeType)
        {
            IMelmedexPartReference partRef = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(meshBody.Moniker);
            if (partRef == null)
                return null;

            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(meshBody.Moniker));
            if (topoRef == null)
                return null;

            return _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partRef, attributeType).ToList();
        }

        private List<IMelmedexAttributeReference> GetAttributeReferencesForBeamBody(IBeam beamBody, string attributeType)
        {
            IMelmedexPartReference partRef = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(beamBody.Moniker);
            if (partRef == null)
                return null;

            IMelmedexTopologyReference topoRef = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(beamBody.Moniker));
            if (topoRef == null)
                return null;

            // The beam helper keeps only the part attributes whose topology reference equals this
            // beam's, so other bodies' attributes on the same part are left out.
            List<IMelmedexAttributeReference> beamAttributes = new List<IMelmedexAttributeReference>();
            foreach (IMelmedexAttributeReference attrRef in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAttributesByPartReferenceAndType(partRef, attributeType))
            {
                if (attrRef.TopologyReference.Equals(topoRef))
                    beamAttributes.Add(attrRef);
            }
            return beamAttributes;
        }

        /// <summary>
        /// Returns false as soon as the counts differ. Two empty collections compare equal.
        /// </summary>
        private bool AreDoubleCollsEqual(Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl a, Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl b)
        {
            if (a.Count != b.Count)
                return false;

            // Absolute tolerance: 1.0 against 1.0000005 counts as equal, while 1.0 against 1.00001
            // does not.
            double epsilon = 0.000001;
            // The indexer is used from 1 to Count inclusive, so these collections are treated as
            // 1-based; starting at 0 would read a different element range.
            for (uint ii = 1; ii <= a.Count; ++ii)
            {
                if (Math.Abs(a[ii] - b[ii]) > epsilon)
                    return false;
            }

            return true;
        }
    }
}
