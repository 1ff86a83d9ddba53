/*
 * Turns the facets of modeler bodies into ConnectedMesh objects, and builds thickened preview
 * meshes for mid-surface bodies on top of that. The mid-surface preview converts either the whole
 * master body or groups of its faces that share one thickness, thickens each result and stitches
 * the groups together. The face-list and body overloads either copy the triangles already held in
 * the body display's per-face facet data, transforming each vertex, or hand the modeler solid to
 * the solid-body overload, which tessellates it with mesh settings from UserSettings. Every path
 * produces three points per triangle plus an array giving each face's first triangle index, and
 * returns null when there is no display, no rendering or no triangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Stateless helpers; each call reads the current graphics scene context and user settings and
    /// returns a new mesh or null.
    /// </summary>
    public static class ConnectedMeshHelper
    {
      

        /// <summary>
        /// Builds a preview solid by faceting the mid-surface body's master, then thickening it by
        /// the body's thickness or thicknesses; the result is null if conversion or thickening
        /// yields nothing.
        /// </summary>
        public static ConnectedMesh CreatePreviewForMidSurfaceBody(INominalMidsurfaceBody midSurfaceBody)
        {
            ConnectedMesh connectedMesh = null;
            var master = midSurfaceBody.GetMaster();
            var transform = Matrix.Identity;
            var bodyOcc = midSurfaceBody as INominalMidsurfaceBodyOcc;
            // A Midway offset marks the body as a profile body, which is passed as the last
            // Thicken argument.
            var isProfileBody = midSurfaceBody.BodyOffsetType == MidSurfaceOffsetType.Midway;
            var multiplier = 1.0;
            // A Backward offset flips the sign of every thickness used below, so a thickness of
            // 2.0 thickens by -2.0.
            if (midSurfaceBody.BodyOffsetType == MidSurfaceOffsetType.Backward)
                multiplier *= -1.0;
            // For an occurrence, facets taken from the master are moved into the occurrence's
            // position by this transform.
            if (bodyOcc != null)
                transform = bodyOcc.TransformFromMaster;
            // With one thickness for the whole body, all master faces are converted and thickened
            // in a single pass.
            if (master.TryGetCommonThickness(out var commonThickness))
            {
                // The cast selects the body overload; the null-conditional call leaves the preview
                // null when conversion fails.
                connectedMesh = ConnectedMeshHelper.ConvertSolidBody((INominalBody)master, transform, false, null)?.Thicken(commonThickness * multiplier, true, isProfileBody);
            }
            else
            {
                // Without a common thickness, faces are grouped by their signed thickness, and
                // faces with no thickness are left out of the preview. For example, faces at 1.0,
                // 1.0 and 3.0 form two groups, keyed 1.0 and 3.0.
                var midSurfaceForThicknessDictionary = new MultiValueDictionary<double, INominalFace>();
                foreach (var allNominalFace in master.Faces)
                {
                    if(master.TryGetFaceThickness(allNominalFace, out var faceThickness)) 
                        midSurfaceForThicknessDictionary.Add(faceThickness*multiplier, allNominalFace);
                }

                var meshGroups = new List<ConnectedMesh>();
                foreach (var keyValuePair in midSurfaceForThicknessDictionary)
                {
                    var midSurfaceForThicknessFaces = keyValuePair.Value;
                    var key = keyValuePair.Key;
                    // Each group of faces is converted with the occurrence transform as input
                    // matrix, because the faces come from the master and their parent carries no
                    // occurrence transform.
                    var mesh = ConnectedMeshHelper.ConvertSolidBody(midSurfaceForThicknessFaces, transform, false, null)?.Thicken(key, true, isProfileBody);
                    if (mesh != null)
                        meshGroups.Add(mesh);
                }
                
                // The first group's mesh is the base and the others are stitched onto it; if no
                // group produced a mesh, the method returns null.
                if (meshGroups.Count > 0)
                {
                    var firstMesh = meshGroups[0];
                    meshGroups.RemoveAt(0);
                    connectedMesh = firstMesh.Stitch(meshGroups);
                }
            }

            return connectedMesh;
        }

        /// <summary>
        /// Converts a subset of a body's faces, either by copying display facets (refacet false) or
        /// by re-tessellating a copy of the selected faces (refacet true).
        /// </summary>
        public static ConnectedMesh ConvertSolidBody(ICollection<INominalFace> selectedNominalFaces, Matrix inputTrans, bool refacet, IProgressTrackerTask progressTracker, TessellationInfo tessellationInfo = null)
        {
            ConnectedMesh connectedMesh = null;

            if (selectedNominalFaces == null || selectedNominalFaces.Count == 0)
                return null;

            // Only the first face's parent is read, so every face in the collection is expected to
            // belong to that same body.
            var nominalBodyParent = selectedNominalFaces.First().Parent;
            var nominalBody = nominalBodyParent.GetMaster();
            var bodyOcc = nominalBodyParent as INominalBodyOcc;
            Matrix transform;
            // For an occurrence, inputTrans is combined with the occurrence's TransformFromMaster,
            // because the facets below are read from the master's display.
            if (bodyOcc == null)
                transform = inputTrans;
            else
                transform = inputTrans * bodyOcc.TransformFromMaster;

            // Facet data lives on the display of the master body; a missing display or missing
            // actual display gives null.
            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(nominalBody);
            if (bodyDisplay == null)
                return null;

            if (!bodyDisplay.TryGetActualBodyDisplay(out var actualBodyDisplay))
                return null;

            // Faces are reduced to distinct master modeler faces, so duplicates or several
            // occurrence faces of one master face count once; this set's size drives the offsets
            // array and the refacet comparison.
            var modelerFaceSet = new HashSet<IFace>();
            foreach (var selectedNominalFace in selectedNominalFaces)
            {
                var nominalFace = selectedNominalFace.GetMaster();
                modelerFaceSet.Add(nominalFace.ModelerFace);
            }

            if (refacet == false)
            {
                // Skipping the multiply for an identity transform avoids a matrix product per
                // vertex.
                var skipTransform = transform.IsIdentity;

                // figure out the # of points we will need
                var pointCount = 0;
                foreach (var perFaceInfo in actualBodyDisplay.PerFaceInfo)
                {
                    if (modelerFaceSet.Contains(perFaceInfo.Key) == false)
                        continue;  // skip if no match

                    var value = perFaceInfo.Value; //IFaceInfo
                    // Each facet index becomes one point, so 12 indices mean 4 triangles and 12
                    // points.
                    pointCount += value.GetFacetsIndices().Count;
                }

                var points = new Point3D[pointCount];

                var index = 0;
                var faceIndex = 0;
                var facetOffset = 0;
                // One slot per selected face, holding the index of that face's first triangle in
                // the mesh.
                var array = new int[modelerFaceSet.Count];

                foreach (var perFaceInfo in actualBodyDisplay.PerFaceInfo)
                {
                    if (modelerFaceSet.Contains(perFaceInfo.Key) == false)
                        continue;  // skip if no match
                    var modelerFaceInfo = perFaceInfo.Value;
                    // Offsets count triangles, not points: faces with 4 and 6 triangles give
                    // offsets [0, 4] and 30 points.
                    array[faceIndex++] = facetOffset;
                    var facetsVertices = modelerFaceInfo.GetFacetsVertices(); // FacetsVertices
                    var facetsIndices = modelerFaceInfo.GetFacetsIndices();  // FacetsIndices
                    var count2 = facetsIndices.Count / 3;
                    facetOffset += count2;
                    var j = 0;
                    var index3 = 0;
                    while (j < count2)
                    {
                        var facetVertex1 = facetsVertices[facetsIndices[index3++]];
                        var facetVertex2 = facetsVertices[facetsIndices[index3++]];
                        var facetVertex3 = facetsVertices[facetsIndices[index3++]];

                        // Apply transform if needed
                        if (skipTransform)
                        {
                            points[index++] = facetVertex1.Position;
                            points[index++] = facetVertex2.Position;
                            points[index++] = facetVertex3.Position;
                        }
                        else
                        {
                            points[index++] = transform * facetVertex1.Position;
                            points[index++] = transform * facetVertex2.Position;
                            points[index++] = transform * facetVertex3.Position;
                        }
                        j++;
                    }
                }

                // Selected faces that have no entry in PerFaceInfo never get a slot, so the array
                // is trimmed to the faces actually written.
                Array.Resize(ref array, faceIndex);

                // When no selected face had facets, the result stays null.
                if (index > 0)
                {
                    connectedMesh = ConnectedMesh.Create(points, 1, progressTracker, array);
                }
            }
            else
            {
                // If every face of the solid is selected, the display's own solid is tessellated;
                // otherwise a copy holding only the selected faces is made.
                var faceSelection = (modelerFaceSet.Count == ((IBodyWithFacesInternal) actualBodyDisplay.SolidBody).Faces.Count)
                                   ? actualBodyDisplay.SolidBody
                                   : ((ISolidBodyInternal) actualBodyDisplay.SolidBody).CopyFaces(modelerFaceSet);

                // This path passes no face mapping, so no per-face dictionary is filled.
                connectedMesh = ConvertSolidBody(faceSelection, transform, progressTracker,
                                                 UserSettings.Default.MultiThreadedFaceting, tessellationInfo, null);

                // Only the temporary copy is disposed; the display's solid is left for the display
                // to own.
                if (faceSelection != actualBodyDisplay.SolidBody)
                    faceSelection.Dispose();
            }

            return connectedMesh;
        }

        /// <summary>
        /// Converts the modeler solid body to a connected mesh
        /// The indices of the connected mesh might not be the same as the Modeler Face indices
        /// </summary>
        /// <param name="nomBody">The modeler solid body</param>
        /// <param name="inputTrans">Transform for the body per occurence</param>
        /// <param name="refacet">Refacet</param>
        /// <param name="progressTracker">Progress tracter</param>
        /// <param name="tessellationInfo">Only used if refacet is true</param>
        /// <param name="nominalFaceToFaceRange">The original Nominal faces to face indices. The value stored in the dictionary is the index of the first of three point suppplied</param>
        /// <returns>A new connected mesh created from the solid body</returns>
        public static ConnectedMesh ConvertSolidBody(INominalBody nomBody, Matrix inputTrans, bool refacet, IProgressTrackerTask progressTracker, TessellationInfo tessellationInfo = null, Dictionary<INominalFace, int> nominalFaceToFaceRange = null)
        {
            // Converts a whole body; when nominalFaceToFaceRange is given, it is filled with one
            // entry per face so callers can find each face's triangles through the offsets array.
            ConnectedMesh connectedMesh = null;
            var nominalBody = nomBody.GetMaster();
            var bodyOcc = nomBody as INominalBodyOcc;
            
            Matrix transform;
            if (bodyOcc == null)
                transform = inputTrans;
            else
                transform = inputTrans * bodyOcc.TransformFromMaster;

            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(nominalBody);
            if (bodyDisplay == null)
                return null;

            if (!bodyDisplay.TryGetActualBodyDisplay(out var actualBodyDisplay))
                return null;

            // The modeler-to-nominal mapping is built only when the caller wants face ranges;
            // Dictionary.Add throws if two nominal faces share a modeler face.
            Dictionary<IFace, INominalFace> modelerToNominalMapping = nominalFaceToFaceRange == null ? null : new Dictionary<IFace, INominalFace>();
            if (modelerToNominalMapping != null)
            {
                foreach (var face in nominalBody.Faces)
                { 
                    modelerToNominalMapping.Add(face.ModelerFace, face);
                }
            }

            if (refacet == false)
            {
                var skipTransform = transform.IsIdentity;

                // figure out the # of points we will need
                var pointCount = 0;
                // Unlike the face-list overload, every face in PerFaceInfo is counted and
                // converted, with no filtering.
                foreach (var fInfo in actualBodyDisplay.PerFaceInfo.Values)
                {
                    pointCount += fInfo.GetFacetsIndices().Count;
                }

                var points = new Point3D[pointCount];

                int index = 0;
                int faceIndex = 0;
                int facetOffset = 0;
                // One offset slot per PerFaceInfo entry, and the loop below fills every slot, so
                // no trimming is needed.
                var array = new int[actualBodyDisplay.PerFaceInfo.Values.Count];

                foreach (var perFaceInfo in actualBodyDisplay.PerFaceInfo)
                {
                    if (nominalFaceToFaceRange != null)
                    {
                        // The stored value is the face's position in PerFaceInfo order, which
                        // indexes the offsets array. The indexer throws if a PerFaceInfo face is
                        // not among nominalBody.Faces, and Add throws if the caller's dictionary
                        // already holds the face.
                        nominalFaceToFaceRange.Add(modelerToNominalMapping[perFaceInfo.Key], faceIndex);
                    }
                    var value = perFaceInfo.Value;
                    array[faceIndex++] = facetOffset;
                    var facetsVertices = value.GetFacetsVertices(); // FacetsVertices
                    var facetsIndices = value.GetFacetsIndices();  // FacetsIndices
                    var count2 = facetsIndices.Count / 3;
                    facetOffset += count2;
                    var j = 0;
                    var index3 = 0;
                    while (j < count2)
                    {
                        var facetVertex1 = facetsVertices[facetsIndices[index3++]];
                        var facetVertex2 = facetsVertices[facetsIndices[index3++]];
                        var facetVertex3 = facetsVertices[facetsIndices[index3++]];

                        // Apply transform if needed
                        if (skipTransform)
                        {
                            points[index++] = facetVertex1.Position;
                            points[index++] = facetVertex2.Position;
                            points[index++] = facetVertex3.Position;
                        }
                        else
                        {
                            points[index++] = transform * facetVertex1.Position;
                            points[index++] = transform * facetVertex2.Position;
                            points[index++] = transform * facetVertex3.Position;
                        }
                        j++;
                    }
                }

                if (index > 0)
                {
                    connectedMesh = ConnectedMesh.Create(points, 1, progressTracker, array);
                }
            }
            else
            {
                // The refacet path forwards both dictionaries; that overload fills the ranges in
                // the solid's own face order.
                connectedMesh = ConvertSolidBody(actualBodyDisplay.SolidBody, transform, progressTracker, UserSettings.Default.MultiThreadedFaceting, tessellationInfo, nominalFaceToFaceRange, modelerToNominalMapping);
            }
            return connectedMesh;
        }

        /// <summary>
        /// Converts the modeler solid body to a connected mesh
        /// The indices of the connected mesh might not be the same as the Modeler Face indices
        /// </summary>
        /// <param name="solidBody">The modeler solid body</param>
        /// <param name="trans">Transform for the body</param>
        /// <param name="progressTracker">Progress Tracter</param>
        /// <param name="multiThreaded">mult threaded</param>
        /// <param name="inTesselationInfo">Tessellation Into or null to use the setting in the program</param>
        /// <param name="nominalFaceToFaceRange">The original Nominal faces to face indices. The value stored in the dictionary is the index of the first of three point suppplied</param>
        /// <param name="modelerToNominalMapping">Need to be supplied if nominalFaceToFaceRange is supplied</param>
        /// <returns>A new connected mesh created from the solid body</returns>
        public static ConnectedMesh ConvertSolidBody(ISolidBody solidBody, Matrix trans, IProgressTrackerTask progressTracker, bool multiThreaded, TessellationInfo inTesselationInfo=null, Dictionary<INominalFace, int> nominalFaceToFaceRange = null, Dictionary<IFace, INominalFace> modelerToNominalMapping = null)
        {
            // Tessellates a modeler solid and copies its plain triangles into a new mesh,
            // optionally recording each face's position for the caller.
            ConnectedMesh connectedMesh = null;
            MeshSettings meshSettings = UserSettings.Default.MeshSettings;
            // A caller-supplied TessellationInfo is used as given, so the three properties set
            // below are also changed on the caller's object.
            TessellationInfo tessellationInfo = inTesselationInfo == null ? new TessellationInfo(
               meshSettings.Deviation, meshSettings.Angle, meshSettings.AspectRatio, meshSettings.MaxEdgeLength, multiThreaded) :
               inTesselationInfo;
            // Degenerate triangles are excluded, spheres are faceted without poles, and edges
            // shorter than the length accuracy are not produced.
            tessellationInfo.NeedDegenerateTriangles = false;
            tessellationInfo.NoPolesOnSphere = true;
            tessellationInfo.MinimumEdgeLength = Accuracy.LengthAccuracy;
            // The global mesh carries no transform and no face offsets, so it is used only when
            // neither is needed. On failure the method falls back to per-face faceting.
            if (IncubatorOptions.MeshConvertACISGlobal && trans.IsIdentity && nominalFaceToFaceRange == null)
            {
                connectedMesh = ConnectedMesh.Create();
                if (solidBody.GetGlobalMesh(connectedMesh, tessellationInfo))
                {
                    return connectedMesh;
                }
                // A mesh left behind by a failed global conversion is discarded before per-face
                // faceting starts.
                connectedMesh = null;
            }
            var bodyRendering = solidBody.GetFacetRendering(null, tessellationInfo);
            if (bodyRendering == null)
            {
                // Without a facet rendering there is nothing to convert.
                return null;
            }
            
            var skipTransform = trans.IsIdentity;

            // Points are counted only from plain-triangle facets, three per triangle, matching
            // exactly what the copy loop below writes.
            int totalTriangles = 0;
            foreach (IFaceRendering value in bodyRendering.FaceRendering.Values)
            {
                IList<FacetVertex> vertices = value.Vertices;
                foreach (IFacetStrip facetStrip in value.FacetStrips)
                {
                    totalTriangles += facetStrip.GetFacets(FacetStripType.None).Count * 3; // don't count the strip as it messes up normals
                }
            }

            var points = new Point3D[totalTriangles];
            int index = 0;
            int faceIndex = 0;
            int facetOffset = 0;
            // Offsets follow the order of solidBody.Faces, not the order of the rendering
            // dictionary.
            var arrFacetIndices = new int[solidBody.Faces.Count];

            var body = solidBody;
            
            foreach (var face in body.Faces)
            { 
                if (nominalFaceToFaceRange != null)
                {
                    // The value recorded is the face's position in solidBody.Faces; the
                    // modeler-to-nominal mapping must contain every face, or the indexer throws.
                    nominalFaceToFaceRange.Add(
                        modelerToNominalMapping[face], faceIndex); // add the mapping to the key/value pair
                }
                IFaceRendering faceInfo = null;
                // A face without a rendering still gets a slot at the current offset but adds no
                // triangles, so the next face starts at the same offset and this face's range is
                // empty.
                if (bodyRendering.FaceRendering.TryGetValue(face, out faceInfo) == false)
                {
                    arrFacetIndices[faceIndex++] = facetOffset; // default 
                    continue;
                }

                arrFacetIndices[faceIndex++] = facetOffset;
                // The running offset advances by the rendering's FacetCount, while the points
                // themselves come from the strip facets.
                facetOffset += faceInfo.FacetCount;

                var facetsVertices = faceInfo.Vertices;// FacetsVertices

                // Loop through all strips and add each facet
                foreach (var strip in faceInfo.FacetStrips)
                {
                    // Normal strip is triangles
                    foreach (var facet in strip.GetFacets(FacetStripType.None))
                    {
                        var facetVertex0 = facetsVertices[facet.Vertex0];
                        var facetVertex1 = facetsVertices[facet.Vertex1];
                        var facetVertex2 = facetsVertices[facet.Vertex2];

                        if (skipTransform)
                        {
                            points[index++] = facetVertex0.Position;
                            points[index++] = facetVertex1.Position;
                            points[index++] = facetVertex2.Position;
                        }
                        else
                        {
                            points[index++] = trans * facetVertex0.Position;
                            points[index++] = trans * facetVertex1.Position;
                            points[index++] = trans * facetVertex2.Position;
                        }
                    }
                }
            }

            if (index > 0)
            {
                // A mesh is created only when at least one triangle was copied; otherwise null is
                // returned.
                connectedMesh = ConnectedMesh.Create(points, 1, progressTracker, arrFacetIndices);
            }

            return connectedMesh;
        }
    }
}
