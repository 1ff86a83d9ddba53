using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// This class turns bodies and meshes into triangle lists in world units for special results.
    /// The yield-based generators build nothing until they are enumerated.
    /// </summary>
    public static class SrFacetedGeometryHelper
    {
        /// <summary>
        ///   Returns <see langword="null" /> if <paramref name="nomBody" /> is not alive.
        ///   Otherwise returns a new <see cref="SrFacetedBody" /> for <paramref name="nomBody" />. 
        /// </summary>
        /// <param name="nomBody"> The nominal body object. </param>
        /// <param name="activeInSolution"> Indicates whether the body is active in the solution. </param>
        /// <param name="inverted"> Indicates whether the coordinates are inverted in primitive creation. </param>
        /// <returns>
        ///   <see cref="SrFacetedBody" />
        /// </returns>
        private static UserInterface.ISrFacetedBody GetFacetedBody(INominalBody nomBody, bool activeInSolution, bool inverted)
        {
            // A dead body gives null rather than an empty faceted body, so callers must check the
            // result for null.
            if (!NominalHelper.IsAlive(nomBody))
            {
                return null;
            }
            return new SrFacetedBody(nomBody, activeInSolution, inverted);
        }

        /// <summary>
        ///   Returns <see langword="null" /> if <paramref name="mesh" /> is not alive.
        ///   Otherwise returns a new <see cref="SrFacetedBody" /> for <paramref name="mesh" />. 
        /// </summary>
        /// <param name="mesh"> The nominal mesh export body object. </param>
        /// <param name="activeInSolution"> Indicates whether the mesh is active in the solution. </param>
        /// <param name="inverted"> Indicates whether the coordinates are inverted in primitive creation. </param>
        /// <returns>
        ///   <see cref="SrFacetedBody" />
        /// </returns>
        private static UserInterface.ISrFacetedBody GetFacetedBody(IMesh mesh, bool activeInSolution, bool inverted)
        {
            if (!NominalHelper.IsAlive(mesh))
            {
                return null;
            }
            return new SrFacetedBody(mesh, activeInSolution, inverted);
        }
        /// <summary>
        ///   Generates all of the <paramref name="facetedBody"/>'s <see cref="SrFacetedFace"/> faces.
        /// </summary>
        /// <param name="facetedBody"> The <see cref="ISrFacetedBody"/>. </param>
        /// <returns>
        ///   <see cref="SrFacetedFace"/>.
        /// </returns>
        /// <remarks>
        ///  The <see cref="OblaLio.UserInterface.ISrFacetedFace"/>s are created on the fly and not cached.
        /// </remarks>
        internal static IEnumerable<UserInterface.ISrFacetedFace> GenerateFacetedFaces(UserInterface.ISrFacetedBody facetedBody)
        {
            INominalBody nominalBody = facetedBody.Body as INominalBody;
            if (!NominalHelper.IsAlive(nominalBody))
                yield break;

            IDocument doc = nominalBody.Context.Document;
            IPart rootPart = ApolloHelper.GetDocRootPart(doc);
            IPartDef partDef = rootPart.Definition;

            uint bodyId = 0;
            BodyDisplay displayInternal = null;
            // The occurrence transform is taken before faceting, and the small-unit scale below is
            // folded into it. Every face yielded by this body shares that one transform.
            Matrix matrix = TransformOcc.GetTransformFromMaster((IEvaluation)nominalBody);

            OblaLio.UserInterface.IBodyDisplay bodyDisplayInt = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(nominalBody) as OblaLio.UserInterface.IBodyDisplay;
            if (bodyDisplayInt != null)
                bodyDisplayInt.TryGetActualBodyDisplay(out displayInternal);
            // The body id is fetched here but not used on the face path. Faces are keyed only by
            // their own face ids.
            SpecialResultsBodyTable.TryGetBodyId(partDef, nominalBody, out bodyId);

            if (displayInternal == null)
                yield break;

            // Faceting must exist before PerFaceInfo or ConnectedMesh is read, or the data read
            // next could be missing or stale.
            displayInternal.EnsureBodyFaceting();

            var pif = displayInternal.PerFaceInfo;

            // For small units we need to scale the transform to world units
            // The facets lie in a small unit space, but need to be scaled
            // when presented outside the document.
            Matrix correctedTransform = matrix;
            if (ApolloUnits.IsSmallUnits(doc))
                correctedTransform = matrix *
                    Matrix.CreateScale(ApolloUnits.SmallUnitsScale);

            foreach (var fiEntry in pif)
            {
                var face = fiEntry.Key;
                var fi = (FaceInfo)fiEntry.Value;

                uint faceId = 0;
                INominalFace nominalFace = NominalHelper.GetNominalFace(nominalBody, face);

                // Faces that have no id in the special-results face table are left out. The faces
                // returned may therefore be fewer than the faces that were faceted.
                if (!SpecialResultsFaceTable.TryGetFaceId(partDef, nominalFace, out faceId))
                    continue;

                yield return new SrFacetedFace(facetedBody, nominalFace, fi, correctedTransform);
            }
        }

        /// <summary>
        ///   Generates all of the <paramref name="facetedBody"/>'s <see cref="SrFacetedFace">SrFacetedFaces</see> from meshes.
        /// </summary>
        /// <param name="facetedBody"> The <see cref="ISrFacetedBody"/>. </param>
        /// <remarks>
        ///   The returned <see cref="OblaLio.UserInterface.ISrFacetedFace"/>s are created on the fly and not cached.
        /// </remarks>
        internal static IEnumerable<UserInterface.ISrFacetedFace> GenerateFacetedFacesFromMesh(UserInterface.ISrFacetedBody facetedBody)
        {
            IMesh mesh = facetedBody.Body as IMesh;
            if (!NominalHelper.IsAlive(mesh))
                yield break;

            IDocument doc = mesh.Context.Document;
            IPart rootPart = ApolloHelper.GetDocRootPart(doc);
            if (rootPart == null)
                yield break;

            IPartDef partDef = rootPart.Definition;

            var nominalBoundaryConditions = rootPart.GetChildren<INominalBoundaryCondition>()
                .Where(b => b.IsInActiveSolution && b.IsOnMesh &&
                            (b.Evals.FirstOrDefault().Parent).Equals(mesh))
                .ToList();

            IEnumerable<IPersistentMeshPoint> persistentMeshPoints = mesh.GetChildren<IPersistentMeshPoint>();

            uint bodyId = 0;
            BodyDisplay displayInternal = null;
            Matrix matrix = TransformOcc.GetTransformFromMaster(mesh);
            GraphicsSceneContext.GetMeshDisplay(mesh)?.TryGetActualBodyDisplay(out displayInternal);
            
            if (displayInternal == null)
                yield break;

            displayInternal.EnsureBodyFaceting();

            ConnectedMesh connMesh = displayInternal.ConnectedMesh;
            if (connMesh == null)
                yield break;

            SpecialResultsBodyTable.TryGetBodyId(partDef, mesh, out bodyId);
            // The master mesh's transform is applied after the occurrence transform. When it is
            // the identity, the multiply is skipped.
            IMesh localMesh = mesh.GetMaster<IMesh>();
            if (!localMesh.MasterTransform.IsIdentity)
                matrix = matrix * localMesh.MasterTransform;

            // For small units we need to scale the transform to world units
            // The facets lie in a small unit space, but need to be scaled
            // when presented outside the document.
            Matrix correctedTransform = matrix;
            // The scale is multiplied on the right, so it acts on the points before the placement
            // transform does. Facets therefore go from small-unit space to world units before they
            // are positioned.
            if (ApolloUnits.IsSmallUnits(doc))
                correctedTransform = matrix * Matrix.CreateScale(ApolloUnits.SmallUnitsScale);

            if (persistentMeshPoints.Any() || nominalBoundaryConditions.Any())
            {
                // Region assignment: each facet index goes into at most one region. Persistent
                // mesh points claim facets first, then boundary conditions, and whatever is left
                // goes into the remainder region.
                int[] allFacets = new int[connMesh.Faces.Count];
                for (int i = 0; i < allFacets.Length; i++)
                {
                    allFacets[i] = i;
                }

                var map = new Dictionary<uint,HashSet<int>>();
                foreach (IPersistentMeshPoint persMeshPt in persistentMeshPoints)
                {
                    uint faceId;
                    if (!SpecialResultsFaceTable.TryGetFaceId(partDef, persMeshPt, out faceId))
                        continue;

                    // The first persistent mesh point with a given face id wins. A later one with
                    // the same id is skipped, so its facets stay in the remainder unless some
                    // other region claims them.
                    if (!map.ContainsKey(faceId))
                    {
                        // Some persistent mesh points (e.g. transient boundary conditions) can overlap multiple persistent mesh points.
                        // so we should not allow a name conflict in the faced region data and instead skip
                        if (persMeshPt.Facets != null)
                        {
                            map.Add(faceId, new HashSet<int>(persMeshPt.Facets));
                            // Claimed facets are removed from the remainder, so a facet is never
                            // reported twice. If two points share a facet, both region sets keep
                            // it, but the remainder drops it.
                            allFacets = allFacets.Except(persMeshPt.Facets.ToArray()).ToArray();
                        }
                    }
                }
                foreach (INominalBoundaryCondition boundaryCondition in nominalBoundaryConditions)
                {
                    if (boundaryCondition.Facets == null || !boundaryCondition.Facets.Any())
                        continue;

                    foreach (IEvaluation eval in boundaryCondition.Evals)
                    {
                        IMeshPoint meshPoint = eval as IMeshPoint;
                        // Only non-persistent mesh-point evaluations add a region here. Persistent
                        // points were handled by the loop above, and other evaluation types
                        // contribute nothing.
                        if (meshPoint == null || meshPoint is IPersistentMeshPoint)
                            continue;

                        // Boundary-condition regions are keyed by the condition's own id, cast to
                        // uint. That key shares one dictionary with the persistent face ids, so an
                        // id already taken by a mesh point causes the condition to be skipped.
                        uint regionId = (uint)boundaryCondition.Id.Value;
                        if (map.ContainsKey(regionId))
                            continue;

                        map.Add(regionId, new HashSet<int>(boundaryCondition.Facets));
                        allFacets = allFacets.Except(boundaryCondition.Facets.ToArray()).ToArray();
                    }
                }
                // The remainder region starts at the body id and is bumped until it finds a free
                // key. For example, with body id 5 and keys 5 and 6 already used, the remainder
                // goes under 7. It is always added, even when no facets are left, so there is one
                // more face than there are claimed regions.
                uint remainingFacesId = bodyId;
                // This loop ends because the map holds only a finite number of keys. If the body
                // id is uint.MaxValue and that key is taken, the increment wraps around to 0 in an
                // unchecked context.
                while (map.ContainsKey(remainingFacesId)) { remainingFacesId++; }
                map.Add(remainingFacesId, new HashSet<int>(allFacets));
                foreach (var entry in map)
                {
                    yield return
                        new SrFacetedFace(
                            facetedBody, connMesh, entry.Value.ToArray(), correctedTransform,
                            entry.Key);
                }
            }
            else
            {
                int[] allFacets = new int[connMesh.Faces.Count];
                for (int i = 0; i < allFacets.Length; i++)
                {
                    allFacets[i] = i;
                }
                yield return
                    new SrFacetedFace(facetedBody, connMesh, allFacets, correctedTransform, bodyId);
            }
        }
        
        /// <summary>
        ///   Generates the triangle <see cref="Modeler.FacePosition" /> values of the
        ///   face described by <paramref name="fi" />.
        /// </summary>
        /// <param name="fi"> The <see cref="FaceInfo" />. </param>
        /// <param name="transform"> The matrix transformation to apply. </param>
        /// <returns>
        ///   <see cref="SrFacetData" />
        /// </returns>
        /// <remarks>
        ///   The returned <see cref="OblaLio.UserInterface.SrFacetData"/> are created on the fly and not cached.
        /// </remarks>
        internal static IEnumerable<UserInterface.SrFacetData> GetFaceFacets(FaceInfo fi, Matrix transform)
        {
            Modeler.FacetsVertices vertices = ((FaceInfoInternal)fi).GetFacetsVertices();
            Modeler.FacetsIndices facetsIndices = ((FaceInfoInternal)fi).GetFacetsIndices();

            // The same struct instance is refilled and yielded each time. Because it is a value
            // type, each yield hands the caller a copy.
            UserInterface.SrFacetData item=default(UserInterface.SrFacetData);
            // For an identity transform the stored face positions are used directly, which saves a
            // matrix multiply on every vertex.
            if (transform.IsIdentity)
            {
                // The indices come in triples, one triangle each, and the counter moves by 3
                // inside the body. The count is assumed to be a multiple of 3; a leftover index
                // would push the read past the end.
                for (int triangleIndex = 0; triangleIndex < facetsIndices.Count; )
                {
                    item.P0 = vertices[facetsIndices[triangleIndex++]].P;
                    item.P1 = vertices[facetsIndices[triangleIndex++]].P;
                    item.P2 = vertices[facetsIndices[triangleIndex++]].P;					
                    yield return item;
                }
            }
            else
            {
                for (int triangleIndex = 0; triangleIndex < facetsIndices.Count; )
                {
                    item.P0 = (Modeler.FacePosition)(transform* (vertices[facetsIndices[triangleIndex++]].Position));
                    item.P1 = (Modeler.FacePosition)(transform* (vertices[facetsIndices[triangleIndex++]].Position));
                    item.P2 = (Modeler.FacePosition)(transform* (vertices[facetsIndices[triangleIndex++]].Position));
                    yield return item;
                }
            }
        }

        /// <summary>
        ///   Generates the triangle <see cref="Modeler.FacePosition" /> values of the
        ///   <paramref name="facetIndices" /> facets of <paramref name="cm" />.
        /// </summary>
        /// <param name="cm"> The <see cref="ConnectedMesh" />. </param>
        /// <param name="facetIndices"> The indices into the triangles. </param>
        /// <param name="transform"> The matrix transformation to apply. </param>
        /// <returns>
        ///   <see cref="SrFacetData" />
        /// </returns>
        internal static IEnumerable<UserInterface.SrFacetData> GetMeshFacets(ConnectedMesh cm, int[] facetIndices, Matrix transform)
        {
            int count = facetIndices.Length;
            UserInterface.SrFacetData item = default(UserInterface.SrFacetData);
            // Each entry in facetIndices picks one triangle of cm.Faces, so the count of triangles
            // yielded equals the array length.
            if (transform.IsIdentity)
            {
                for (int triangleIndex = 0; triangleIndex < count;triangleIndex++ )
                {
                    item.P0 = (Modeler.FacePosition)(cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V0].Position);
                    item.P1 = (Modeler.FacePosition)(cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V1].Position);
                    item.P2 = (Modeler.FacePosition)(cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V2].Position);                    
                    yield return item;
                }
            }
            else if (transform.IsMirror)
            {
                for (int triangleIndex = 0; triangleIndex < count; triangleIndex++)
                {
                    item.P0 = (Modeler.FacePosition)(transform * cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V0].Position);
                    item.P2 = (Modeler.FacePosition)(transform * cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V1].Position);
                    item.P1 = (Modeler.FacePosition)(transform * cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V2].Position);
                    yield return item;
                }
            }
            else
            {
                for (int triangleIndex = 0; triangleIndex < count; triangleIndex++)
                {
                    item.P0 = (Modeler.FacePosition)(transform * cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V0].Position);
                    item.P1 = (Modeler.FacePosition)(transform * cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V1].Position);
                    item.P2 = (Modeler.FacePosition)(transform * cm.Vertices[cm.Faces[facetIndices[triangleIndex]].V2].Position);
                    yield return item;
                }
            }
        }
	
        #region Bounding Box
        /// <summary>
        ///   Returns the <paramref name="eval" />'s <see cref="BodyDisplay.GetBoundingBox(Matrix)" />.
        /// </summary>
        /// <param name="eval"> The <see cref="IEvaluation" />. </param>
        internal static Box GetBoundingBox(IEvaluation eval)
        {
            var nominalBody = eval as INominalBody;
            if (nominalBody != null)
            {
                IBodyDisplay bodyDisplayInt = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(nominalBody);
                if (bodyDisplayInt != null)
                {
                    OblaLio.UserInterface.BodyDisplay bodyDisplay;
                    if (bodyDisplayInt.TryGetActualBodyDisplay(out bodyDisplay))
                    {
                        if (bodyDisplay != null)
                        {
                            // Only occurrences carry a placement transform. For any other body,
                            // the box is taken in master space.
                            Matrix transform = nominalBody is IOccurrence
                                ? TransformOcc.GetTransformFromMaster(nominalBody)
                                : Matrix.Identity;
                            return bodyDisplay.GetBoundingBox(transform);
                        }
                    }
                }
            }
            var mesh = eval as IMesh;
            if (mesh != null)
            {
                IBodyDisplay bodyDisplayInt = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
                if (bodyDisplayInt != null)
                {
                    OblaLio.UserInterface.BodyDisplay bodyDisplay;
                    if (bodyDisplayInt.TryGetActualBodyDisplay(out bodyDisplay))
                    {
                        if (bodyDisplay != null)
                        {
                            // The mesh's master transform comes first, and the occurrence
                            // transform is multiplied on the left only when it is not the identity. This
                            // matches the order the facet generation uses.
                            Matrix transform = mesh.MasterTransform;
                            Matrix occTransform = mesh is IOccurrence
                                ? TransformOcc.GetTransformFromMaster(mesh)
                                : Matrix.Identity;
                            if (!occTransform.IsIdentity)
                                transform = occTransform * transform;
                            return bodyDisplay.GetBoundingBox(transform);
                        }
                    }
                }
            }
            // This is returned when eval is neither kind of body, or when it has no display yet.
            return Box.Empty;
        }
        #endregion

        #region Utilities
        /// <summary>
        ///   Returns if the <paramref name="body" /> is currently displayed as shown.
        /// </summary>
        /// <param name="body"> The <see cref="IEvaluation" /> to test. </param>
        internal static bool IsVisible(IEvaluation body)
        {
            IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // With no active window there is nothing to be visible in, so the body counts as
            // hidden.
            if (window == null)
                return false;

            IHasVisualOverride visualOverrides = window.VisualOverrides;
            // The cast throws if body does not implement IHasVisibility.
            return AppearanceHelper.IsVisible((IHasVisibility)body, visualOverrides);
        }

        /// <summary>
        ///   Returns a flag with the value of the <paramref name="body" />
        ///   <see cref="SpecialResultsBodyHelper.IsTrueEnclosure"/> using
        ///   the answer through the Special Results Foundation.
        /// </summary>
        /// <param name="body"> The <see cref="IEvaluation" />. </param>
        internal static bool IsEnclosure(IEvaluation body)
        {
            // Smart fluid enclosures also act as enclosures
            if (IsSmartFluid(body))
                return true;

            return SpecialResultsBodyHelper.IsTrueEnclosure(body);
        }

        /// <summary>
        ///   Returns a flag with the value of the <paramref name="body" />
        ///   <see cref="SpecialResultsBodyHelper.IsInternalFluid"/> using
        ///   the answer through the Special Results Foundation.
        /// </summary>
        /// <param name="body"> The <see cref="IEvaluation" />. </param>
        internal static bool IsInternalVolume(IEvaluation body)
        {
            return SpecialResultsBodyHelper.IsInternalFluid(body);
        }

        /// <summary>
        ///   Returns a flag with the value of the <paramref name="body" />
        ///   <see cref="SpecialResultsBodyHelper.IsSmartFluid"/> using
        ///   the answer through the Special Results Foundation.
        /// </summary>
        /// <param name="body"> The <see cref="IEvaluation" />. </param>
        internal static bool IsSmartFluid(IEvaluation body)
        {
            return SpecialResultsBodyHelper.IsSmartFluid(body);
        }

        /// <summary>
        ///   Returns whether the <paramref name="body" /> is an internal volume or an enclosure.
        /// </summary>
        /// <param name="body"> The <see cref="IEvaluation" />. </param>
        internal static bool IsFluidBody(IEvaluation body)
        {
            // A body counts as fluid if it is an internal volume, a true enclosure, or a smart
            // fluid, the last by way of IsEnclosure.
            if (IsInternalVolume(body))
                return true;
            return IsEnclosure(body);
        }

        internal static Matrix GetCompTransform(IEvaluation body) 
        {
            return ComponentHelper.GetMatrix(OccurrenceTransform.GetTransformFromMaster(body)); 
        }

        
        #endregion
    }
}
