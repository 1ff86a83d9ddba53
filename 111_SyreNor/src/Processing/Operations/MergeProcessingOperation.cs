/*
 * Prepares the bodies of one part's shared-topology group for merging, then turns the merged
 * result back into labelled transfer components. PopulateProcessingBodies sorts design bodies into
 * closed solids and open surfaces and groups the beams. It then cuts nested solids out of their
 * hosts and attaches to a solid, as baffles, any surfaces that stay within its bounding box and
 * fuse with it into one piece. Solids and then the remaining surfaces fill the inherited
 * _processingBodies list, which PopulateFaceAndEdgeMaps and GetBodiesToFuse read; GetBodiesToFuse
 * also records fresh face and edge maps for subtracted solids. GetTransferBodyComponents looks
 * faces up in those maps and in the inherited _tracker survivors, so when a subtracted solid is
 * present it has to run after GetBodiesToFuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.OblaLio.Interop.OblaLio;
using Melmedex.Utility.Numerics;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Collections;
using SyreNor.TransferComponents;
using SyreNor.Transfers;
using SyreNor.Utilities;

namespace SyreNor.Processing.Operations
{
    class MergeProcessingOperation : SharedTopologyProcessingOperation
    {
        /// <summary>
        /// Open design bodies; ProcessBaffleSystems removes any that become baffles, and the rest
        /// are appended to _processingBodies after the solids.
        /// </summary>
        List<ProcessingDesignBody> _surfaceProcessingBodies;
        /// <summary>
        /// Closed design bodies, sorted by SolidBodyVolumeComparer and then reversed at the end of
        /// ProcessSubtractedSolidBodies, so later steps see them in the reverse of the comparer's
        /// order.
        /// </summary>
        List<ProcessingDesignBody> _solidProcessingBodies;
        /// <summary>
        /// Filled by GetBodiesToFuse for subtracted solids and read by GetTransferBodyComponents,
        /// which looks up every face of each subtracted solid's Body here; a face with no entry
        /// makes the indexer throw KeyNotFoundException.
        /// </summary>
        Dictionary<Face, Face> _oldSubtractedSolidFaceToNewSubtractedSolidFace;
        /// <summary>
        /// Edge counterpart of the face map above, filled and read at the same points, with the
        /// same KeyNotFoundException on a missing edge.
        /// </summary>
        Dictionary<Edge, Edge> _oldSubtractedSolidEdgeToNewSubtractedSolidEdge;

        public MergeProcessingOperation(AssemblyProcessor processor) : base(processor, false)
        {
            _solidProcessingBodies = new List<ProcessingDesignBody>();
            _surfaceProcessingBodies = new List<ProcessingDesignBody>();
            // _processingBeamBodies belongs to the base class and is created here so
            // PopulateProcessingBodies can add to it.
            _processingBeamBodies = new List<ProcessingBeamBody>();
            _oldSubtractedSolidFaceToNewSubtractedSolidFace = new Dictionary<Face, Face>();
            _oldSubtractedSolidEdgeToNewSubtractedSolidEdge = new Dictionary<Edge, Edge>();
        }

        protected override void PopulateProcessingBodies(IPart parentPart)
        {
            List<IDesignBody> dbsInSharedTopology = new List<IDesignBody>();
            List<IBeam> beamsInSharedTopology = new List<IBeam>();
            List<IDesignMesh> meshesInSharedTopology = new List<IDesignMesh>();
            ProcessingPreferences processingPreferences = new ProcessingPreferences(_processor.Preferences);

            // GatherShareTopologyBodies fills the three lists in place from parentPart.
            GatherShareTopologyBodies(parentPart, dbsInSharedTopology, meshesInSharedTopology, beamsInSharedTopology, processingPreferences);

            foreach (var dbInSharedTopology in dbsInSharedTopology)
            {
                var processingDesignBody = new ProcessingDesignBody(parentPart, dbInSharedTopology, applySharedTopology : true);

                // Closedness decides the role: closed bodies can host nested solids and baffles,
                // open ones are the candidates for becoming baffles.
                if (processingDesignBody.IsClosed)
                {
                    _solidProcessingBodies.Add(processingDesignBody);
                }
                else
                {
                    _surfaceProcessingBodies.Add(processingDesignBody);
                }
            }

            // Beams are merged by default. One body per beam results only when the import options
            // exist and turn MergeBeams off; if UserOptions or its Import is null, merging stays
            // on.
            bool dontmergebeams = false;
            var importoptions = Application.UserOptions?.Import;
            if (importoptions != null)
            {
                dontmergebeams = !importoptions.Workbench.MergeBeams;
            }
            if (dontmergebeams)
            {
                foreach (var beamInSharedTopology in beamsInSharedTopology)
                {
                    ProcessingBeamBody beamBody = new ProcessingBeamBody(_processor, _parentPart, new List<IBeam>{beamInSharedTopology});
                    _processingBeamBodies.Add(beamBody);
                }
            }
            else
            {
                // Beams are first grouped by similarity, then each similar group is split into
                // connected runs; for example, four similar beams forming two separate chains give
                // two ProcessingBeamBody objects.
                foreach (var similarBeams in BeamHelper.WalkSimilarBeams(beamsInSharedTopology))
                {
                    foreach (var connectedBeams in BeamHelper.WalkConnectedBeams(similarBeams))
                    {
                        _processingBeamBodies.Add(new ProcessingBeamBody(_processor, parentPart, connectedBeams));
                    }
                }
            }

            // The volume order decides which solid acts as host, since
            // ProcessSubtractedSolidBodies only tests later solids for containment in earlier
            // ones. Baffle detection then works on the solids as subtraction left them.
            _solidProcessingBodies.Sort(new SolidBodyVolumeComparer());
            ProcessSubtractedSolidBodies();
            ProcessBaffleSystems();
            ApplyMixedResolutionImportSettings(processingPreferences);

            // Solids are added first, so in PopulateFaceAndEdgeMaps a surface's mapping for the
            // same old face or edge is written later and wins.
            _processingBodies.AddRange(_solidProcessingBodies);
            _processingBodies.AddRange(_surfaceProcessingBodies);
        }

        /// <summary>
        /// For every later solid that MelmedexMethods reports as contained in an earlier one, the
        /// later solid is removed from a copy of the earlier one. Because each copy is taken from
        /// the already updated body, one host can lose several nested solids in turn.
        /// </summary>
        void ProcessSubtractedSolidBodies()
        {
            for (var i = 0; i != _solidProcessingBodies.Count; i++)
            {
                var body2 = _solidProcessingBodies[i];

                // j starts at i and the i != j test skips the self pair, so each host is compared
                // only against the solids after it.
                for (int j = i; j < _solidProcessingBodies.Count; j++)
                {
                    if (i != j)
                    {
                        var body1 = _solidProcessingBodies[j];
                        try
                        {
                            // body1 is the candidate inner solid and body2 the host. An exception
                            // from the test or the Boolean is swallowed, and the loop moves on to
                            // the next pair.
                            if (MelmedexMethods.IsBodyContained(body1.DesignBody, body2.DesignBody))
                            {
                                var bodycopy = body2.ModelerBodyCopyWithStoredMappings();
                                Body newBody = bodycopy.Body;
                                // The inner solid is copied, so its own processing body keeps its
                                // geometry and stays a separate body.
                                var body1DupBody = body1.Body.Copy();
                                newBody.Subtract(body1DupBody);
                                // If the subtraction deletes the host copy, that copy is dropped
                                // and the host keeps its previous body and flag.
                                if (!newBody.IsDeleted)
                                {
                                    // Storing the copy means the next contained solid is
                                    // subtracted from the already cut body. The flag later routes
                                    // this body through the subtracted-solid branches of the
                                    // mapping, fuse and transfer steps.
                                    body2.SetBodyFromCopy(bodycopy, true);
                                    body2.IsSubtractedSolid = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // Reversal flips the volume order both for ProcessBaffleSystems and for
            // _processingBodies, so surfaces are offered to solids in the reverse of the
            // comparer's order.
            _solidProcessingBodies.Reverse();
        }

        /// <summary>
        /// A surface becomes the baffle of the first solid, in list order, whose bounding box it
        /// does not enlarge and with which it fuses into a single piece. The surface is then
        /// flagged DoNotFuse so later solids skip it, and every flagged surface is dropped from the
        /// surface list at the end.
        /// </summary>
        void ProcessBaffleSystems()
        {
            //look at baffle systems
            for (var i = 0; i != _solidProcessingBodies.Count; i++)
            {
                var body1 = _solidProcessingBodies[i];

                for (var j = 0; j != _surfaceProcessingBodies.Count; j++)
                {
                    var body2 = _surfaceProcessingBodies[j];

                    // Surfaces already flagged are skipped, so a surface becomes the baffle of at
                    // most one solid.
                    if (!body2.DoNotFuse)
                    {
                        // To allow intersection test of overlapping surface that is planned to be conversed to volume with solid body,
                        // the origninal surface bodys that will be in the design tree will be duplicated and only the duplicated surface body will be operated.
                        var workingBody2 = body2.Body.Copy();
                        var testBody = body1.Body.Copy();

                        //scan for bodies that do not occupy the full length width and height of a solid
                        var boundingBox1 = testBody.GetBoundingBox(Matrix.Identity, true);
                        // The box is taken before the fuse, so comparing it with the box after
                        // fusing shows whether the surface sticks out of the solid.
                        testBody.Fuse(new List<Body>() { workingBody2 }, true, Tracker.Create());

                        var xDim1 = boundingBox1.MaxCorner.X - boundingBox1.MinCorner.X;
                        var yDim1 = boundingBox1.MaxCorner.Y - boundingBox1.MinCorner.Y;
                        var zDim1 = boundingBox1.MaxCorner.Z - boundingBox1.MinCorner.Z;

                        var boundingBox2 = testBody.GetBoundingBox(Matrix.Identity, true);
                        var xDim2 = boundingBox2.MaxCorner.X - boundingBox2.MinCorner.X;
                        var yDim2 = boundingBox2.MaxCorner.Y - boundingBox2.MinCorner.Y;
                        var zDim2 = boundingBox2.MaxCorner.Z - boundingBox2.MinCorner.Z;

                        // Example: a 10×10×10 solid fused with a sheet lying inside it keeps the
                        // same box. A sheet poking 2 units out along X gives xDim2 = 12, so sameX
                        // is false and the pair is skipped. Lengths are compared through
                        // Accuracy.CompareLengths rather than by exact equality.
                        var sameX = Accuracy.CompareLengths(xDim1, xDim2) == 0;
                        var sameY = Accuracy.CompareLengths(yDim1, yDim2) == 0;
                        var sameZ = Accuracy.CompareLengths(zDim1, zDim2) == 0;

                        if (sameX & sameY & sameZ)
                        {
                            var isBaffle = false;

                            //See if the surface duplicate body is co-planar with one of the solid's surfaces
                            var intersectTestBody = body1.Body.Copy();
                            var surfaceBody2 = body2.Body.Copy();
                            var intersectTestBody2 = body1.Body.Copy();
                            var surfaceBody3 = body2.Body.Copy();
                            try
                            {
                                // The intersection equals the whole surface when its face count,
                                // edge count and area all match the untouched copy surfaceBody2.
                                // An empty intersection also counts.
                                intersectTestBody2.Intersect(surfaceBody3);
                                var sameFaceCount = intersectTestBody2.Faces.Count == surfaceBody2.Faces.Count;
                                var sameEdgeCount = intersectTestBody2.Edges.Count == surfaceBody2.Edges.Count;
                                var sameArea = Accuracy.EqualAreas(intersectTestBody2.SurfaceArea, surfaceBody2.SurfaceArea);
                                var noResult = intersectTestBody2.Faces.Count == 0 && intersectTestBody2.Edges.Count == 0;

                                if (!intersectTestBody2.IsDeleted && ((sameFaceCount && sameEdgeCount && sameArea) || noResult))
                                {
                                    isBaffle = true;
                                }
                            }

                            catch (Exception)
                            {

                            }

                            //Check to see if the surface duplicate body is entirely contained within the solid (doesn't check for contact with the solid's edges)
                            if (!isBaffle)
                            {
                                // The intersection above changed intersectTestBody2, so a fresh
                                // copy of the solid is taken for the subtraction.
                                intersectTestBody2 = intersectTestBody.Copy();
                                surfaceBody3 = surfaceBody2.Copy();
                                try
                                {
                                    intersectTestBody2.Subtract(surfaceBody3);

                                    if (!intersectTestBody2.IsDeleted && intersectTestBody2.Volume < intersectTestBody.Volume)
                                    {
                                        isBaffle = true;
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            //Check to see if the surface duplicate body shares edges with the solid (ie is not entirely contained)
                            var fusedTestBody = body1.Body.Copy();
                            surfaceBody3 = surfaceBody2.Copy();
                            fusedTestBody.Fuse(new List<Body>() { surfaceBody3 }, true, Tracker.Create());

                            // This is the value kept: isBaffle ends up true exactly when fusing a
                            // copy of the surface into a copy of the solid yields one piece,
                            // whatever the two checks above found.
                            isBaffle = fusedTestBody.SeparatePieces().Count == 1;

                            if (isBaffle)
                            {
                                // The surface is attached to the solid and flagged, so later
                                // solids skip it and the cleanup below removes it. The solid is
                                // marked, so GetBodiesToFuse and GetTransferBodyComponents treat
                                // it as a baffle system.
                                body1.AddBaffle(body2);
                                body2.DoNotFuse = true;
                                body1.IsBaffleSystem = true;
                            }
                        }
                    }
                }
            }

            //delete baffle surfaces from surfaceBodies
            foreach (ProcessingDesignBody baffleSurface in ((from surfaceBody in _surfaceProcessingBodies
                                          where surfaceBody.DoNotFuse
                                          select surfaceBody).ToList()))
            {
                // The query is copied with ToList first, so removing from _surfaceProcessingBodies
                // inside the loop does not break the enumeration. Every surface flagged DoNotFuse
                // is removed, including any flagged before this method ran.
                _surfaceProcessingBodies.Remove(baffleSurface);
            }
        }

        /// <summary>
        /// Empty for merging, so the call from PopulateProcessingBodies leaves the bodies as they
        /// are.
        /// </summary>
        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
        }

        /// <summary>
        /// Copies each processing body's old-to-new face and edge mappings into the inherited
        /// _oldFaceToNewFace and _oldEdgeToNewEdge maps. When two bodies map the same key, the
        /// later body in _processingBodies wins.
        /// </summary>
        protected override void PopulateFaceAndEdgeMaps()
        {
            foreach (var processingBody in _processingBodies)
            {
                foreach (var map in processingBody.FaceMappings)
                {
                    // Same effect as assigning through the indexer: the entry is added if new and
                    // overwritten otherwise.
                    if (!_oldFaceToNewFace.ContainsKey(map.Key))
                        _oldFaceToNewFace.Add(map.Key, map.Value);
                    else
                        _oldFaceToNewFace[map.Key] = map.Value;
                }

                foreach (var map in processingBody.EdgeMappings)
                {
                    if (!_oldEdgeToNewEdge.ContainsKey(map.Key))
                        _oldEdgeToNewEdge.Add(map.Key, map.Value);
                    else
                        _oldEdgeToNewEdge[map.Key] = map.Value;
                }

                var bodysProcessingBody = processingBody;
                // Baffle surfaces are no longer in _processingBodies, so the loops above never
                // visit them. For subtracted solids their mappings are added here, after the
                // host's own mappings, and override those for shared keys.
                if (bodysProcessingBody.IsSubtractedSolid)
                {
                    foreach (var map in bodysProcessingBody.Baffles.SelectMany(baffle=>baffle.FaceMappings))
                    {
                        if (!_oldFaceToNewFace.ContainsKey(map.Key))
                            _oldFaceToNewFace.Add(map.Key, map.Value);
                        else
                            _oldFaceToNewFace[map.Key] = map.Value;
                    }

                    foreach (var map in bodysProcessingBody.Baffles.SelectMany(baffle => baffle.EdgeMappings))
                    {
                        if (!_oldEdgeToNewEdge.ContainsKey(map.Key))
                            _oldEdgeToNewEdge.Add(map.Key, map.Value);
                        else
                            _oldEdgeToNewEdge[map.Key] = map.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the lists handed to fusing or stitching. Each processing body contributes one
        /// body plus its baffle bodies, and each beam body contributes its body.
        /// </summary>
        protected override FuseBodyCollection GetBodiesToFuse()
        {
            var retval = new FuseBodyCollection();

            foreach (var processingBody in _processingBodies)
            {
                Body body = processingBody.Body;

                // if this is a subtracted solid, we need to update the Design Body with the net body (preserving mappings)
                if (processingBody.IsSubtractedSolid)
                {
                    // A new copy carrying the stored mappings replaces the body. Its fresh face
                    // and edge maps are saved because GetTransferBodyComponents looks subtracted
                    // faces up there rather than in _oldFaceToNewFace.
                    var bodyCopy = processingBody.ModelerBodyCopyWithStoredMappings();
                    var newFaceMappings = bodyCopy.NewFaceMappings;
                    var newEdgeMappings = bodyCopy.NewEdgeMappings;
                    body = bodyCopy.Body;

                    //We need to get an accurate mapping after the subtract.
                    foreach (var faceMap in newFaceMappings)
                    {
                        // Add throws ArgumentException on a repeated key, and these maps are not
                        // cleared anywhere in this class, so each face or edge key can be recorded
                        // only once per instance.
                        _oldSubtractedSolidFaceToNewSubtractedSolidFace.Add(faceMap.Key, faceMap.Value);
                    }
                    foreach (var edgeMap in newEdgeMappings)
                    {
                        _oldSubtractedSolidEdgeToNewSubtractedSolidEdge.Add(edgeMap.Key, edgeMap.Value);
                    }

                    processingBody.SetBodyFromCopy(bodyCopy, false);
                }
                else
                {
                    //remap the body so individual subtracted bodies do not map to another body.
                    if (!processingBody.IsBaffleSystem)
                        // baffle systems will go through the fuse process
                        body = processingBody.ModelerBodyCopyWithUpdatedMappings();
                }

                // With tolerant stitching on, open bodies go to the stitch list; closed bodies,
                // and every body when stitching is off, go to the fuse list. A baffle system
                // reaches this point with its own Body rather than a copy.
                if (UseTolerantStitching && !body.IsClosed)
                    retval.BodiesToStitch.Add(body);
                else
                    retval.BodiesToFuse.Add(body);

                foreach (var baffle in processingBody.BaffleBodies)
                {
                    // A baffle is routed by whether its host's processingBody.Body is closed, not
                    // by its own closedness. The Contains check keeps a baffle from entering the
                    // fuse list twice.
                    if (UseTolerantStitching && !processingBody.Body.IsClosed)
                        retval.BodiesToStitch.Add(baffle);
                    else
                    {
                        if (!retval.BodiesToFuse.Contains(baffle))
                            retval.BodiesToFuse.Add(baffle);
                    }
                }
            }

            foreach (var processingBeamBody in _processingBeamBodies)
            {
                // Beam bodies always go to the fuse list, never to stitching.
                retval.BodiesToFuse.Add(processingBeamBody.Body);
            }

            return retval;
        }

        /// <summary>
        /// Creates one transfer component for each subtracted solid, one for each baffle system,
        /// and one for each connected face group of every other body. Each component carries face
        /// usage flags and labels for the surviving topology.
        /// </summary>
        protected override List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            List<TransferStandardBodyComponent> bodyComponents = new List<TransferStandardBodyComponent>();

            int faceCount = 0, edgeCount = 0;
            // A single label map and one pair of edge sets are shared across all bodies. The first
            // body to reach a survivor therefore fixes its label, and an edge visited once is not
            // labelled again.
            Dictionary<Topology,TopologyLabel> topologyToLabel = new Dictionary<Topology, TopologyLabel>();
            Set<IDesignEdge> edgesMapped = new Set<IDesignEdge>(_oldEdgeToNewEdge.Count);
            Set<Edge> subtractedEdgesMapped = new Set<Edge>(_oldSubtractedSolidEdgeToNewSubtractedSolidEdge.Count);
            foreach (var processingBody in _processingBodies)
            {
                // Reset for each body, so subtracted solids and baffle systems always get leaf
                // index 0, while connected face groups count 0, 1, 2 and so on.
                int bodiesProcessed = 0;
                if (processingBody.IsSubtractedSolid)
                {
                    var faceUsageInfo = new Dictionary<Face, FaceUsageInfo>();

                    ICollection<Face> survivors;
                    // Faces come from processingBody.Body as GetBodiesToFuse left it, and each
                    // must be a key of the subtracted face map.
                    foreach (var face in processingBody.Body.Faces)
                    {
                        //if the ISS has universal Mappings then we need to track down the survivors to get the face in the transfer.
                        var mappedFace = _oldSubtractedSolidFaceToNewSubtractedSolidFace[face];
                        bool hasSurvivors = _tracker.TryGetSurvivors(mappedFace, out survivors);
                        int faceLabel = 0;
                        // Survivors are the faces the tracked fuse turned this face into; if there
                        // are none, the mapped face itself is used. Example: a face split into
                        // three survivors gets labels (face, 0), (face, 1) and (face, 2), since
                        // the index only advances when a new label is added.
                        foreach (var mappedFaceSurvivor in hasSurvivors ? survivors : Walk.Over(mappedFace))
                        {
                            if (!faceUsageInfo.ContainsKey(mappedFaceSurvivor))
                            {
                                // Reversal is only tested when survivors exist; a face without
                                // survivors is recorded as not reversed.
                                var reversed = hasSurvivors && SurvivorIsReversed(face, mappedFaceSurvivor);
                                faceUsageInfo.Add(mappedFaceSurvivor, new FaceUsageInfo(reversed, false));
                            }

                            if (!topologyToLabel.ContainsKey(mappedFaceSurvivor))
                            {
                                topologyToLabel.Add(mappedFaceSurvivor, new SimpleLabel(face, faceLabel++));
                                faceCount++;
                            }
                        }


                        foreach (var edge in face.Edges)
                        {
                            // The edge is marked before the deleted check, so an edge skipped as
                            // deleted is not tried again through a neighbouring face.
                            if (subtractedEdgesMapped.Contains(edge))
                                continue;

                            subtractedEdgesMapped.Add(edge);

                            var mappedEdge = _oldSubtractedSolidEdgeToNewSubtractedSolidEdge[edge];

                            bool hasEdgeSurvivors = _tracker.TryGetSurvivors(mappedEdge, out var edgeSurvivors);
                            // A mapped edge that has no survivors and was deleted gets no label.
                            if (!hasEdgeSurvivors && mappedEdge.IsDeleted)
                                continue;

                            var edgeLabel = 0;
                            foreach (var mappedEdgeSurvivor in hasEdgeSurvivors ? edgeSurvivors : Walk.Over(mappedEdge))
                            {
                                if (!topologyToLabel.ContainsKey(mappedEdgeSurvivor))
                                {
                                    topologyToLabel.Add(mappedEdgeSurvivor, new SimpleLabel(edge, edgeLabel++));
                                    edgeCount++;
                                }
                            }
                        }
                    }


                    // Baffle faces are resolved through _oldFaceToNewFace, which
                    // PopulateFaceAndEdgeMaps filled from the baffles' own mappings for subtracted
                    // solids.
                    foreach (var baffle in processingBody.Baffles)
                    {
                        foreach (var baffleFaceMap in baffle.FaceMappings)
                        {
                            var otherFace = baffleFaceMap.Key;
                            var surface = ((IHasTrimmedSurface)otherFace).Shape;

                            var mappedFace = _oldFaceToNewFace[otherFace];
                            bool hasSurvivors = _tracker.TryGetSurvivors(mappedFace, out survivors);
                            int faceLabel = 0;
                            foreach (var mappedFaceSurvivor in hasSurvivors ? survivors : Walk.Over(mappedFace))
                            {
                                // A survivor shared with a host face keeps its reversal and is
                                // only flagged IsBaffle. The value is stored back under the same
                                // key, which is what makes the change last if FaceUsageInfo is a
                                // struct. A survivor that only the baffle produced is added as a
                                // baffle face, with its reversal measured against the baffle
                                // face's surface shape.
                                if (faceUsageInfo.TryGetValue(mappedFaceSurvivor, out var faceInfo))
                                {
                                    faceInfo.IsBaffle = true;
                                    faceUsageInfo[mappedFaceSurvivor] = faceInfo;
                                }
                                else
                                    faceUsageInfo.Add(mappedFaceSurvivor, new FaceUsageInfo(hasSurvivors && SurvivorIsReversed(surface, mappedFaceSurvivor), true));

                                if (!topologyToLabel.ContainsKey(mappedFaceSurvivor))
                                {
                                    topologyToLabel.Add(mappedFaceSurvivor, new SimpleLabel(otherFace, faceLabel++));
                                    faceCount++;
                                }
                            }

                            foreach (var edge in otherFace.Edges)
                            {
                                // edgesMapped is shared with the baffle-system and plain-body
                                // branches, so an edge labelled in one branch is skipped in the
                                // others.
                                if (edgesMapped.Contains(edge))
                                    continue;

                                edgesMapped.Add(edge);

                                var mappedEdge = _oldEdgeToNewEdge[edge];

                                bool hasEdgeSurvivors = _tracker.TryGetSurvivors(mappedEdge, out var edgeSurvivors);
                                if (!hasEdgeSurvivors && mappedEdge.IsDeleted)
                                    continue;

                                var edgeLabel = 0;
                                foreach (var mappedEdgeSurvivor in hasEdgeSurvivors ? edgeSurvivors : Walk.Over(mappedEdge))
                                {
                                    if (!topologyToLabel.ContainsKey(mappedEdgeSurvivor))
                                    {
                                        topologyToLabel.Add(mappedEdgeSurvivor, new SimpleLabel(edge, edgeLabel++));
                                        edgeCount++;
                                    }
                                }
                            }
                        }
                    }

                    SimpleLabel leafLabel = new SimpleLabel(processingBody.DesignBody, bodiesProcessed++);
                    // A suffix is requested only when more than one part was collapsed.
                    var useSuffix = _collapsedParts.Count > 1;
                    var transferBodyComponent = new TransferStandardBodyComponent(null, processingBody, leafLabel, _processor.Preferences, useSuffix, true, false);

                    transferBodyComponent.FaceUsage = faceUsageInfo;
                    transferBodyComponent.TopologyToLabel = topologyToLabel;

                    bodyComponents.Add(transferBodyComponent);
                }
                else if (processingBody.IsBaffleSystem)
                {
                    var faceUsageInfo = new Dictionary<Face, FaceUsageInfo>();

                    // Unlike the subtracted branch, host faces come from the body's FaceMappings
                    // and are resolved through _oldFaceToNewFace, where a later body's mapping for
                    // the same face may have replaced this body's.
                    foreach (var faceMap in processingBody.FaceMappings)
                    {
                        var originalFace = faceMap.Key;
                        var surface = ((IHasTrimmedSurface)originalFace).Shape;

                        var mappedFace = _oldFaceToNewFace[originalFace];
                        bool hasSurvivors = _tracker.TryGetSurvivors(mappedFace, out var survivors);
                        int faceLabel = 0;
                        foreach (var mappedFaceSurvivor in hasSurvivors ? survivors : Walk.Over(mappedFace))
                        {
                            if (!faceUsageInfo.ContainsKey(mappedFaceSurvivor))
                                faceUsageInfo.Add(mappedFaceSurvivor, new FaceUsageInfo(hasSurvivors && SurvivorIsReversed(surface, mappedFaceSurvivor), false));

                            if (!topologyToLabel.ContainsKey(mappedFaceSurvivor))
                            {
                                topologyToLabel.Add(mappedFaceSurvivor, new SimpleLabel(originalFace, faceLabel++));
                                faceCount++;
                            }
                        }

                        foreach (var edge in originalFace.Edges)
                        {
                            if (edgesMapped.Contains(edge))
                                continue;

                            edgesMapped.Add(edge);

                            var mappedEdge = _oldEdgeToNewEdge[edge];

                            bool hasEdgeSurvivors = _tracker.TryGetSurvivors(mappedEdge, out var edgeSurvivors);
                            if (!hasEdgeSurvivors && mappedEdge.IsDeleted)
                                continue;

                            var edgeLabel = 0;
                            foreach (var mappedEdgeSurvivor in hasEdgeSurvivors ? edgeSurvivors : Walk.Over(mappedEdge))
                            {
                                if (!topologyToLabel.ContainsKey(mappedEdgeSurvivor))
                                {
                                    topologyToLabel.Add(mappedEdgeSurvivor, new SimpleLabel(edge, edgeLabel++));
                                    edgeCount++;
                                }
                            }
                        }
                    }

                    foreach (var baffle in processingBody.Baffles)
                    {
                        foreach (var baffleFaceMap in baffle.FaceMappings)
                        {
                            var otherFace = baffleFaceMap.Key;
                            var surface = ((IHasTrimmedSurface)otherFace).Shape;

                            var mappedFace = _oldFaceToNewFace[otherFace];
                            bool hasSurvivors = _tracker.TryGetSurvivors(mappedFace, out var survivors);
                            foreach (var mappedFaceSurvivor in hasSurvivors ? survivors : Walk.Over(mappedFace))
                            {
                                // Only survivors that the host's faces already produced get
                                // IsBaffle. Baffle survivors missing from faceUsageInfo are
                                // neither added nor labelled in this branch.
                                if (faceUsageInfo.TryGetValue(mappedFaceSurvivor, out var faceInfo))
                                {
                                    faceInfo.IsBaffle = true;
                                    faceUsageInfo[mappedFaceSurvivor] = faceInfo;
                                }
                            }
                        }
                    }

                    SimpleLabel leafLabel = new SimpleLabel(processingBody.DesignBody, bodiesProcessed++);
                    var useSuffix = _collapsedParts.Count > 1;
                    var transferBodyComponent = new TransferStandardBodyComponent(null, processingBody, leafLabel, _processor.Preferences, useSuffix, true, false);

                    transferBodyComponent.FaceUsage = faceUsageInfo;
                    transferBodyComponent.TopologyToLabel = topologyToLabel;

                    bodyComponents.Add(transferBodyComponent);
                }
                else
                {
                    bodiesProcessed = 0;
                    // Each connected group of faces becomes its own component, labelled with the
                    // body and an index counting groups from 0.
                    foreach (var faceCollection in processingBody.WalkConnectedFaces())
                    {
                        var faceUsageInfo = new Dictionary<Face, FaceUsageInfo>();

                        foreach (var designFace in faceCollection.Faces)
                        {
                            // The design face is first turned into its occurrence in this body,
                            // and then the body's own mapping resolves it to the face in the fused
                            // result.
                            var otherFace = designFace.GetOccurrence(processingBody.DesignBody);
                            var surface = ((IHasTrimmedSurface)otherFace).Shape;

                            var mappedFace = processingBody.GetMappedFace(otherFace);
                            bool hasSurvivors = _tracker.TryGetSurvivors(mappedFace, out var survivors);
                            int faceLabel = 0;
                            foreach (var mappedFaceSurvivor in hasSurvivors ? survivors : Walk.Over(mappedFace))
                            {
                                if (!faceUsageInfo.ContainsKey(mappedFaceSurvivor))
                                    faceUsageInfo.Add(mappedFaceSurvivor, new FaceUsageInfo(hasSurvivors && SurvivorIsReversed(surface, mappedFaceSurvivor), false));

                                if (!topologyToLabel.ContainsKey(mappedFaceSurvivor))
                                {
                                    topologyToLabel.Add(mappedFaceSurvivor, new SimpleLabel(otherFace, faceLabel++));
                                    faceCount++;
                                }
                            }

                            foreach (var edge in otherFace.Edges)
                            {
                                string attributeValue = null;
                                // If the edge's master carries SharedTopologyMerge parsing to
                                // false, the edge is skipped before it enters edgesMapped, so it
                                // gets no label here but another body may still label it. With no
                                // attribute the edge is processed. bool.Parse throws
                                // FormatException on text other than true or false.
                                edge.Master.TryGetTextAttribute("SharedTopologyMerge", ref attributeValue);

                                if (attributeValue != null && !bool.Parse(attributeValue))
                                    continue;

                                if (edgesMapped.Contains(edge))
                                    continue;

                                edgesMapped.Add(edge);

                                var mappedEdge = processingBody.GetMappedEdge(edge);

                                bool hasEdgeSurvivors = _tracker.TryGetSurvivors(mappedEdge, out var edgeSurvivors);
                                if (!hasEdgeSurvivors && mappedEdge.IsDeleted)
                                    continue;

                                var edgeLabel = 0;
                                foreach (var mappedEdgeSurvivor in hasEdgeSurvivors ? edgeSurvivors : Walk.Over(mappedEdge))
                                {
                                    if (!topologyToLabel.ContainsKey(mappedEdgeSurvivor))
                                    {
                                        topologyToLabel.Add(mappedEdgeSurvivor, new SimpleLabel(edge, edgeLabel++));
                                        edgeCount++;
                                    }
                                }
                            }
                        }

                        SimpleLabel leafLabel = new SimpleLabel(processingBody.DesignBody, bodiesProcessed++);
                        var useSuffix = _collapsedParts.Count > 1;
                        var transferBodyComponent = new TransferStandardBodyComponent(null, processingBody, leafLabel, _processor.Preferences, useSuffix, true, false);

                        transferBodyComponent.FaceUsage = faceUsageInfo;
                        // Every component receives the same shared label map, not a copy per
                        // group.
                        transferBodyComponent.TopologyToLabel = topologyToLabel;

                        bodyComponents.Add(transferBodyComponent);
                    }
                }
            }

            return bodyComponents;
        }

    }
}
