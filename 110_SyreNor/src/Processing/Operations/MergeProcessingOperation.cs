/*
 * Builds the body lists for a shared-topology merge and supplies the fuse step and the transfer
 * step with their inputs. PopulateProcessingBodies splits design bodies into closed solids and
 * open surfaces and groups beams into beam bodies. It then cuts contained solids out of the solids
 * that enclose them and attaches qualifying surfaces to a solid as baffles before appending the
 * rest to _processingBodies. GetBodiesToFuse picks a body copy per kind and records the
 * subtracted-solid face and edge maps that GetTransferBodyComponents later looks up, so it has to
 * run first. GetTransferBodyComponents labels surviving faces and edges through _tracker, sharing
 * one label map and one edge guard set across every component it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferComponents;
using SyreNor.Utilities;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.Collections;
using Modeler = OblaLio.Api.V23.Modeler;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// Processing operation which applies the solid body and surface body fuse, connection, and transfer policies.
    /// </summary>
    internal class MergeProcessingOperation : SharedTopologyProcessingOperation
    {
        /// <summary>
        /// Open design bodies. Surfaces that ProcessBaffleSystems claims as baffles are removed
        /// from this list, so only the unclaimed ones reach _processingBodies.
        /// </summary>
        private List<ProcessingDesignBody> _surfaceProcessingBodies;
        /// <summary>
        /// Closed design bodies, sorted by volume, then reversed after subtraction; their order
        /// decides which solid is tested first as a container and which solid claims a baffle.
        /// </summary>
        private List<ProcessingDesignBody> _solidProcessingBodies;
        /// <summary>
        /// Filled only by GetBodiesToFuse for subtracted solids, from faces of the stored body to
        /// faces of the fresh copy. GetTransferBodyComponents reads it with the indexer, so a
        /// missing face throws KeyNotFoundException.
        /// </summary>
        private Dictionary<OblaLio.Api.V23.Modeler.Face, OblaLio.Api.V23.Modeler.Face> _oldSubtractedSolidFaceToNewSubtractedSolidFace;
        /// <summary>
        /// Edge counterpart of the face map above, filled at the same point and read the same way.
        /// </summary>
        private Dictionary<Edge, Edge> _oldSubtractedSolidEdgeToNewSubtractedSolidEdge;

        /// <summary>
        /// Initialize an instance of <see cref="MergeProcessingOperation"/>
        /// </summary>
        /// <param name="processor">the parent assembly processor</param>
        public MergeProcessingOperation(AssemblyProcessor processor)
            : base(processor, false)
        {
            // The lists are created here because PopulateProcessingBodies only adds to them.
            // _processingBeamBodies is declared outside this class, but it is set up here as well.
            _solidProcessingBodies = new List<ProcessingDesignBody>();
            _surfaceProcessingBodies = new List<ProcessingDesignBody>();
            _processingBeamBodies = new List<ProcessingBeamBody>();
            _oldSubtractedSolidFaceToNewSubtractedSolidFace = new Dictionary<OblaLio.Api.V23.Modeler.Face, OblaLio.Api.V23.Modeler.Face>();
            _oldSubtractedSolidEdgeToNewSubtractedSolidEdge = new Dictionary<Edge, Edge>();
        }

        /// <summary>
        /// Populate the processing bodies list with <see cref="ProcessingDesignBody"/> corresponding to the bodies in the provided part.
        /// </summary>
        /// <param name="parentPart">the part with the processing bodies</param>
        protected override void PopulateProcessingBodies(IPart parentPart)
        {
            var parentDesignBodies = new List<IDesignBody>();
            var parentBeams = new List<IBeam>();
            var parentDesignMeshes = new List<IDesignMesh>();
            var processingOptions = new ProcessingPreferences(_processor.Preferences);

            // Fills the three lists and reads options into processingOptions; only the design
            // bodies and beams are used below, while processingOptions goes on to
            // ApplyMixedResolutionImportSettings.
            GatherShareTopologyBodies(parentPart, parentDesignBodies, parentDesignMeshes, parentBeams, processingOptions);
            #region "Bodies"

            // Each design body goes to exactly one of the two lists according to IsClosed, so a
            // body is handled either as a solid or as a surface from here on.
            foreach (var parentDesignBody in parentDesignBodies)
            {
                var processingBody = new ProcessingDesignBody(parentPart, parentDesignBody, true);
                if (processingBody.IsClosed)
                {
                    _solidProcessingBodies.Add(processingBody);
                }
                else
                {
                    _surfaceProcessingBodies.Add(processingBody);
                }
            }

            // Populate the beam processing bodies
            bool mergeBeams = false;
            // When no user options or no import options are available, mergeBeams stays false and
            // the grouped path below is taken.
            ImportOptions importOptions = OblaLio.Api.V23.Application.UserOptions?.Import;
            if (importOptions != null)
            {
                // The flag is the negation of the workbench MergeBeams setting. For example, a
                // setting of true gives mergeBeams false, which groups beams; a setting of false
                // gives one body per beam.
                mergeBeams = !importOptions.Workbench.MergeBeams;
            }

            // With this flag set, every beam becomes its own ProcessingBeamBody built on
            // _parentPart rather than on the parentPart argument.
            if (mergeBeams)
            {
                foreach (var parentBeam in parentBeams)
                {
                    var processingBeam = new ProcessingBeamBody(_processor, _parentPart, new List<IBeam> { parentBeam });
                    _processingBeamBodies.Add(processingBeam);
                }
            }
            else
            {
                // Each set yielded by WalkConnectedBeams inside each set from WalkSimilarBeams
                // becomes one ProcessingBeamBody, so beams are combined only when both walks put
                // them together.
                foreach (var walkedSetOfSimilarBeams in BeamHelper.WalkSimilarBeams(parentBeams))
                {
                    foreach (var walkedSetOfConnectedBeams in BeamHelper.WalkConnectedBeams(walkedSetOfSimilarBeams))
                    {
                        _processingBeamBodies.Add(new ProcessingBeamBody(_processor, parentPart, walkedSetOfConnectedBeams));
                    }
                }
            }

            #endregion

            // The subtraction below relies on this order, because each solid is only tested as a
            // container for the solids that come after it.
            _solidProcessingBodies.Sort(new SolidBodyVolumeComparer()); // Sort the bodies by volume only
            // Subtraction runs before the baffle tests, so those tests see the solids with
            // contained bodies already cut out and in reversed order.
            ProcessSubtractedSolidBodies();

            #region "Baffle Logic"

            // This must run before the lists are appended, because it removes the claimed baffle
            // surfaces from _surfaceProcessingBodies.
            ProcessBaffleSystems();

            #endregion

            // This class overrides the method with an empty body, so the call has no effect here.
            ApplyMixedResolutionImportSettings(processingOptions);

            // Solids go in before surfaces, and PopulateFaceAndEdgeMaps walks this order, so a
            // surface mapping overwrites a solid mapping for the same key.
            _processingBodies.AddRange(_solidProcessingBodies);
            _processingBodies.AddRange(_surfaceProcessingBodies);
        }

        #region "MIXED RESOLUTION SUBTRACT BODIES"

        /// <summary>
        /// Process the solid bodies and subtract any smaller bodies entirely captured in larger bodies
        /// </summary>
        private void ProcessSubtractedSolidBodies()
        {
            // Identify subtracted solids and update the list
            for (int i = 0; i != _solidProcessingBodies.Count; i++)
            {
                // A solid can gain several cuts, one for each later body found inside it; the flag
                // is set once any cut leaves a body behind.
                ProcessingDesignBody largerBody = _solidProcessingBodies[i];
                // Starting j at i and skipping i == j means each pair is tested once, with the
                // body earlier in the list always taking the container role. For three solids A,
                // B, C the pairs are (A,B), (A,C) and (B,C).
                for (int j = i; j < _solidProcessingBodies.Count; j++)
                {
                    if (i != j)
                    {
                        ProcessingDesignBody smallerBody = _solidProcessingBodies[j];
                        try
                        {
                            // The whole pair test sits inside the try, so a failure in the
                            // containment check, the copy or the subtraction skips only this pair
                            // and the loops go on.
                            if (MelmedexMethods.IsBodyContained(smallerBody.DesignBody, largerBody.DesignBody))
                            {
                                // Work is done on a copy that carries stored mappings, so
                                // largerBody stays unchanged unless the result is kept below.
                                var mbc = largerBody.ModelerBodyCopyWithStoredMappings();
                                var body = mbc.Body;
                                var smallerModelerBody = smallerBody.Body.Copy();
                                // The smaller body is copied first, so the subtraction does not
                                // consume the body that smallerBody still owns.
                                body.Subtract(smallerModelerBody);
                                // When the subtraction removes the whole body, the result is
                                // dropped and largerBody keeps both its body and its flag
                                // unchanged.
                                if (!body.IsDeleted)
                                {
                                    largerBody.SetBodyFromCopy(mbc, true);
                                    largerBody.IsSubtractedSolid = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Known limitation - IsBodyContained can fail
                        }
                    }
                }
            }

            // The reversed order is also the order ProcessBaffleSystems uses, so when several
            // solids qualify for the same surface, the solid that now comes first claims it.
            _solidProcessingBodies.Reverse(); // Put the Subtracted Solids first in the list...
        }

        #endregion

        #region "BAFFLE LOGIC"

        /// <summary>
        /// This method processes the groups of face bodies and finds faces which are considered baffles.  The faces
        /// are identified using logic.  The found faces will be paired with solids which 'contain' the bodies and will
        /// not be stitched or fused with the body.
        /// </summary>
        private void ProcessBaffleSystems()
        {
            // Identify baffle faces and populate the baffle faces
            for (int i = 0; i != _solidProcessingBodies.Count; i++)
            {
                // Each surface is tried against the solids in list order. Once claimed, it is
                // marked DoNotFuse and later solids skip it, so a surface becomes a baffle of one
                // solid at most.
                ProcessingDesignBody largerBody = _solidProcessingBodies[i];
                for (int j = 0; j != _surfaceProcessingBodies.Count; j++)
                {
                    ProcessingDesignBody smallerBody = _surfaceProcessingBodies[j];

                    // Already made up mind to ignore this body
                    if (!smallerBody.DoNotFuse)
                    {
                        // Fuse the two bodies together and see if the discovered bounding box matches the outer extents
                        Modeler.Body okBodyToTest = smallerBody.Body.Copy();
                        // All tests work on copies, so neither processing body is changed by the
                        // checks.
                        Modeler.Body nokBodyToTest = largerBody.Body.Copy();
                        // The solid's box is taken before the fuse, so it records the solid's own
                        // extents.
                        var box = nokBodyToTest.GetBoundingBox(Matrix.Identity, true);
                        // After this fuse nokBodyToTest holds the solid together with the surface.
                        nokBodyToTest.Fuse(new List<Modeler.Body> { okBodyToTest }, true, Tracker.Create());

                        // Only the box sizes are compared, not their corners. For example, a 10 x
                        // 5 x 2 solid with a surface sticking 1 out past it in x gives a fused
                        // width of 11, so xMatch is false and the pair is skipped.
                        var xOk = box.MaxCorner.X - box.MinCorner.X;
                        var yOk = box.MaxCorner.Y - box.MinCorner.Y;
                        var zOk = box.MaxCorner.Z - box.MinCorner.Z;
                        var newBox = nokBodyToTest.GetBoundingBox(Matrix.Identity, true);
                        var xNew = newBox.MaxCorner.X - newBox.MinCorner.X;
                        var yNew = newBox.MaxCorner.Y - newBox.MinCorner.Y;
                        var zNew = newBox.MaxCorner.Z - newBox.MinCorner.Z;
                        // CompareLengths returns 0 for lengths equal within the modeler's
                        // tolerance, so each flag is true when that size did not change.
                        bool xMatch = !(Accuracy.CompareLengths(xOk, xNew) != 0);
                        bool yMatch = !(Accuracy.CompareLengths(yOk, yNew) != 0);
                        bool zMatch = !(Accuracy.CompareLengths(zOk, zNew) != 0);
                        // Only surfaces that leave all three sizes of the solid unchanged go on to
                        // the baffle tests.
                        if (xMatch && yMatch && zMatch)
                        {
                            // Three tests follow. The intersect test and the subtract test each
                            // make the pair a candidate, and the final fuse test must also pass
                            // for the surface to be kept as a baffle.
                            bool isBaffle = false;
                            Modeler.Body ok1 = largerBody.Body.Copy();
                            Modeler.Body ok2 = smallerBody.Body.Copy();
                            Modeler.Body test1 = largerBody.Body.Copy();
                            Modeler.Body test2 = smallerBody.Body.Copy();
                            Modeler.Body testFuse;
                            try
                            {
                                // The intersection keeps the part of the surface that lies in the
                                // solid, and test1 is replaced by that result.
                                test1.Intersect(new List<Modeler.Body> { test2 });
                                // When faces, edges and area all equal the surface's own values,
                                // the whole surface lies inside the solid.
                                bool facesMatch = test1.Faces.Count == ok2.Faces.Count;
                                bool edgesMatch = test1.Edges.Count == ok2.Edges.Count;
                                bool areaMatch = Accuracy.EqualAreas(test1.SurfaceArea, ok2.SurfaceArea);
                                // An intersection with no faces and no edges is also accepted,
                                // provided test1 was not deleted.
                                bool emptyBody = test1.Faces.Count == 0 && test1.Edges.Count == 0;
                                if (!test1.IsDeleted && ((facesMatch && edgesMatch && areaMatch) || emptyBody))
                                {
                                    isBaffle = true;
                                }
                            }
                            catch (Exception)
                            {
                                // Intentionally ignoring CheckFail Errors on boolean operators
                            }

                            // The subtract test runs only when the intersect test did not already
                            // accept the pair, on fresh copies because test1 was changed above.
                            if (!isBaffle)
                            {
                                test1 = ok1.Copy();
                                test2 = ok2.Copy();
                                try
                                {
                                    // Removing the surface from the solid counts as a baffle when
                                    // the body survives with less volume than the untouched copy
                                    // ok1.
                                    test1.Subtract(test2);
                                    // A surface that only touches the solid from outside would
                                    // leave the volume unchanged and fail this test.
                                    if (!test1.IsDeleted && test1.Volume < ok1.Volume)
                                    {
                                        isBaffle = true;
                                    }
                                }
                                catch (Exception)
                                {
                                    // Intentionally ignoring CheckFail Errors on boolean operators
                                }
                            }

                            // Last test
                            test1 = largerBody.Body.Copy();
                            // This fuse is not inside a try, so a failure here leaves
                            // ProcessBaffleSystems and is not caught in this method.
                            testFuse = ok2.Copy();
                            test1.Fuse(new List<Modeler.Body> { testFuse }, true, Tracker.Create());
                            // The value assigned here decides the outcome. The surface stays a
                            // baffle only when it passed an earlier test and fusing it with the
                            // solid yields exactly one connected piece.
                            isBaffle = isBaffle && test1.SeparatePieces().Count == 1;
                            // A pair that passes records the surface on the solid. Setting
                            // DoNotFuse both stops other solids from claiming the surface and
                            // marks it for removal below.
                            if (isBaffle)
                            {
                                // The surface is still reachable through the solid's baffles after
                                // it leaves _surfaceProcessingBodies, and later methods use that
                                // link.
                                largerBody.AddBaffle(smallerBody);
                                smallerBody.DoNotFuse = true;
                                largerBody.IsBaffleSystem = true;
                            }
                        }
                    }
                }
            }

            // Now remove the baffle system face bodies from the list of face bodies
            foreach (var surfaceBody in _surfaceProcessingBodies.Where(surfaceBody => surfaceBody.DoNotFuse).ToList())
            {
                // The query is copied with ToList first, because removing items from a List while
                // enumerating it directly throws InvalidOperationException.
                _surfaceProcessingBodies.Remove(surfaceBody);
            }
        }
        #endregion

        /// <summary>
        /// Apply the default mixed import settings.
        /// </summary>
        /// <param name="processingPreferences">the current processing preferences</param>
        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
        }

        /// <summary>
        /// Fill the <see cref="_oldFaceToNewFace"/> and <see cref="_oldEdgeToNewEdge"/> dictionary with the mappings
        /// from the original face and edge occurrences to the face and edge impostors after the fuse has taken place.
        /// </summary>
        protected override void PopulateFaceAndEdgeMaps()
        {
            // Mappings are merged with last-write-wins: an existing key is overwritten, so the
            // body later in _processingBodies decides the value for a shared key.
            foreach (var processingBody in _processingBodies)
            {
                foreach (var faceMapping in processingBody.FaceMappings)
                {
                    // Add for a new key and the indexer for an existing one end up storing the
                    // same value; a single indexer assignment would give the same result.
                    if (!_oldFaceToNewFace.ContainsKey(faceMapping.Key))
                    {
                        _oldFaceToNewFace.Add(faceMapping.Key, faceMapping.Value);
                    }
                    else
                    {
                        _oldFaceToNewFace[faceMapping.Key] = faceMapping.Value;
                    }
                }
                foreach (var edgeMapping in processingBody.EdgeMappings)
                {
                    if (!_oldEdgeToNewEdge.ContainsKey(edgeMapping.Key))
                    {
                        _oldEdgeToNewEdge.Add(edgeMapping.Key, edgeMapping.Value);
                    }
                    else
                    {
                        _oldEdgeToNewEdge[edgeMapping.Key] = edgeMapping.Value;
                    }
                }
                // FaceMappings and EdgeMappings above already hold the body's baffle mappings;
                // for subtracted solids they are merged here once more.
                if (processingBody.IsSubtractedSolid)
                {
                    // Only subtracted solids copy their baffles' mappings again, so a key that
                    // another body overwrote in between is set back to the baffle's value for
                    // those solids.
                    foreach (var bafflingBody in processingBody.Baffles)
                    {
                        foreach (var faceMapping in bafflingBody.FaceMappings)
                        {
                            if (!_oldFaceToNewFace.ContainsKey(faceMapping.Key))
                            {
                                _oldFaceToNewFace.Add(faceMapping.Key, faceMapping.Value);
                            }
                            else
                            {
                                _oldFaceToNewFace[faceMapping.Key] = faceMapping.Value;
                            }
                        }
                        foreach (var edgeMapping in bafflingBody.EdgeMappings)
                        {
                            if (!_oldEdgeToNewEdge.ContainsKey(edgeMapping.Key))
                            {
                                _oldEdgeToNewEdge.Add(edgeMapping.Key, edgeMapping.Value);
                            }
                            else
                            {
                                _oldEdgeToNewEdge[edgeMapping.Key] = edgeMapping.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the collection of bodies to fuse.
        /// </summary>
        /// <returns>the collection of bodies which should be fused</returns>
        protected override FuseBodyCollection GetBodiesToFuse()
        {
            // Each processing body adds one main body, either to stitch or to fuse, along with its
            // baffle bodies. Beam bodies are always fused.
            var fuseBodyCollection = new FuseBodyCollection();
            foreach (var processingBody in _processingBodies)
            {
                // Baffle systems that are not subtracted solids keep this value, so their stored
                // body itself is handed over instead of a copy.
                var body = processingBody.Body;
                // A subtracted solid gets a fresh copy with stored mappings. Its maps go into the
                // subtracted-solid dictionaries that GetTransferBodyComponents looks up by the
                // faces and edges of processingBody.Body.
                if (processingBody.IsSubtractedSolid)
                {
                    // Special code path for subtract to keep face-face edge-edge relations to determine 'real' face and 'real' tears
                    var modelerBodyCopy = processingBody.ModelerBodyCopyWithStoredMappings();
                    // NewFaceMappings and NewEdgeMappings link the faces and edges of the stored
                    // body to those of the copy that will be fused.
                    var facesMapping = modelerBodyCopy.NewFaceMappings;
                    var edgesMapping = modelerBodyCopy.NewEdgeMappings;
                    body = modelerBodyCopy.Body;

                    // Dictionary.Add throws on a duplicate key, so each face and edge may appear
                    // in only one subtracted solid and this method must not run twice on the same
                    // instance.
                    foreach (var mapping in facesMapping)
                    {
                        _oldSubtractedSolidFaceToNewSubtractedSolidFace.Add(mapping.Key, mapping.Value);
                    }

                    foreach (var mapping in edgesMapping)
                    {
                        _oldSubtractedSolidEdgeToNewSubtractedSolidEdge.Add(mapping.Key, mapping.Value);
                    }
                    // With updateBody false the copy is registered without the call making the
                    // body update that the subtraction step requested with true.
                    processingBody.SetBodyFromCopy(modelerBodyCopy, updateBody: false);
                }
                else if (!processingBody.IsBaffleSystem)
                {
                    // Ordinary solids and surfaces go in as a copy with updated mappings, which
                    // keeps the stored body untouched by the fuse.
                    body = processingBody.ModelerBodyCopyWithUpdatedMappings();
                }

                // Open bodies are stitched only when tolerant stitching is enabled. Otherwise they
                // are fused like closed bodies.
                if (UseTolerantStitching && !body.IsClosed)
                {
                    fuseBodyCollection.BodiesToStitch.Add(body);
                }
                else
                {
                    fuseBodyCollection.BodiesToFuse.Add(body);
                }

                // Baffle bodies follow their owner: the stitch choice tests the owner's stored
                // body for closure, not the baffle body itself.
                foreach (var baffleBody in processingBody.BaffleBodies)
                {
                    // For a closed owner, or with stitching off, baffles go to the fuse list,
                    // skipping any that are already there.
                    if (UseTolerantStitching && !processingBody.Body.IsClosed)
                    {
                        fuseBodyCollection.BodiesToStitch.Add(baffleBody);
                    }
                    else
                    {
                        // The Contains check avoids listing the same baffle body twice in the fuse
                        // list; the stitch path above has no such check.
                        if (!fuseBodyCollection.BodiesToFuse.Contains(baffleBody))
                        {
                            fuseBodyCollection.BodiesToFuse.Add(baffleBody);
                        }
                    }
                }
            }

            // Beam bodies are added as they stand, with no copy and no stitch option.
            foreach (var processingBeam in _processingBeamBodies)
            {
                fuseBodyCollection.BodiesToFuse.Add(processingBeam.Body);
            }

            return fuseBodyCollection;
        }

        /// <summary>
        /// Get the collection of <see cref="TransferStandardBodyComponent"/> to create and transfer.
        /// </summary>
        /// <returns>the collection of transfer body components to create</returns>
        protected override List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            // Builds one component for each subtracted solid and each baffle system, and one for
            // each connected face group of any other body.
            var transferBodies = new List<TransferStandardBodyComponent>();
            int faceLabelCount = 0;
            int edgeLabelCount = 0;
            // A single label map is shared by every component below, and the ContainsKey guards
            // mean a face or edge keeps the label from the first body that reaches it.
            var topologyToTopologyLabel = new Dictionary<Topology, TopologyLabel>();
            // Shared across all non-subtracted bodies: an original edge is labeled only by the
            // first body that visits it, so an edge shared by two bodies is labeled once.
            var guardEdges = new Set<IDesignEdge>(_oldEdgeToNewEdge.Count);
            // Guards edges of subtracted solids separately, because their mappings come from the
            // subtracted-solid dictionary rather than from _oldEdgeToNewEdge.
            var subtractedSolidGuardEdges = new Set<Edge>(_oldSubtractedSolidEdgeToNewSubtractedSolidEdge.Count);
            foreach (var processingBody in _processingBodies)
            {
                // The index starts at 0 for every body. Solid bodies use it once, while surfaces
                // count it up per connected face group.
                int index = 0;
                if (processingBody.IsSubtractedSolid)
                {
                    // Handle the subtracted solid body
                    var transferStandardBodyComponentFaceUsageInfo = new Dictionary<OblaLio.Api.V23.Modeler.Face, FaceUsageInfo>();
                    // The faces of the stored body are the keys that GetBodiesToFuse put in the
                    // subtracted-solid face map.
                    foreach (var originalFace in processingBody.Body.Faces)
                    {
                        // The lookup uses the indexer, so a face missing from the map throws
                        // instead of being skipped.
                        Modeler.Face newFace = _oldSubtractedSolidFaceToNewSubtractedSolidFace[originalFace];
                        // Survivors are the faces that newFace became after the fuse. When the
                        // tracker has none, newFace itself is used through Walk.Over.
                        var isFaceStillValid = _tracker.TryGetSurvivors(newFace, out var survivors);
                        var faceSubLabel = 0;
                        // Sub-labels count up per original face. For example, a face split into
                        // three survivors gets sub-labels 0, 1 and 2 on the same original face.
                        foreach (var survivingFace in isFaceStillValid ? survivors : Walk.Over(newFace))
                        {
                            // The reversed flag is computed only for tracked survivors. An
                            // untracked face is always recorded as not reversed.
                            if (!transferStandardBodyComponentFaceUsageInfo.ContainsKey(survivingFace))
                                transferStandardBodyComponentFaceUsageInfo.Add(survivingFace, new FaceUsageInfo(isFaceStillValid && SurvivorIsReversed(originalFace as ITrimmedSurface, survivingFace as ITrimmedSurface)));

                            // faceSubLabel grows only when a new label is added, so survivors
                            // already labeled by an earlier body do not use up a sub-label.
                            if (!topologyToTopologyLabel.ContainsKey(survivingFace))
                            {
                                topologyToTopologyLabel.Add(survivingFace, new SimpleLabel(originalFace, faceSubLabel++));
                                faceLabelCount++;
                            }

                        }

                        // Each original edge is handled once per method call, even though adjacent
                        // faces both list it.
                        foreach (var originalEdge in originalFace.Edges)
                        {
                            if (!subtractedSolidGuardEdges.Contains(originalEdge))
                            {
                                subtractedSolidGuardEdges.Add(originalEdge);
                                // A deleted, untracked edge is skipped, so no label is added for
                                // an edge that no longer exists.
                                Edge newEdge = _oldSubtractedSolidEdgeToNewSubtractedSolidEdge[originalEdge];
                                var isEdgeStillValid = _tracker.TryGetSurvivors(newEdge, out var survivingEdges);
                                if (isEdgeStillValid || !newEdge.IsDeleted)
                                {
                                    var edgeSubLabel = 0;
                                    foreach (var survivingEdge in isEdgeStillValid ? survivingEdges : Walk.Over(newEdge))
                                    {
                                        if (!topologyToTopologyLabel.ContainsKey(survivingEdge))
                                        {
                                            topologyToTopologyLabel.Add(survivingEdge, new SimpleLabel(originalEdge, edgeSubLabel++));
                                            edgeLabelCount++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Baffle faces are looked up in _oldFaceToNewFace, which
                    // PopulateFaceAndEdgeMaps filled with the baffle mappings for subtracted
                    // solids.
                    foreach (var baffle in processingBody.Baffles)
                    {
                        foreach (var faceMapping in baffle.FaceMappings)
                        {
                            var originalOccurrence = faceMapping.Key;
                            var originalFaceShape = originalOccurrence.Shape;
                            var newFace = _oldFaceToNewFace[originalOccurrence];
                            var isFaceStillValid = _tracker.TryGetSurvivors(newFace, out var survivors);
                            var faceSubLabel = 0;
                            foreach (var survivingFace in isFaceStillValid ? survivors : Walk.Over(newFace))
                            {
                                // A survivor that is already in the usage map is only marked as a
                                // baffle. Assigning it back keeps the change whether or not
                                // TryGetValue handed out a copy.
                                if (transferStandardBodyComponentFaceUsageInfo.TryGetValue(survivingFace, out var faceInfo))
                                {
                                    faceInfo.IsBaffle = true;
                                    transferStandardBodyComponentFaceUsageInfo[survivingFace] = faceInfo;
                                }
                                else
                                {
                                    // Baffle survivors that are not yet in the map are added with
                                    // the baffle flag set, so they are part of this component's
                                    // usage.
                                    transferStandardBodyComponentFaceUsageInfo.Add(survivingFace, new FaceUsageInfo(isFaceStillValid && SurvivorIsReversed(originalFaceShape, survivingFace as ITrimmedSurface), true));
                                }

                                if (!topologyToTopologyLabel.ContainsKey(survivingFace))
                                {
                                    topologyToTopologyLabel.Add(survivingFace, new SimpleLabel(originalOccurrence, faceSubLabel++));
                                    faceLabelCount++;
                                }
                            }

                            foreach (var originalEdge in originalOccurrence.Edges)
                            {
                                if (!guardEdges.Contains(originalEdge))
                                {
                                    guardEdges.Add(originalEdge);
                                    var newEdge = _oldEdgeToNewEdge[originalEdge];
                                    var isEdgeStillValid = _tracker.TryGetSurvivors(newEdge, out var survivingEdges);
                                    if (isEdgeStillValid || !newEdge.IsDeleted)
                                    {
                                        var edgeSubLabel = 0;
                                        foreach (var survivingEdge in isEdgeStillValid ? survivingEdges : Walk.Over(newEdge))
                                        {
                                            if (!topologyToTopologyLabel.ContainsKey(survivingEdge))
                                            {
                                                topologyToTopologyLabel.Add(survivingEdge, new SimpleLabel(originalEdge, edgeSubLabel++));
                                                edgeLabelCount++;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // Solid components always use sub-label 0 for their design body, because index
                    // is fresh for each body.
                    var subLabel = new SimpleLabel(processingBody.DesignBody, index++);
                    // Viscous walls are combined only when more than one part was collapsed.
                    bool combineViscousWalls = _collapsedParts.Count > 1;
                    // The first argument stays null here, and FaceUsage and TopologyToLabel are
                    // set through the initializer. TopologyToLabel is the shared map, so every
                    // component holds the same instance.
                    var bodyComponent = new TransferStandardBodyComponent(null /*not known at this point*/,
                        processingBody, subLabel,
                        _processor.Preferences,
                        combineViscousWalls,
                        isShared: true,
                        isNewST: false)
                    {
                        FaceUsage = transferStandardBodyComponentFaceUsageInfo,
                        TopologyToLabel = topologyToTopologyLabel
                    };
                    transferBodies.Add(bodyComponent);
                }
                else if (processingBody.IsBaffleSystem)
                {
                    // Handle the baffle solid body
                    var transferStandardBodyComponentFaceUsageInfo = new Dictionary<OblaLio.Api.V23.Modeler.Face, FaceUsageInfo>();
                    // For a baffle system the body's own FaceMappings already include its baffles'
                    // faces, so every baffle survivor gets usage info and a label in this loop.
                    foreach (var faceMapping in processingBody.FaceMappings)
                    {
                        var originalOccurrence = faceMapping.Key;
                        var originalFaceShape = originalOccurrence.Shape;
                        var newFace = _oldFaceToNewFace[originalOccurrence];
                        var isFaceStillValid = _tracker.TryGetSurvivors(newFace, out var survivors);
                        var faceSubLabel = 0;
                        foreach (var survivingFace in isFaceStillValid ? survivors : Walk.Over(newFace))
                        {
                            if (!transferStandardBodyComponentFaceUsageInfo.ContainsKey(survivingFace))
                                transferStandardBodyComponentFaceUsageInfo.Add(survivingFace, new FaceUsageInfo(isFaceStillValid && SurvivorIsReversed(originalFaceShape, survivingFace as ITrimmedSurface)));

                            if (!topologyToTopologyLabel.ContainsKey(survivingFace))
                            {
                                topologyToTopologyLabel.Add(survivingFace, new SimpleLabel(originalOccurrence, faceSubLabel++));
                                faceLabelCount++;
                            }
                        }

                        foreach (var originalEdge in originalOccurrence.Edges)
                        {
                            if (!guardEdges.Contains(originalEdge))
                            {
                                guardEdges.Add(originalEdge);
                                var newEdge = _oldEdgeToNewEdge[originalEdge];
                                var isEdgeStillValid = _tracker.TryGetSurvivors(newEdge, out var survivingEdges);
                                if (isEdgeStillValid || !newEdge.IsDeleted)
                                {
                                    var edgeSubLabel = 0;
                                    foreach (var survivingEdge in isEdgeStillValid ? survivingEdges : Walk.Over(newEdge))
                                    {
                                        if (!topologyToTopologyLabel.ContainsKey(survivingEdge))
                                        {
                                            topologyToTopologyLabel.Add(survivingEdge, new SimpleLabel(originalEdge, edgeSubLabel++));
                                            edgeLabelCount++;
                                        }
                                    }
                                }
                            }
                        }

                    }

                    // This pass only flags survivors that are already in the map; unlike the
                    // subtracted-solid branch, it adds nothing and labels nothing.
                    foreach (var baffle in processingBody.Baffles)
                    {
                        foreach (var faceMapping in baffle.FaceMappings)
                        {
                            var originalOccurrence = faceMapping.Key;
                            var newFace = _oldFaceToNewFace[originalOccurrence];
                            var isFaceStillValid = _tracker.TryGetSurvivors(newFace, out var survivors);
                            foreach (var survivingFace in isFaceStillValid ? survivors : Walk.Over(newFace))
                            {
                                if (transferStandardBodyComponentFaceUsageInfo.TryGetValue(survivingFace, out var faceInfo))
                                {
                                    faceInfo.IsBaffle = true;
                                    transferStandardBodyComponentFaceUsageInfo[survivingFace] = faceInfo;
                                }
                            }
                        }
                    }

                    var subLabel = new SimpleLabel(processingBody.DesignBody, index++);
                    bool combineViscousWalls = _collapsedParts.Count > 1;
                    var bodyComponent = new TransferStandardBodyComponent(null /*not known at this point*/,
                        processingBody, subLabel,
                        _processor.Preferences,
                        combineViscousWalls,
                        isShared: true,
                        isNewST: false)
                    {
                        FaceUsage = transferStandardBodyComponentFaceUsageInfo,
                        TopologyToLabel = topologyToTopologyLabel
                    };
                    transferBodies.Add(bodyComponent);
                }
                else
                {
                    // Every connected face group of a non-solid body becomes its own component,
                    // with sub-labels 0, 1, 2 and so on in walk order.
                    index = 0;
                    // Handle the surface bodies
                    foreach (var connectedFace in processingBody.WalkConnectedFaces())
                    {
                        // A separate usage map per group keeps each component's faces apart, while
                        // the label map stays shared.
                        var transferStandardBodyComponentFaceUsageInfo = new Dictionary<OblaLio.Api.V23.Modeler.Face, FaceUsageInfo>();
                        foreach (var originalOccurrence in connectedFace.Faces)
                        {
                            // Faces from the walk are turned into occurrences of this design body,
                            // so labels and mappings refer to the body's own occurrence.
                            var occurrence = originalOccurrence.GetOccurrence(processingBody.DesignBody);
                            var originalFaceShape = occurrence.Shape;
                            // Surface mappings come from the processing body itself instead of
                            // from the shared _oldFaceToNewFace map.
                            var newFace = processingBody.GetMappedFace(occurrence);
                            var isFaceStillValid = _tracker.TryGetSurvivors(newFace, out var survivors);
                            var faceSubLabel = 0;
                            foreach (var survivingFace in isFaceStillValid ? survivors : Walk.Over(newFace))
                            {
                                if (!transferStandardBodyComponentFaceUsageInfo.ContainsKey(survivingFace))
                                    transferStandardBodyComponentFaceUsageInfo.Add(survivingFace, new FaceUsageInfo(isFaceStillValid && SurvivorIsReversed(originalFaceShape, survivingFace as ITrimmedSurface)));

                                if (!topologyToTopologyLabel.ContainsKey(survivingFace))
                                {
                                    topologyToTopologyLabel.Add(survivingFace, new SimpleLabel(occurrence, faceSubLabel++));
                                    faceLabelCount++;
                                }
                            }

                            foreach (var originalEdge in occurrence.Edges)
                            {
                                // A missing SharedTopologyMerge attribute or the text true lets
                                // the edge be labeled, while false skips it. Any other text makes
                                // bool.Parse throw a FormatException.
                                originalEdge.Master.TryGetTextAttribute("SharedTopologyMerge", out var attribute);
                                // A skipped edge is not put in guardEdges, so a later body that
                                // reaches the same edge still checks the attribute and skips it
                                // again.
                                if (attribute == null || bool.Parse(attribute))
                                {
                                    if (!guardEdges.Contains(originalEdge))
                                    {
                                        guardEdges.Add(originalEdge);
                                        var newEdge = processingBody.GetMappedEdge(originalEdge);
                                        var isEdgeStillValid = _tracker.TryGetSurvivors(newEdge, out var survivingEdges);
                                        if (isEdgeStillValid || !newEdge.IsDeleted)
                                        {
                                            var edgeSubLabel = 0;
                                            foreach (var survivingEdge in isEdgeStillValid ? survivingEdges : Walk.Over(newEdge))
                                            {
                                                if (!topologyToTopologyLabel.ContainsKey(survivingEdge))
                                                {
                                                    topologyToTopologyLabel.Add(survivingEdge, new SimpleLabel(originalEdge, edgeSubLabel++));
                                                    edgeLabelCount++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        // index is reset to 0 before the walk, so the first group of each surface
                        // body gets sub-label 0.
                        var subLabel = new SimpleLabel(processingBody.DesignBody, index++);
                        bool combineViscousWalls = _collapsedParts.Count > 1;
                        var bodyComponent = new TransferStandardBodyComponent(null /*not known at this point*/,
                            processingBody, subLabel,
                            _processor.Preferences,
                            combineViscousWalls,
                            isShared: true,
                            isNewST: false)
                        {
                            FaceUsage = transferStandardBodyComponentFaceUsageInfo,
                            TopologyToLabel = topologyToTopologyLabel
                        };
                        transferBodies.Add(bodyComponent);
                    }
                }
            }

            // The list holds components in _processingBodies order, solids first and then surface
            // groups, and they all share one label map.
            return transferBodies;
        }

    }
}
