/*
 * Builds faceted geometry (faces made of triangle facets with per-vertex positions and normals)
 * from modeler bodies and meshes, tagged with ids from the special-results face and body tables.
 * Each public lookup first resolves the active window and root part, then asks for those tables to
 * be created through a queued command, then reads triangles either from a body display's per-face
 * faceting or from a display's connected mesh. Vertices and normals are moved by the transform
 * from the master, and the winding is reversed when that transform mirrors. The enumerators are
 * lazy, so faceting and table lookups run only as a caller iterates.
 */
using System.Collections.Generic;
using FacetedGeometry;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using Point = OblaLio.Geometry.Point3D;
using Matrix = OblaLio.Geometry.Matrix;
using System.Linq;
using OblaLio.Collections;
using Line=OblaLio.Geometry.Line;
using CurrentPartHelper = OblaLio.CurrentPartHelper;
using IMeshPoint = OblaLio.IMeshPoint;
using IPartDef = OblaLio.IPartDef;
using IPersistentMeshPoint = OblaLio.IPersistentMeshPoint;

namespace OblaLio.Disco
{
    public static class SrFacetedGeometryHelper
    {
        /// <summary>
        /// Raised through SetFlag for the whole time either InitializeFaceAndBodyTables overload
        /// appends or runs the table command.
        /// </summary>
        public static Flag IgnoreCommandCompleted = false;
        static bool hasDeferredInitializeTablesCommand;

        /// <summary>
        /// Returns without queuing in three cases: a command is already pending; in Disco mode the
        /// window is a drawing window; in Disco mode both tables already exist under the root part.
        /// Outside Disco mode it queues even when both tables exist, and that command then updates
        /// the existing body table.
        /// </summary>
        internal static void InitializeFaceAndBodyTables(IInteractionWindow window, IPart rootPart)
        {
            if (hasDeferredInitializeTablesCommand)
                return;
            if (ApplicationHelper.Instance.IsDisco && window is IDrawingWindow)
                return;
            if (ApplicationHelper.Instance.IsDisco && rootPart.GetChildren<ISpecialResultsBodyTable>().Count > 0 && rootPart.GetChildren<ISpecialResultsFaceTable>().Count > 0)
                return;
            // Set before the command is appended, so a call arriving before the command runs hits
            // the first guard.
            hasDeferredInitializeTablesCommand = true;
            using (new SetFlag(IgnoreCommandCompleted, true, true))
                Session.Current.AppendCommand("@Initialize tables", () =>
                {
                    // Cleared as the command starts, so a later call can queue a new one after
                    // this command has run.
                    hasDeferredInitializeTablesCommand = false;

                    // A missing body table is created; an existing one has its definition updated
                    // instead. The face table is only created when missing and is never updated
                    // here.
                    if (!rootPart.GetChildren<ISpecialResultsBodyTable>().Any())
                        SpecialResultsBodyTable.DemandTable(window.Document);
                    else
                        ((IDefinitionWithUpdate)rootPart.GetChildren<ISpecialResultsBodyTable>().First().Definition).Update();
                    if (!rootPart.GetChildren<ISpecialResultsFaceTable>().Any())
                        SpecialResultsFaceTable.DemandTable(window.Document);
                });
        }

        /// <summary>
        /// Unlike the window overload, this one has no pending-command guard or existence check: it
        /// always demands both tables, either as a queued command or at once. It does nothing when
        /// the document has no root part.
        /// </summary>
        internal static void InitializeFaceAndBodyTables(IDocument document, bool useCommand = true)
        {
            // flags prevent command history modification
            using (new SetFlag(IgnoreCommandCompleted, true, true))
            {
                if (ApolloHelper.GetDocRootPart(document) == null)
                    return;
                Task createTables =
                            new Task(() => 
                            {
                                SpecialResultsBodyTable.DemandTable(document);
                                SpecialResultsFaceTable.DemandTable(document);
                            });

                // With useCommand false the tables are demanded immediately, still inside the flag
                // scope.
                if (useCommand)
                    Session.Current.AppendCommand("@Initialize tables", () => createTables());
                else
                    createTables();
            }
        }

        /// <summary>
        /// Returns true when the caller cannot go on; in every such case rootPart is left null.
        /// With DiscoComponentPerformanceFix the root part comes from the design of the window's
        /// evaluation context, and a missing context or design also gives true. Otherwise it comes
        /// from CurrentPartHelper.GetRootPartMaster.
        /// </summary>
        internal static bool IsNullWindowOrRootPart(out IInteractionWindow window, out IPart rootPart)
        {
            rootPart = null;
            window = InteractionWindow.ActiveWindow;
            if (window == null)
                return true;

            // IF DESIGN IS READY, use rootPart from there. No need to open from hidden master file.
            if(IncubatorOptions.DiscoComponentPerformanceFix)
            {
                var ctx = window. EvalContext;
                if(ctx == null)
                    return true;

                var d = Design.GetDesign(ctx);
                if (d == null)
                    return true;

                rootPart = d.RootPart;
            }
            else
                rootPart = CurrentPartHelper.GetRootPartMaster(window);

            if (rootPart == null)
                return true;

            return false;
        }

        #region IFacetedBody

        /// <summary>
        /// Gives null for a body that is no longer alive, otherwise a new wrapper on every call.
        /// </summary>
        public static IFacetedBody GetFacetedBody(INominalBody nomBody)
        {
            if (!NominalHelper.IsAlive(nomBody))
                return null;

            return new SrFacetedBody(nomBody);
        }

        public static IFacetedBody GetFacetedBody(IMesh mesh)
        {
            if (!NominalHelper.IsAlive(mesh))
                return null;
            return new SrFacetedBody(mesh);
        }

        #endregion

        #region IFacetedFace

        /// <summary>
        /// Finds the face's id in the face table, then enumerates every faceted face of the parent
        /// body and returns the first whose id matches. Returning early ends that enumeration,
        /// which runs its finally block. Gives null when there is no window or root part, no table
        /// id, or no match.
        /// </summary>
        public static IFacetedFace GetFacetedFace(INominalFace nomFace)
        {
            if (nomFace == null)
                return null;

            IInteractionWindow window;
            IPart rootPart;
            if (IsNullWindowOrRootPart(out window, out rootPart))
                return null;

            SrFacetedGeometryHelper.InitializeFaceAndBodyTables(window, rootPart);

            uint faceId;
            if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, nomFace, out faceId))
                return null;

            foreach (IFacetedFace facetedFace in GetFacetedFaces(nomFace.Parent))
            {
                if (facetedFace.Id == faceId)
                    return facetedFace;
            }

            return null;
        }

        /// <summary>
        /// Same search as the face overload, but keyed by a mesh point; the point is cast to
        /// IMeshPoint to reach the body whose faces are scanned.
        /// </summary>
        public static IFacetedFace GetFacetedFace(IPersistentMeshPoint meshPoint)
        {
            if (meshPoint == null)
                return null;

            IInteractionWindow window;
            IPart rootPart;
            if (IsNullWindowOrRootPart(out window, out rootPart))
                return null;

            SrFacetedGeometryHelper.InitializeFaceAndBodyTables(window, rootPart);

            uint faceId;
            if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, meshPoint, out faceId))
                return null;

            foreach (IFacetedFace facetedFace in GetFacetedFaces(((IMeshPoint)meshPoint).Parent))
            {
                if (facetedFace.Id == faceId)
                    return facetedFace;
            }

            return null;
        }

        #endregion

        #region IFacetedFace enumerations

        /// <summary>
        /// Yields one faceted face per entry in the body display's per-face info. Nothing is
        /// yielded for a dead body, a missing window or root part, or a body without an actual
        /// display. A subdivision display that has no surface display is replaced by a temporary
        /// display built from the master body's form, and that display is disposed in the finally
        /// block.
        /// </summary>
        public static IEnumerable<IFacetedFace> GetFacetedFaces(INominalBody nomBody)
        {
            if (!NominalHelper.IsAlive(nomBody))
                yield break;

            IInteractionWindow window;
            IPart rootPart;
            if (IsNullWindowOrRootPart(out window, out rootPart))
                yield break;

            SrFacetedGeometryHelper.InitializeFaceAndBodyTables(window, rootPart);

            Matrix transform = TransformOcc.GetTransformFromMaster(nomBody);

            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(nomBody);
            BodyDisplay actualBodyDisplay = null;
            bodyDisplay?.TryGetActualBodyDisplay(out actualBodyDisplay);
            uint bodyId;
            SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, nomBody, out bodyId);

            if (actualBodyDisplay == null)
                yield break;

            var temporaryMeshFlag = false;
            var actualSubDivbodyDisplay = actualBodyDisplay as SubDivBodyDisplay;
            if (actualSubDivbodyDisplay != null)
            {
                //Per docs, this call will always return true. We have to handle the scenario where the subdiv surface
                //is of high density and does not exist.
                if (!actualSubDivbodyDisplay.TryGetSurfaceDisplay(out actualBodyDisplay))
                {
                    var nominalMaster = Occurrence.GetMaster<INominalBody>(nomBody);

                    var body = ((IBodyForm)nominalMaster.Form).Body;
                    actualBodyDisplay = new BodyDisplayTmp(body);
                    temporaryMeshFlag = true;
                }
            }

            // Faceting must exist before PerFaceInfo is read.
            actualBodyDisplay.EnsureBodyFaceting();
            var faceInfoDictionary = actualBodyDisplay.PerFaceInfo;
            var rootPartDef = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).Definition;
            try
            {
            foreach (KeyValuePair<IFace, IFaceInfo> pair in faceInfoDictionary)
            {
                IFace face = pair.Key;
                var faceInfo = (FaceInfo)pair.Value;
                uint faceId = 0;
                INominalFace nominalFace = NominalHelper.GetNominalFace(nomBody, face);
                SpecialResultsFaceTable.TryGetFaceId(rootPartDef, nominalFace, out faceId);

                // Scaling is added to a per-face copy only when DiscoSmallUnits is on and the
                // document uses small units; the base transform stays unchanged between faces.
                Matrix submitTransform = transform;
                if (IncubatorOptions.DiscoSmallUnits && ApolloUnits.IsSmallUnits(nomBody.Context.Document))
                    submitTransform = transform * Matrix.CreateScale(ApolloUnits.SmallUnitsScale);
                // A temporary display is disposed below, so its facets are read before that.
                yield return temporaryMeshFlag ? new SrFacetedFace(GetFaceFacets(faceInfo, faceId, submitTransform).ToList(), faceId) : GetFacetedFace(faceInfo, faceId, submitTransform);
            }
            }
            finally
            {
                // Disposal happens when enumeration ends, including when a caller stops early, as
                // GetFacetedFace does on its first match.
                if(temporaryMeshFlag)
                    ((Disposable)actualBodyDisplay).Dispose();
            }
        }

        /// <summary>
        /// Yields faces from the connected mesh of the mesh's display, using the mesh's master
        /// transform on top of the transform from the master when it is not identity. Without
        /// persistent mesh points the whole mesh is a single face tagged with the body id. With
        /// mesh points, each face id found for a point becomes one face holding that point's
        /// facets. All unclaimed facets go into one extra face.
        /// </summary>
        public static IEnumerable<IFacetedFace> GetFacetedFaces(IMesh mesh)
        {
            if (!NominalHelper.IsAlive(mesh))
                yield break;

            IInteractionWindow window;
            IPart rootPart;
            if (IsNullWindowOrRootPart(out window, out rootPart))
                yield break;

            SrFacetedGeometryHelper.InitializeFaceAndBodyTables(window, rootPart);

            uint bodyId = 0;

            BodyDisplay bodyDisplay = null;
            Matrix transform = TransformOcc.GetTransformFromMaster(mesh);
            ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(mesh))?.TryGetActualBodyDisplay(out bodyDisplay);


            if (bodyDisplay == null)
                yield break;

            ConnectedMesh connectedMesh = bodyDisplay.ConnectedMesh;
            if (connectedMesh == null)
                yield break;

            SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, mesh, out bodyId);

            var master = Occurrence.GetMaster<IMesh>(mesh);
            if (!master.MasterTransform.IsIdentity)
                transform *= master.MasterTransform;

            // MESH POINTS
            // Mesh Points are the common means of assigning results to a non body object
            // Get the mesh points first, iterate and get unique faces, assigning results to matching facet set
            if (mesh.GetChildren<IPersistentMeshPoint>().Any())
            {
                // Union of every facet index claimed by any mesh point; it is used to find the
                // leftover facets.
                HashSet<int> facedefined = new HashSet<int>();

                Dictionary<uint, HashSet<int>> facetsIndices = new Dictionary<uint, HashSet<int>>();
                // for each mesh point, the store the face id and the facets affected
                IPartDef masterPartDef = rootPart.Definition;
                foreach (var pt in mesh.GetChildren<IPersistentMeshPoint>())
                {
                    uint faceId;
                    // this step requires the Special results to be up to date.
                    if (SpecialResultsFaceTable.TryGetFaceId(masterPartDef, pt, out faceId) && (!facetsIndices.ContainsKey(faceId)) && (((IMeshPoint)pt).Facets != null))
                    {
                        facetsIndices.Add(faceId, new HashSet<int>(((IMeshPoint)pt).Facets));
                        facedefined.AddRange(((IMeshPoint)pt).Facets);
                    }
                }

                // assign a new id from the file to avoid clashes
                uint newFaceId = bodyId;
                // find available id
                while (facetsIndices.ContainsKey(newFaceId)) ++newFaceId;
                List<int> notDefined = new List<int>();
                // Each ConnectedMesh face is one triangle, so these indices are facet indices.
                for (int ii = 0; ii < connectedMesh.Faces.Count; ii++)
                {
                    if (!facedefined.Contains(ii))
                        notDefined.Add(ii);

                }
                // The extra face is added even when every facet is claimed, in which case it has
                // no facets.
                facetsIndices.Add(newFaceId, new HashSet<int>(notDefined.ToArray()));
                foreach (KeyValuePair<uint, HashSet<int>> pair in facetsIndices)
                {
                    uint faceId = pair.Key;
                    int[] facetIndices = pair.Value.ToArray();
                    yield return GetFacetedFace(connectedMesh, facetIndices, faceId, transform);
                }
            }
            // SURFACE
            else
            {
                // Indices 0 to Faces.Count-1, so every triangle is in the single face.
                int[] facetIndices = new int[connectedMesh.Faces.Count];
                for (int i = 0; i < facetIndices.Length; ++i)
                    facetIndices[i] = i;
                yield return GetFacetedFace(connectedMesh, facetIndices, bodyId, transform);
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Wraps the lazy facet sequence, so facets are read from the face info only when iterated.
        /// </summary>
        static IFacetedFace GetFacetedFace(FaceInfo fi, uint faceId, Matrix transform)
        {
            return new SrFacetedFace(GetFaceFacets(fi, faceId, transform), faceId);
        }

        /// <summary>
        /// Same as above for a set of connected-mesh triangles.
        /// </summary>
        static IFacetedFace GetFacetedFace(ConnectedMesh cm, int[] facetIndices, uint faceId, Matrix transform)
        {
            return new SrFacetedFace(GetMeshFacets(cm, facetIndices, faceId, transform), faceId);
        }

        /// <summary>
        /// Takes three consecutive entries of the face's index list per triangle and looks each one
        /// up in the vertex list, keeping that vertex's own normal.
        /// </summary>
        static IEnumerable<IFacet> GetFaceFacets(FaceInfo fi, uint faceId, Matrix transform)
        {
            var f = ((FaceInfoInternal)fi).GetFacetsVertices();
            var indices = ((FaceInfoInternal)fi).GetFacetsIndices();
            for (int i = 0; i < indices.Count; )
            {
                int mv0 = indices[i++];
                int mv1;
                int mv2;
                // A mirroring transform flips orientation, so the second and third vertices are
                // swapped to keep the winding consistent. Example: indices 4, 7, 9 become 4, 9, 7.
                if (transform.IsMirror)
                {
                    mv2 = indices[i++];
                    mv1 = indices[i++];
                }
                else
                {
                    mv1 = indices[i++];
                    mv2 = indices[i++];
                }

                IFacetVertex[] vertices = new IFacetVertex[3];
                vertices[0] = GetFacetVertex(f[mv0].Position, f[mv0].Normal, faceId, transform);
                vertices[1] = GetFacetVertex(f[mv1].Position, f[mv1].Normal, faceId, transform);
                vertices[2] = GetFacetVertex(f[mv2].Position, f[mv2].Normal, faceId, transform);

                // The stored vertex indices follow the possibly swapped order used for the
                // vertices.
                yield return new SrFacet(vertices, new uint[] { (uint)mv0, (uint)mv1, (uint)mv2 });
            }
        }

        /// <summary>
        /// Builds one facet per listed triangle. All three vertices get the triangle's single
        /// normal, unlike the face-info path, which uses per-vertex normals.
        /// </summary>
        static IEnumerable<IFacet> GetMeshFacets(ConnectedMesh cm, int[] facetIndices, uint faceId, Matrix transform)
        {
            for (int i = 0; i < facetIndices.Length; i++)
            {
                int v0index = cm.Faces[facetIndices[i]].V0;
                Point3D v0 = cm.Vertices[v0index].Position;
                ConnectedMeshFace cmf = cm.Faces[facetIndices[i]];
                Direction normal = cmf.Normal;
                int v1index;
                int v2index;
                // The same winding swap as in GetFaceFacets, applied to the triangle's V1 and V2.
                if (transform.IsMirror)
                {
                    v2index = cmf.V1;
                    v1index = cmf.V2;
                }
                else
                {
                    v1index = cmf.V1;
                    v2index = cmf.V2;
                }
                Point3D v1 = cm.Vertices[v1index].Position;
                Point3D v2 = cm.Vertices[v2index].Position;
                IFacetVertex[] vertices = new IFacetVertex[3];
                vertices[0] = GetFacetVertex(v0, normal, faceId, transform);
                vertices[1] = GetFacetVertex(v1, normal, faceId, transform);
                vertices[2] = GetFacetVertex(v2, normal, faceId, transform);

                yield return new SrFacet(vertices, new uint[] { (uint)v0index, (uint)v1index, (uint)v2index });
            }
        }

        /// <summary>
        /// Returns a vertex tagged with the face id. When the transform is identity, position and
        /// normal are used as given.
        /// </summary>
        static IFacetVertex GetFacetVertex(Point3D positiion, Direction normal, uint faceId, Matrix transform)
        {
            var p = positiion;
            var n = normal;
            if (!transform.IsIdentity)
            {
                // The transformed coordinates are cast to float before being stored.
                Point3D p2 = transform * p;
                p.X = (float)(p2.X);
                p.Y = (float)(p2.Y);
                p.Z = (float)(p2.Z);
                // The normal is transformed by the same matrix and rebuilt as a Direction from its
                // components.
                var n2 = transform * n;
                n = new Direction(n2.X, n2.Y, n2.Z);
            }
            return new SrFacetVertex(faceId, p.X, p.Y, p.Z, n.X, n.Y, n.Z);
        }

        #endregion
    }
}
