/*
 * Finds, creates, copies and checks tolerancing features, each built over nominal faces of a part,
 * and evaluates one such feature. The static TryGetFeature overloads search a part's existing
 * features for a given face set, pattern or datum target set. TryCreate picks a specialized
 * feature type from the first face's geometry and the face count, and falls back to a generic
 * FeatureDef. Each instance resolves its faces from its definition monikers on demand and caches
 * faces, geometry, axis, name, control frames and datum reference frames; Update clears those
 * caches. The location and angle getters measure against BestDatumReferenceFrame, and
 * ValidateFeatures compares the values recorded by the locking members with the current state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// An evaluated feature whose definition holds monikers of faces or holes. They are resolved in
    /// Context into nominalFaces, and the other caches below are filled from those faces when first
    /// read. The protected fields let subclasses share the face list and the shape caches.
    /// </summary>
    public class Feature : Evaluation, IFeature, IHasLayer
    {
        #region  cached data
        /// <summary>
        /// Shared update tracker that CheckUpdate hands this feature to; the cached getters below
        /// call CheckUpdate before they read their cache fields.
        /// </summary>
        private CachedDataStateInDefAndEvalAndDocManager cachedDataState;
        /// <summary>
        /// Reentrancy guard for RecordUpdateState: it stays set for the whole call, so a nested
        /// call on the same feature returns at once instead of recursing.
        /// </summary>
        private bool recordUpdateStateInProgress;
        /// <summary>
        /// Display name computed by the Name getter; null means it has not been computed yet.
        /// Update, ClearCachedName and the Name setter clear it.
        /// </summary>
        private string cachedName;
        /// <summary>
        /// Name last seen while the feature was valid. Update does not reset it, so
        /// ValidateFeatures can still name a feature that has lost faces since.
        /// </summary>
        private string lastValidFeatureName;
        /// <summary>
        /// Layer last returned by LayerHelper; it is refreshed on every Layer read rather than
        /// cleared by Update.
        /// </summary>
        private ILayer cachedLayer = null;
        /// <summary>
        /// Resource manager and string cache shared by every feature, filled on first use by
        /// TryGetResourceString.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;
        private static Dictionary<string, string> resourceStrings;
        /// <summary>
        /// Alive faces resolved from the definition monikers; null means not resolved yet.
        /// ResolveNominalFaces replaces it with a new list, which is empty when the feature is
        /// deleted.
        /// </summary>
        protected List<INominalFace> nominalFaces;
        /// <summary>
        /// Cached size of the resolved face list, filled by NominalFacesCount; null means not
        /// counted yet.
        /// </summary>
        private int? nominalFacesCount;
        /// <summary>
        /// Geometry chosen by TryGetGeometry. Only TryGetGeometry sets the plane, sphere, cylinder
        /// and cone fields: to the shape of a single face, or to a median or common plane.
        /// TryGetAxis reads the cylinder and cone fields afterwards.
        /// </summary>
        protected IGeometry cachedGeometry;
        protected IPlane cachedPlane;
        protected ISphere cachedSphere;
        protected ICylinder cachedCylinder;
        protected ICone cachedCone;
        /// <summary>
        /// Axis found by TryGetAxis. A null result is not cached, so the lookup repeats until an
        /// axis is found.
        /// </summary>
        protected ILine cachedAxis;
        protected IEllipse cachedEllipse;
        /// <summary>
        /// Null means not computed; otherwise the result of HasAngularityTolerance. Update and
        /// RecordUpdateState both clear it.
        /// </summary>
        private bool? hasAngularityTolerance;
        private IDimensionRepresentation cachedDimensionRepresentation;
        /// <summary>
        /// Alive faces shown as the feature's visual response; for pattern features these are the
        /// faces of every pattern member.
        /// </summary>
        private List<INominalFace> cachedVisualResponseNominalFaces;
        /// <summary>
        /// Null means TryGetDatumFeature has not searched yet; false together with a null
        /// cachedDatumFeature records that no datum feature refers to this one.
        /// </summary>
        private bool? cachedHasDatumFeature;
        private IDatumFeature cachedDatumFeature;
        /// <summary>
        /// Control frames of the parent part whose Feature is this one, as found when the list was
        /// built.
        /// </summary>
        private List<IFeatureControlFrame> cachedFeatureControlFrames;
        /// <summary>
        /// Frames collected by DatumReferenceFrames; cachedBestDatumReferenceFrame is the one
        /// BestDatumReferenceFrame picks from them.
        /// </summary>
        private List<IDatumReferenceFrame> cachedDatumReferenceFrames;
        private IDatumReferenceFrame cachedBestDatumReferenceFrame;
        #endregion

        #region TryGet Feature from NominalFaces
        /// <summary>
        /// Returns whether a nominal face is contained in an existing feature
        /// </summary>
        /// <param name="nominalFace">Nominal face</param>
        /// <param name="feature">Feature containing the nominal face</param>
        /// <param name="patternMemberOnly">If <c>True</c>, feature must also be member of a pattern. This allows returning an IPatternFeature.</param>
        /// <returns><c>True</c> if a feature was successfully retrieved; <c>False</c> otherwise</returns>
        public static bool TryGetFeature(INominalFace nominalFace, out IFeature feature, bool patternMemberOnly = false)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            // Wraps the face in a one-element array so that the collection overload does the whole
            // search.
            return TryGetFeature(new INominalFace[] { nominalFace }, out feature, patternMemberOnly);
        }

        /// <summary>
        /// Returns whether a nominal faces are contained in an existing feature
        /// </summary>
        /// <param name="nominalFaces">Nominal faces</param>
        /// <param name="feature">Feature containing the nominal faces</param>
        /// <param name="patternMemberOnly">If <c>True</c>, feature must also be member of a pattern. This allows returning an IPatternFeature.</param>
        /// <returns><c>True</c> if a feature was successfully retrieved; <c>False</c> otherwise</returns>
        public static bool TryGetFeature(System.Collections.Generic.ICollection<INominalFace> nominalFaces, out IFeature feature, bool patternMemberOnly = false)
        {
            // The argument checks reject a null or empty collection and a null first face. Only
            // the first face is tested for liveness, and it alone decides where candidate features
            // are looked for.
            Argument.IsNotNull("nominalFaces", nominalFaces);
            Argument.IsGreaterThan("nominalFaces", nominalFaces.Count, 0);
            Argument.IsNotNull("nominalFaces", nominalFaces.First());

            feature = null;

            // The search scope is the children of the first face's Parent.Parent, so features
            // under any other owner are not considered.
            INominalFace nominalFace = nominalFaces.First();
            if (!NominalHelper.IsAlive(nominalFace))
            {
                return false;
            }

            IPattern pattern = null;
            // With patternMemberOnly true this pattern shortcut is skipped, and only the plain
            // face-set comparison below runs.
            if (!patternMemberOnly)
            {
                if (Pattern.TryGetPattern(nominalFace, out pattern))
                {
                    // A patterned spherical or cylindrical face can only match a pattern feature
                    // of that very pattern. When none exists the method returns false and does not
                    // try the face-set comparison.
                    if (nominalFace.GetGeometry<ISphere>() != null || nominalFace.GetGeometry<ICylinder>() != null)
                    {
                        foreach (IPatternFeature patternFeature in nominalFace.Parent.Parent.GetChildren<IPatternFeature>())
                        {
                            IPattern patternFeaturePattern;
                            if (patternFeature.TryGetPattern(out patternFeaturePattern) && pattern == patternFeaturePattern)
                            {
                                feature = patternFeature;
                                return true;
                            }
                        }

                        return false;
                    }
                }
            }

            // A feature matches when its face count equals the input count and each of its faces
            // is in the input. Example: input {A, B} matches a feature with faces {B, A}, but not
            // {A} or {A, B, C}. Because the containment test runs one way only, input {A, B} also
            // matches a feature that lists A twice.
            foreach (IFeature checkFeature in nominalFace.Parent.Parent.GetChildren<IFeature>())
            {
                if (checkFeature.NominalFacesCount == nominalFaces.Count)
                {
                    bool equal = true;
                    foreach (INominalFace checkFace in checkFeature.NominalFaces)
                    {
                        // Contains on an array or list is a linear scan, so each candidate costs
                        // about count squared comparisons.
                        if (!nominalFaces.Contains(checkFace))
                        {
                            equal = false;
                            break;
                        }
                    }

                    if (equal)
                    {
                        feature = checkFeature;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether a pattern is contained in an existing feature
        /// </summary>
        /// <param name="pattern">Pattern</param>
        /// <param name="feature">Feature containing the pattern</param>
        /// <returns><c>True</c> if a feature was successfully retrieved; <c>False</c> otherwise</returns>
        public static bool TryGetFeature(IPattern pattern, out IFeature feature)
        {
            Argument.IsNotNull("pattern", pattern);
            feature = null;

            // Verify that each member face is alive and it is a cylinder or sphere
            foreach (IPatternMember member in pattern.Members)
            {
                // Every face of every member must be alive and spherical or cylindrical; a single
                // other face rejects the whole pattern.
                foreach (INominalFace face in member.Faces)
                {
                    if (!NominalHelper.IsAlive(face) || (face.GetGeometry<ISphere>() == null && face.GetGeometry<ICylinder>() == null))
                    {
                        return false;
                    }
                }
            }

            // Find pattern feature
            foreach (IPatternFeature checkFeature in pattern.Parent.GetChildren<IPatternFeature>())
            {
                IPattern checkFeaturePattern;
                // Candidates are the pattern features among the children of the pattern's parent.
                // A match needs the same pattern instance, and == on these interface types
                // compares references.
                if (checkFeature.TryGetPattern(out checkFeaturePattern) && pattern == checkFeaturePattern)
                {
                    feature = checkFeature;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether a datum target is contained in an existing datum target set feature
        /// </summary>
        /// <param name="datumTargets">Datum targets from datum target set</param>
        /// <param name="feature">Feature containing the datum target</param>
        /// <returns><c>True</c> if a feature was successfully retrieved; <c>False</c> otherwise</returns>
        public static bool TryGetFeature(System.Collections.Generic.ICollection<IDatumTarget> datumTargets, out IFeature feature)
        {
            // The collection must be non-null and non-empty, with a non-null first target.
            Argument.IsNotNull("datumTargets", datumTargets);
            Argument.IsGreaterThan("datumTargets", datumTargets.Count, 0);
            Argument.IsNotNull("datumTargets", datumTargets.First());

            feature = null;

            // Only the first target is tested for liveness, and its Parent.Parent bounds the
            // search for datum target set features.
            IDatumTarget datumTarget = datumTargets.First();
            if (!NominalHelper.IsAlive(datumTarget))
            {
                return false;
            }

            // Find datum target set feature
            foreach (IFeature checkFeature in datumTarget.Parent.Parent.GetChildren<IFeature>())
            {
                IDatumTargetSetFeature checkDatumTargetSetFeature = checkFeature as IDatumTargetSetFeature;
                // Same count-then-containment test as the face overload: the counts must agree and
                // each target of the set must be in the input. DatumTargets is counted with LINQ,
                // which enumerates it on every candidate.
                if (checkDatumTargetSetFeature != null && checkDatumTargetSetFeature.DatumTargets.Count() == datumTargets.Count)
                {
                    bool equal = true;
                    foreach (IDatumTarget checkDatumTarget in checkDatumTargetSetFeature.DatumTargets)
                    {
                        if (!datumTargets.Contains(checkDatumTarget))
                        {
                            equal = false;
                            break;
                        }
                    }

                    if (equal)
                    {
                        feature = checkFeature;
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region TryCreateFeature
        /// <summary>
        /// Returns whether a specialized features can be created based on the passed nominal face
        /// </summary>
        /// <param name="nominalFace">Nominal face</param>
        /// <param name="feature">Created feature information</param>
        /// <param name="patternMemberOnly">If <c>True</c>, feature must also be member of a pattern. This allows returning an IPatternFeature.</param>
        /// <returns><c>True</c> if a feature was successfully retrieved; <c>False</c> otherwise</returns>
        public static bool TryCreate(INominalFace nominalFace, out IFeature feature, bool patternMemberOnly = false)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            // Wraps the face in a one-element array and defers to the collection overload.
            return TryCreate(new INominalFace[] { nominalFace }, out feature, patternMemberOnly);
        }

        /// <summary>
        /// Returns whether a specialized features can be created based on the passed nominal faces
        /// </summary>
        /// <param name="nominalFaces">Collection of nominal faces</param>
        /// <param name="feature">Created feature information</param>
        /// <param name="patternMemberOnly">If <c>True</c>, feature must also be member of a pattern. This allows returning an IPatternFeature.</param>
        /// <returns><c>True</c> if a feature was successfully retrieved; <c>False</c> otherwise</returns>
        public static bool TryCreate(System.Collections.Generic.ICollection<INominalFace> nominalFaces, out IFeature feature, bool patternMemberOnly = false)
        {
            // A null first face makes the method return false with feature set to null.
            Argument.IsNotNull("nominalFaces", nominalFaces);
            Argument.IsGreaterThan("nominalFaces", nominalFaces.Count, 0);

            // Need to explicitly create a feature for the faces
            feature = null;

            if (nominalFaces == null || nominalFaces.Count == 0 || nominalFaces.First() == null)
            {
                return false;
            }

            // Dispatch looks only at the first face: its geometry and the face count choose which
            // factories are tried, in the order below, and the first one that succeeds wins.
            INominalFace firstNominalFace = nominalFaces.First();

            // Check for planar surface
            if (firstNominalFace.GetGeometry<IPlane>() != null)
            {
                // A single plane becomes a planar surface feature or nothing; no generic fallback
                // is tried for one plane.
                if (nominalFaces.Count == 1)
                {
                    // Check for planar surface
                    IPlanarSurfaceFeature planarSurfaceFeature;
                    if (PlanarSurfaceFeature.TryCreate(firstNominalFace, out planarSurfaceFeature))
                    {
                        feature = planarSurfaceFeature;
                        return true;
                    }
                }
                else
                {
                    // Only the first two faces are passed to the width check; any further faces
                    // take no part in it. A failed width check moves on to the composite planar
                    // check and then to a generic feature over all faces.
                    INominalFace secondNominalFace = nominalFaces.ElementAt<INominalFace>(1);

                    // Check for width feature
                    IWidthFeature widthFeature;
                    if (WidthFeature.TryCreate(firstNominalFace, secondNominalFace, out widthFeature))
                    {
                        feature = widthFeature;
                        return true;
                    }

                    // Check for composite planar surface (must happen after checking for width feature)
                    IPlanarSurfaceFeature planarSurfaceFeature;
                    if (PlanarSurfaceFeature.TryCreate(nominalFaces, out planarSurfaceFeature))
                    {
                        feature = planarSurfaceFeature;
                        return true;
                    }

                    // Otherwise it's a custom feature
                    if (TryCreateGeneric(nominalFaces, out feature))
                    {
                        return true;
                    }
                }
            }
            else
            {
                IPattern pattern = null;
                // With patternMemberOnly true this branch is skipped, so a patterned sphere or
                // cylinder is treated as a plain surface below. CopyNominalBodyFeatures passes
                // true for every source feature that is not a pattern feature.
                if (!patternMemberOnly)
                {
                    if (Pattern.TryGetPattern(firstNominalFace, out pattern))
                    {
                        // For a patterned sphere or cylinder the result is either the pattern
                        // feature or failure; a failed PatternFeature.TryCreate does not fall back
                        // to the surface types.
                        if (firstNominalFace.GetGeometry<ISphere>() != null || firstNominalFace.GetGeometry<ICylinder>() != null)
                        {
                            IPatternFeature patternFeature;
                            if (!PatternFeature.TryCreate(pattern, out patternFeature))  
                            {
                                return false;
                            }

                            feature = patternFeature;
                            return true;
                        }
                    }
                }

                // Check for spherical surface
                if (firstNominalFace.GetGeometry<ISphere>() != null && nominalFaces.Count == 1)
                {
                    // A sphere needs exactly one face. Several spherical faces fail this test and
                    // also fail the cylinder and cone tests, so they reach the generic branch at
                    // the end.
                    ISphericalSurfaceFeature sphericalSurfaceFeature;
                    if (SphericalSurfaceFeature.TryCreate(firstNominalFace, out sphericalSurfaceFeature))
                    {
                        feature = sphericalSurfaceFeature;
                        return true;
                    }
                }
                else if (firstNominalFace.GetGeometry<ICylinder>() != null)
                {
                    ICylindricalSurfaceFeature cylindricalSurfaceFeature;
                    // One cylindrical face gives a cylindrical surface or nothing. Several are
                    // tried as a composite cylindrical surface, then as a coaxial feature, then as
                    // a generic feature, in that order.
                    if (nominalFaces.Count == 1)
                    {
                        // Check for cylindrical surface
                        if (CylindricalSurfaceFeature.TryCreate(firstNominalFace, out cylindricalSurfaceFeature))
                        {
                            feature = cylindricalSurfaceFeature;
                            return true;
                        }
                    }
                    else
                    {
                        // Check for composite cylindrical surface
                        if (CylindricalSurfaceFeature.TryCreate(nominalFaces, out cylindricalSurfaceFeature))
                        {
                            feature = cylindricalSurfaceFeature;
                            return true;
                        }

                        // Check for coaxial feature
                        ICoaxialFeature coaxialFeature;
                        if (CoaxialFeature.TryCreate(nominalFaces, out coaxialFeature))
                        {
                            feature = coaxialFeature;
                            return true;
                        }

                        // Otherwise it's a custom feature
                        if (TryCreateGeneric(nominalFaces, out feature))
                        {
                            return true;
                        }
                    }
                }
                else if (firstNominalFace.GetGeometry<ICone>() != null && nominalFaces.Count == 1)
                {
                    // A cone gets a dedicated type only for a single face. Several conical faces,
                    // and first faces of any other geometry, go to the generic feature in the
                    // final else.
                    IConicalSurfaceFeature conicalSurfaceFeature;
                    if (ConicalSurfaceFeature.TryCreate(firstNominalFace, out conicalSurfaceFeature))
                    {
                        feature = conicalSurfaceFeature;
                        return true;
                    }
                }
                else
                {
                    // Otherwise it's a custom feature
                    if (TryCreateGeneric(nominalFaces, out feature))
                    {
                        return true;
                    }
                }
            }

            // Reached when the chosen single-face factory refuses and no generic fallback applies,
            // or when TryCreateGeneric refuses.
            return false;
        }

        /// <summary>
        /// Tries to create a generic feature given a collection of nominal faces.
        /// </summary>
        /// <param name="nominalFacesIn">Collection of nominal faces</param>
        /// <param name="feature">Created feature</param>
        /// <returns><c>True</c> if a feature was successfully created; <c>False</c> otherwise</returns>
        private static bool TryCreateGeneric(System.Collections.Generic.ICollection<INominalFace> nominalFacesIn, out IFeature feature)
        {
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn);
            Argument.IsGreaterThan("nominalFacesIn", nominalFacesIn.Count, 0);
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn.First());

            // Need to explicitly create a feature for the faces
            feature = null;

            if (nominalFacesIn == null || nominalFacesIn.Count == 0 || nominalFacesIn.First() == null)
            {
                return false;
            }

            IPart part = null;
            IOccurrence occ = null;
            List<INominalFace> nominalFacesOut = new List<INominalFace>();

            // Each face is replaced by its master so that the definition refers to master
            // topology. The first face fixes the root master part and, when that face is an
            // occurrence, the occurrence used to map the result back.
            foreach (INominalFace nominalFace_In in nominalFacesIn)
            {
                INominalFace nominalFace_Out = Occurrence.GetMaster<INominalFace>(nominalFace_In);

                if (part == null)
                {
                    part = Part.GetRootPartMaster(nominalFace_Out);
                    occ = nominalFace_In as IOccurrence;
                }
                else if (part != Part.GetRootPartMaster(nominalFace_Out))
                {
                    // All faces must come from the same master part
                    return false;
                }

                nominalFacesOut.Add(nominalFace_Out);

            }

            if (nominalFacesOut.Count < 1)
            {
                return false;
            }

            // The definition is created under the master part's definition and evaluated in the
            // master part's context, which gives a master-level feature.
            FeatureDef def = new FeatureDef(part.Definition, nominalFacesOut.ToArray());
            feature = def.GetEvaluation(part.Context);

            // The faces may have come from an occurrence
            if (occ != null)
            {
                // The master feature is mapped into the same occurrence as the first input face,
                // so the caller gets a feature in the context the faces came from. Only the first
                // face's occurrence is used for this.
                feature = occ.GetEquivalentOccurrence<IFeature>(feature);
            }

            return true;
        }
        #endregion

        #region CopyNominalBody Features
        /// <summary>
        /// Copies the features contained in the passed nominal body in the passed copy body.
        /// This method copies feature elements as well.
        /// </summary>
        /// <param name="nomBody">Source nominal body</param>
        /// <param name="copyBody">Copied nominal body</param>
        /// <param name="copyTracker">Tracker of the copied topology</param>
        /// <param name="featuresMap">Map from source features to copied features</param>
        public static void CopyNominalBodyFeatures(INominalBody nomBody,
                                                   INominalBody copyBody,
                                                   CopyTracker copyTracker,
                                                   out Dictionary<IFeature, IFeature> featuresMap)
        {
            // A new map is returned even when nothing is copied. A feature whose copy fails is
            // skipped with continue and gets no entry.
            featuresMap = new Dictionary<IFeature, IFeature>();
            // Every feature under the source body's parent is visited, not only those built on
            // nomBody; the lookups through copyTracker decide whether each one can be copied.
            foreach (IFeature feature in nomBody.Parent.GetChildren<IFeature>())
            {
                bool success = false;
                IFeature copyFeature = null;
                if (feature is IAllAroundFeature)
                {
                    IAllAroundFeature nomAllAroundFeature = feature as IAllAroundFeature;
                    List<INominalEdge> nomEdges = new List<INominalEdge>();
                    // Edge monikers are resolved in the source body's context, and dead edges are
                    // dropped before they are mapped through copyTracker.
                    foreach (IMoniker<INominalEdge> nomEdgeMoniker in nomAllAroundFeature.Definition.NominalEdgesMonikers)
                    {
                        INominalEdge nomEdge = nomEdgeMoniker.Resolve(nomBody.Context);
                        if (NominalHelper.IsAlive(nomEdge))
                        {
                            nomEdges.Add(nomEdge);
                        }
                    }

                    ICollection<INominalEdge> newEdges = null;
                    success = NominalBody.TryGetNewEdges(nomBody, copyBody, copyTracker, nomEdges, out newEdges);

                    IAllAroundFeature allAround;
                    // The all-around copy is recreated from the first mapped edge only;
                    // AllAroundFeature.TryCreate receives just that edge.
                    if (success && newEdges != null && newEdges.Count > 0 && AllAroundFeature.TryCreate(newEdges.ElementAt(0), out allAround))
                    {
                        copyFeature = allAround;
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (feature is IAllOverFeature)
                {
                    IAllOverFeature allOver;
                    // An all-over feature needs no edge or face mapping; it is created on the copy
                    // body's parent.
                    if (AllOverFeature.TryCreate(copyBody.Parent, out allOver))
                    {
                        copyFeature = allOver;
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (feature is IBetweenFeature)
                {
                    IBetweenFeature nomBetweenFeature = feature as IBetweenFeature;
                    List<INominalEdge> nomEdges = new List<INominalEdge>();
                    
                    INominalEdge fromEdge = nomBetweenFeature.Definition.FromEdgeMoniker.Resolve(nomBody.Context);
                    if (NominalHelper.IsAlive(fromEdge))
                    {
                        nomEdges.Add(fromEdge);
                    }

                    INominalEdge toEdge = nomBetweenFeature.Definition.ToEdgeMoniker.Resolve(nomBody.Context);
                    if (NominalHelper.IsAlive(toEdge))
                    {
                        nomEdges.Add(toEdge);
                    }

                    ICollection<INominalEdge> newEdges = null;
                    success = NominalBody.TryGetNewEdges(nomBody, copyBody, copyTracker, nomEdges, out newEdges);
                    // Both the from edge and the to edge must survive and map, giving exactly two
                    // new edges, which are used as from and to in the order returned.
                    if (success && newEdges != null && newEdges.Count == 2)
                    {
                        IEnumerable<INominalFace> nomNominalFaces = feature.NominalFaces;
                        if (nomNominalFaces.Count() == 0)
                        {
                            continue;
                        }

                        ICollection<INominalFace> newFaces = null;
                        success = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, nomNominalFaces, out newFaces);

                        IBetweenFeature between;
                        // Only the first mapped face is passed to BetweenFeature.TryCreate.
                        if (success && BetweenFeature.TryCreate(newEdges.ElementAt(0), newEdges.ElementAt(1), newFaces.ElementAt(0), out between))
                        {
                            copyFeature = between;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (feature is IDatumTargetSetFeature)
                {
                    IDatumTargetSetFeature datumTargetSet = feature as IDatumTargetSetFeature;
                    List<IDatumTarget> datumTargets = new List<IDatumTarget>();
                    // Each datum target is recreated on the copy of its own face, with the same UV
                    // parameters and shape settings. A target whose face does not map is dropped.
                    foreach (IDatumTarget datumTarget in datumTargetSet.DatumTargets)
                    {
                        ICollection<INominalFace> newFaces = null;
                        List<INominalFace> oldFaces = new List<INominalFace>();
                        oldFaces.Add(datumTarget.Face);
                        success = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, oldFaces, out newFaces);
                        if (success)
                        {
                            // Create the datum target on the copied face
                            IDatumTarget newDatumTarget;
                            // The chained as-casts test point, then line, then circle, so a target
                            // implementing more than one of these is copied as the first one that
                            // matches. Any other kind of target is skipped.
                            IDatumTargetPoint datumTargetPoint = datumTarget as IDatumTargetPoint;
                            IDatumTargetLine datumTargetLine = datumTargetPoint == null ? datumTarget as IDatumTargetLine : null;
                            IDatumTargetCircle datumTargetCircle = datumTargetPoint == null && datumTargetLine == null ? datumTarget as IDatumTargetCircle : null;
                            if (datumTargetPoint != null)
                            {
                                newDatumTarget = DatumTargetPoint.Create(newFaces.FirstOrDefault(), datumTarget.ParamUV, datumTargetPoint.Radius, datumTargetPoint.Width,
                                    datumTargetPoint.Height, datumTargetPoint.DatumTargetPointType, false);
                            }
                            else if (datumTargetLine != null)
                            {
                                newDatumTarget = DatumTargetLine.Create(newFaces.FirstOrDefault(), datumTarget.ParamUV, datumTargetLine.Rotation);
                            }
                            else if (datumTargetCircle != null)
                            {
                                newDatumTarget = DatumTargetCircle.Create(newFaces.FirstOrDefault(), datumTarget.ParamUV, datumTargetCircle.Rotation,
                                    datumTargetCircle.DatumTargetCircleType);
                            }
                            else
                            {
                                continue;
                            }

                            if (newDatumTarget != null)
                            {
                                datumTargets.Add(newDatumTarget);
                            }
                        }
                    }

                    // When no target could be recreated, no set feature is created.
                    if (datumTargets.Count == 0)
                    {
                        continue;
                    }

                    IDatumTargetSetFeature datumTargetSetFeature;
                    success = DatumTargetSetFeature.TryCreate(datumTargets, out datumTargetSetFeature);
                    if (!success)
                    {
                        continue;
                    }

                    // When the set comes back as an occurrence, its master adopts the master
                    // targets, so the targets end up owned at master level.
                    IFeatureOcc datumTargetSetFeatureOcc = datumTargetSetFeature as IFeatureOcc;
                    IEvaluation parent = datumTargetSetFeature as IEvaluation;
                    if (datumTargetSetFeatureOcc != null)
                    {
                        parent = datumTargetSetFeatureOcc.Master as IDatumTargetSetFeature;
                    }

                    parent.AdoptChildren(Occurrence.GetMasters<IDatumTarget>(datumTargets));
                    copyFeature = datumTargetSetFeature;
                }
                else
                {
                    // The remaining feature types are rebuilt from faces through TryCreate. For a
                    // pattern, the faces of the first member that maps to the copy are used, and
                    // TryCreate then runs with patternMemberOnly false so that its pattern branch
                    // can produce the pattern feature.
                    ICollection<INominalFace> newFaces = null;
                    IPattern pattern;
                    if (feature.TryGetPattern(out pattern))
                    {
                        foreach (IPatternMember member in pattern.Members)
                        {
                            success = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, member.Faces, out newFaces);
                            if (success)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        IEnumerable<INominalFace> nomNominalFaces = feature.NominalFaces;
                        if (nomNominalFaces.Count() == 0)
                        {
                            continue;
                        }

                        success = NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, nomNominalFaces, out newFaces);
                    }

                    // patternMemberOnly is true for sources that are not pattern features, so a
                    // copied surface is not turned into a pattern feature. When no pattern member
                    // mapped, success is still false and the feature is skipped.
                    if (!success || !TryCreate(newFaces, out copyFeature, !(feature is IPatternFeature)))
                    {
                        continue;
                    }
                }

                // The assignment expression yields feature.Locked itself, not what the Locked
                // setter ended up storing, so the implicit flags are copied whenever the source is
                // locked. They overwrite the flags the setter has just computed for the copy.
                if ((copyFeature.Locked = feature.Locked) == true)
                {
                    copyFeature.Definition.LockedImplicitX = feature.Definition.LockedImplicitX;
                    copyFeature.Definition.LockedImplicitY = feature.Definition.LockedImplicitY;
                    copyFeature.Definition.LockedImplicitZ = feature.Definition.LockedImplicitZ;
                    copyFeature.Definition.LockedImplicitU = feature.Definition.LockedImplicitU;
                    copyFeature.Definition.LockedImplicitV = feature.Definition.LockedImplicitV;
                    copyFeature.Definition.LockedImplicitW = feature.Definition.LockedImplicitW;
                }

                IDimensionRepresentation dimensionRepresentation;
                IDimensionRepresentation copyDimensionRepresentation;
                // Only the first non-basic dimension representation on each side is copied here;
                // CopyNominalBodyBasicDimensionsRepresentations copies the basic ones.
                if (feature.TryGetDimensionRepresentation(out dimensionRepresentation) && copyFeature.TryGetDimensionRepresentation(out copyDimensionRepresentation))
                {
                    DimensionTolerance tolerance = dimensionRepresentation.Tolerance;
                    // The tolerance is passed through the DimensionTolerance constructor rather
                    // than assigned directly.
                    copyDimensionRepresentation.Tolerance = new DimensionTolerance(tolerance);
                    List<IDerivedGeometry> derivedGeometries = new List<IDerivedGeometry>(dimensionRepresentation.DerivedGeometries);
                    if (derivedGeometries.Count > 0)
                    {
                        List<IDerivedGeometry> copyDerivedGeometries = new List<IDerivedGeometry>();
                       foreach (IDerivedGeometry derivedGeometry in derivedGeometries)
                        {
                            IDerivedGeometry copyDerivedGeometry;
                            // The delegate maps source evaluations to their copies: nominal faces
                            // go through copyTracker, and everything else maps to null.
                            success = derivedGeometry.TryCreateRemappedCopy(dimensionRepresentation.Context,
                                copyDimensionRepresentation.Context,
                                delegate(IEvaluation eval)
                                {
                                    INominalFace nomNominalFace = eval as INominalFace;
                                    if (nomNominalFace != null)
                                    {
                                        ICollection<INominalFace> newFaces = null;
                                        if (NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, new INominalFace[] { nomNominalFace }, out newFaces))
                                        {
                                            return newFaces.First<INominalFace>();
                                        }
                                        else
                                        {
                                            return null;
                                        }
                                    }

                                    return null;
                                },
                                out copyDerivedGeometry);
                            if (success)
                            {
                                copyDerivedGeometries.Add(copyDerivedGeometry);
                            }
                        }

                        // If any derived geometry failed to remap, continue skips the map entry
                        // and the caption for this feature; the copied feature and its tolerance
                        // stay as set above.
                        if (derivedGeometries.Count != copyDerivedGeometries.Count)
                        {
                            continue;
                        }

                        copyDimensionRepresentation.DerivedGeometries = copyDerivedGeometries;
                        // The locked value is copied only together with remapped geometries, so
                        // with no derived geometries it is not copied.
                        copyDimensionRepresentation.LockedValue = dimensionRepresentation.LockedValue;
                    }
                }

                // The map is keyed by the source feature, as its users look entries up.
                featuresMap[feature] = copyFeature;
                // For an occurrence copy, the caption is demanded on its master under the master's
                // parent presentation, using the master's Name.
                IFeature copyOccFeature = copyFeature;
                IFeatureOcc copyFeatureOcc = copyFeature as IFeatureOcc;
                if (copyFeatureOcc != null)
                {
                    copyOccFeature = copyFeatureOcc.Master;
                }
                Caption.Demand(Presentation.GetPresentation(copyOccFeature.Parent), copyOccFeature, copyOccFeature.Name);
            }
        }

        /// <summary>
        /// Copies the basic dimension representations of the features contained in the passed nominal body
        /// to the matching features of the passed copy body.
        /// </summary>
        /// <param name="nomBody">Source nominal body</param>
        /// <param name="copyBody">Copied nominal body</param>
        /// <param name="copyTracker">Tracker of the copied topology</param>
        /// <param name="featuresMap">Map from source features to copied features</param>
        /// <param name="datumTargetsMap">Map from source datum targets to copied datum targets</param>
        /// <param name="datumReferenceFramesMap">Map from source datum reference frames to copied datum reference frames</param>
        public static void CopyNominalBodyBasicDimensionsRepresentations(INominalBody nomBody,
                                                                         INominalBody copyBody,
                                                                         CopyTracker copyTracker,
                                                                         Dictionary<IFeature, IFeature> featuresMap,
                                                                         Dictionary<IDatumTarget, IDatumTarget> datumTargetsMap,
                                                                         Dictionary<IDatumReferenceFrameEval, IDatumReferenceFrameEval> datumReferenceFramesMap)
        {
            // Needs the featuresMap filled by CopyNominalBodyFeatures; when it is null nothing is
            // copied. The datum target and frame maps are optional and used only when present.
            if (featuresMap != null)
            {
                foreach (IFeature feature in nomBody.Parent.GetChildren<IFeature>())
                {
                    IFeature copyFeature = null;
                    // The lookup uses the feature itself, as CopyNominalBodyFeatures keys the
                    // map by the same children of the part.
                    if (featuresMap.TryGetValue(feature, out copyFeature))
                    {
                        foreach (IDimensionRepresentation dimensionRepresentation in feature.DimensionRepresentations)
                        {
                            // Only basic dimension representations are handled here, which
                            // complements the non-basic copy made in CopyNominalBodyFeatures.
                            if (dimensionRepresentation.IsBasic == true)
                            {
                                IDimensionRepresentation copyDimensionRepresentation;
                                DimensionTolerance tolerance = dimensionRepresentation.Tolerance;
                                INominalFace nomNominalFace;
                                INominalFace nomSecondNominalFace;
                                INominalFace newNominalFace = null;
                                INominalFace newSecondNominalFace = null;
                                IDatumTarget datumTarget;
                                IDatumTarget newDatumTarget = null;

                                // Each referenced face is mapped through copyTracker. A face that
                                // does not map is passed on as null to the new representation
                                // rather than stopping its creation.
                                if (dimensionRepresentation.TryGetNominalFace(out nomNominalFace))
                                {
                                    ICollection<INominalFace> newFaces = null;
                                    if (NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, new INominalFace[] { nomNominalFace }, out newFaces))
                                    {
                                        newNominalFace = newFaces.First<INominalFace>();
                                    }
                                }

                                if (dimensionRepresentation.TryGetSecondNominalFace(out nomSecondNominalFace))
                                {
                                    ICollection<INominalFace> newFaces = null;
                                    if (NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, new INominalFace[] { nomSecondNominalFace }, out newFaces))
                                    {
                                        newSecondNominalFace = newFaces.First<INominalFace>();
                                    }
                                }

                                // The datum target is mapped through datumTargetsMap and also
                                // falls back to null when it has no entry.
                                if (datumTargetsMap != null && dimensionRepresentation.TryGetDatumTarget(out datumTarget) && datumTargetsMap.ContainsKey(datumTarget))
                                {
                                    newDatumTarget = datumTargetsMap[datumTarget];
                                }

                                // The axis and every flag are copied as they are; only the face
                                // and target references are remapped.
                                if (DimensionRepresentation.TryCreate(copyFeature, out copyDimensionRepresentation, new DimensionTolerance(tolerance), dimensionRepresentation.IsBasic, dimensionRepresentation.AxisId,
                                    dimensionRepresentation.IsAngular, newNominalFace, newSecondNominalFace, newDatumTarget ,dimensionRepresentation.IsPatternStepX,
                                    dimensionRepresentation.IsPatternStepY, dimensionRepresentation.IsPatternStepAngle, dimensionRepresentation.IsCompositeFeatureRadius,
                                    dimensionRepresentation.IsCompositeFeatureWidth, dimensionRepresentation.IsDistanceToAxis, dimensionRepresentation.IsDatumAxisTargetsSetsStepAngle))
                                {
                                    List<IDerivedGeometry> derivedGeometries = new List<IDerivedGeometry>(dimensionRepresentation.DerivedGeometries);
                                    if (derivedGeometries.Count > 0)
                                    {
                                        List<IDerivedGeometry> newDerivedGeoemtries = new List<IDerivedGeometry>();
                                        foreach (IDerivedGeometry derivedGeometry in derivedGeometries)
                                        {
                                            IDerivedGeometry newDerivedGeometry;
                                            // The remap delegate also resolves datum reference
                                            // frames through datumReferenceFramesMap, so that map
                                            // must already hold the copied frames when this runs.
                                            if (derivedGeometry.TryCreateRemappedCopy(dimensionRepresentation.Context, copyDimensionRepresentation.Context, delegate(IEvaluation eval)
                                            {
                                                INominalFace checkNomNominalFace = eval as INominalFace;
                                                if (checkNomNominalFace != null)
                                                {
                                                    ICollection<INominalFace> newCheckFaces = null;
                                                    if (NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, new INominalFace[] { checkNomNominalFace }, out newCheckFaces))
                                                    {
                                                        return newCheckFaces.First<INominalFace>();
                                                    }
                                                    else
                                                    {
                                                        return null;
                                                    }
                                                }
                                                else if (datumReferenceFramesMap != null)
                                                {
                                                    IDatumReferenceFrameEval datumReferenceFrame = eval as IDatumReferenceFrameEval;
                                                    if (datumReferenceFrame != null && datumReferenceFramesMap.ContainsKey(datumReferenceFrame))
                                                    {
                                                        return datumReferenceFramesMap[datumReferenceFrame];
                                                    }
                                                }

                                                return null;
                                            }, out newDerivedGeometry))
                                            {
                                                newDerivedGeoemtries.Add(newDerivedGeometry);
                                            }
                                        }

                                        // Derived geometries and the locked value are set only
                                        // when every derived geometry remapped; otherwise they
                                        // stay as TryCreate left them.
                                        if (derivedGeometries.Count == newDerivedGeoemtries.Count)
                                        {
                                            copyDimensionRepresentation.DerivedGeometries = newDerivedGeoemtries;
                                            copyDimensionRepresentation.LockedValue = dimensionRepresentation.LockedValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Construction and evaluation
        /// <summary>
        /// Nothing is cached at construction; every derived value is computed on first read.
        /// </summary>
        protected internal Feature(IEvalContext context, IFeatureDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Moniker for this feature as seen from sourceContext, for callers working in another
        /// context.
        /// </summary>
        public IMoniker<IFeature> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFeature>(sourceContext);
        }

        /// <summary>
        /// Moniker for this feature in its own context.
        /// </summary>
        public IMoniker<IFeature> Moniker
        {
            get { return GetMoniker<IFeature>(Context); }
        }

        /// <summary>
        /// Narrows the base Definition; the cast throws if the definition is not an IFeatureDef.
        /// </summary>
        public new IFeatureDef Definition
        {
            get { return (IFeatureDef)base.Definition; }
        }

        /// <summary>
        /// The parent must be a part; the getter's cast throws otherwise.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Hands this feature to cachedDataState; the cached getters call it before they touch
        /// their cache fields.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Adds the states this feature's data depends on to state: the parent part, every body of
        /// the part and each face that is not deleted, on top of what the base class records.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            if (recordUpdateStateInProgress)
            {
                return;
            }

            try
            {
                recordUpdateStateInProgress = true;
                base.RecordUpdateState(state);
                state.AddState(Parent.UpdateState);
                foreach (INominalBody body in Parent.Bodies)
                {
                    state.AddState(body.UpdateState);
                }

                // A deleted face means the resolved face list is out of date, so Update drops
                // every cache and the next read resolves the faces again from the monikers.
                bool hasDeletedFace = false;
                if (nominalFaces != null)
                {
                    foreach (INominalFace face in nominalFaces)
                    {
                        if (face != null)
                        {
                            if (face.IsDeleted)
                            {
                                hasDeletedFace = true;
                            }
                            else
                            {
                                state.AddState(face.UpdateState);
                            }
                        }
                    }
                }

                if (hasDeletedFace)
                {
                    // Called while the guard is still set, so any nested RecordUpdateState on this
                    // feature returns at once.
                    Update();
                }
            }
            finally
            {
                // Runs whenever the try block is left, so the angularity flag is recomputed after
                // recording and the guard is reset even if recording throws.
                hasAngularityTolerance = null;
                recordUpdateStateInProgress = false;
            }
        }

        /// <summary>
        /// Drops every derived cache so that later reads recompute from the definition; the name
        /// cache goes too, but lastValidFeatureName and cachedLayer are kept.
        /// </summary>
        public new virtual void Update()
        {
            base.Update();
            nominalFaces = null;
            nominalFacesCount = null;
            hasAngularityTolerance = null;
            cachedGeometry = null;
            cachedPlane = null;
            cachedSphere = null;
            cachedCylinder = null;
            cachedCone = null;
            cachedAxis = null;
            cachedDimensionRepresentation = null;
            cachedName = null;
            cachedVisualResponseNominalFaces = null;
            cachedHasDatumFeature = null;
            cachedDatumFeature = null;
            cachedFeatureControlFrames = null;
            cachedDatumReferenceFrames = null;
            cachedBestDatumReferenceFrame = null;
        }

        /// <summary>
        /// The instance must be an ITransformInstance; the cast throws otherwise.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new FeatureOcc((ITransformInstance)instance, this);
        }
        #endregion

        #region Name and layer
        public string Name
        {
            get
            {
                // A dead feature reports "?" without touching the caches.
                if (!NominalHelper.IsAlive(this))
                {
                    return "?";
                }

                CheckUpdate();
                if (cachedName == null)
                {
                    string name;
                    // Starts from the generic feature text and then replaces it by type. Each
                    // TryGetResourceString call sets name to null before its lookup, so a missing
                    // resource leaves name null rather than keeping the earlier text.
                    TryGetResourceString("Feature", out name);
                    // The type tests run in this order, so a type implementing several of these
                    // interfaces gets the name of the first match.
                    if (this is IPlanarSurfaceFeature)
                    {
                        TryGetResourceString("PlanarSurface", out name);
                    }
                    else if (this is ISphericalSurfaceFeature)
                    {
                        TryGetResourceString("SphericalSurface", out name);
                    }
                    else if (this is ICylindricalSurfaceFeature)
                    {
                        TryGetResourceString("CylindricalSurface", out name);
                        // A single-face cylinder is named shaft or bore when IsShaft can decide
                        // and otherwise keeps the cylindrical surface name; two or more faces get
                        // the coaxial name, as ICoaxialFeature does below.
                        if (NominalFacesCount < 2)
                        {
                            bool? isShaft = GDTExtensions.IsShaft(this);
                            if (isShaft.HasValue)
                            {
                                if (isShaft.Value)
                                {
                                    TryGetResourceString("Shaft", out name);
                                }
                                else
                                {
                                    TryGetResourceString("Bore", out name);
                                }
                            }
                        }
                        else
                        {
                            TryGetResourceString("CoaxialFeatures", out name);
                        }
                    }
                    else if (this is IWidthFeature)
                    {
                        TryGetResourceString("FeatureOfWidth", out name);
                        // Slab or slot when IsSlab can decide; otherwise the feature-of-width text
                        // stays.
                        bool? isSlab = GDTExtensions.IsSlab(this);
                        if (isSlab.HasValue)
                        {
                            if (isSlab.Value)
                            {
                                TryGetResourceString("Slab", out name);
                            }
                            else
                            {
                                TryGetResourceString("Slot", out name);
                            }
                        }
                    }
                    else if (this is IPatternFeature)
                    {
                        TryGetResourceString("PatternOfFeatures", out name);
                    }
                    else if (this is IConicalSurfaceFeature)
                    {
                        TryGetResourceString("ConicalSurface", out name);
                    }
                    else if (this is IAllOverFeature)
                    {
                        TryGetResourceString("AllOver", out name);
                    }
                    else if (this is IAllAroundFeature)
                    {
                        TryGetResourceString("AllAround", out name);
                    }
                    else if (this is IBetweenFeature)
                    {
                        // Between names carry the edge labels: for labels A and B the result is
                        // the resource text followed by " A-B". If the resource is missing, the
                        // name stays null.
                        if (TryGetResourceString("Between", out name))
                        {
                            IBetweenFeature between = this as IBetweenFeature;
                            name = name + " " + between.FromLabel + "-" + between.ToLabel;
                        }
                    }
                    else if (this is ICoaxialFeature)
                    {
                        TryGetResourceString("CoaxialFeatures", out name);
                    }
                    else if (this is IDatumTargetSetFeature)
                    {
                        TryGetResourceString("DatumTargetSet", out name);
                    }

                    string captionName;
                    string captionText;
                    // A caption name replaces the computed one unless it equals it or is the
                    // single space that the setter stores for a blank name.
                    if (CaptionHelper.TryGetName(this, out captionName, out captionText, false, true) && name != captionName && captionName != " ")
                    {
                        name = captionName;
                    }

                    // Cached until Update, ClearCachedName or the setter clears it.
                    cachedName = name;
                }

                // Only a valid feature updates the last valid name, so that name survives a later
                // loss of faces.
                if (LastValidFeatureName != cachedName && IsValid)
                {
                    LastValidFeatureName = cachedName;
                }

                return cachedName;
            }
            set
            {
                string name;
                string text;
                // Writes only when there is no caption name yet or it differs from value; setting
                // the current name again does nothing.
                if (!CaptionHelper.TryGetName(this, out name, out text, false, true) || value != name)
                {
                    // Null, empty or whitespace names are stored as a single space, which the
                    // getter ignores, so the computed type name shows again.
                    name = !string.IsNullOrWhiteSpace(value) ? value : " ";
                    CaptionHelper.SetNameInLinkedCaption(this, name, CaptionType.Name);
                    // Forces the getter to rebuild the name and pick up the new caption.
                    cachedName = null;
                }
            }
        }

        private string LastValidFeatureName
        {
            get
            {
                // On first use, Name is computed if needed and its result copied, with "?" as the
                // fallback. Name sets cachedName before it reads this property, so the nested read
                // takes the cachedName branch.
                if (lastValidFeatureName == null)
                {
                    if (cachedName == null)
                    {
                        _ = Name;
                    }

                    lastValidFeatureName = cachedName ?? "?";
                }

                return lastValidFeatureName;
            }
            set
            {
                lastValidFeatureName = value;
            }
        }

        /// <summary>
        /// Forces the next Name read to recompute without dropping any other cache.
        /// </summary>
        public void ClearCachedName()
        {
            cachedName = null;
        }

        /// <summary>
        /// Layer assignment is never reported as blocked for features.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        public ILayer Layer
        {
            get
            {
                // Each read passes the previous layer to LayerHelper and keeps whatever it
                // returns.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Reassignment is skipped only when the definition already has a layer id and the
                // current layer is the requested one; with an empty id the layer is assigned even
                // if Layer already returns value.
                if (!((IHasLayerDef)Definition).LayerId.IsEmpty && Layer == value)
                {
                    return;
                }

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Locking, line style and line weight are fixed for features: the getters return constants
        /// and the setters discard their value.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        /// <summary>
        /// Looks up a resource string and keeps hits in a static dictionary shared by all features.
        /// Misses are not kept, so each one goes back to the resource manager, and any exception
        /// yields false with str null.
        /// </summary>
        public static bool TryGetResourceString(string name, out string str)
        {
            str = null;
            try
            {
                if (resourceStrings != null && resourceStrings.TryGetValue(name, out str))
                {
                    return true;
                }

                if (resourceManager == null)
                {
                    resourceManager = Properties.Resources.ResourceManager;
                }

                if (resourceStrings == null)
                {
                    resourceStrings = new Dictionary<string, string>();
                }

                // Only found strings are cached; a null result returns false here and is looked up
                // again next time.
                str = resourceManager.GetString(name);
                if (str != null)
                {
                    resourceStrings[name] = str;
                }
            }
            catch
            {
                return false;
            }

            return str != null;
        }
        #endregion

        #region Faces and geometry
        /// <summary>
        /// This is an iterator: CheckUpdate and face resolution run when enumeration starts, not
        /// when the property is read, and the faces are yielded from the cached list.
        /// </summary>
        public virtual IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                CheckUpdate();
                if (nominalFaces == null)
                {
                    ResolveNominalFaces();
                }

                foreach (INominalFace face in nominalFaces)
                {
                    yield return face;
                }
            }
        }

        /// <summary>
        /// Counted by enumerating NominalFaces once, then cached until Update or
        /// ResolveNominalFaces resets it.
        /// </summary>
        public virtual int NominalFacesCount
        {
            get
            {
                CheckUpdate();
                if (!nominalFacesCount.HasValue)
                {
                    List<INominalFace> faces = new List<INominalFace>(NominalFaces);
                    nominalFacesCount = faces.Count;
                }

                return nominalFacesCount.Value;
            }
        }

        /// <summary>
        /// The base implementation reports no pattern; the method is virtual.
        /// </summary>
        public virtual bool TryGetPattern(out IPattern pattern)
        {
            pattern = null;
            return false;
        }

        /// <summary>
        /// Reuses the cylinder or cone that TryGetGeometry cached when it has run; otherwise a
        /// single face's IHasAxisGeometry supplies the axis. Several faces without a cached
        /// cylinder or cone give no axis.
        /// </summary>
        public virtual bool TryGetAxis(out ILine axis)
        {
            CheckUpdate();
            if (cachedAxis == null)
            {
                if (cachedCylinder != null)
                {
                    cachedAxis = cachedCylinder.Axis;
                }
                else if (cachedCone != null)
                {
                    cachedAxis = cachedCone.Axis;
                }
                else if (NominalFacesCount == 1)
                {
                    IHasAxisGeometry axisGeometry = NominalFaces.First().GetGeometry<IHasAxisGeometry>();
                    if (axisGeometry != null)
                    {
                        cachedAxis = axisGeometry.Axis;
                    }
                }
            }

            axis = cachedAxis;
            return axis != null;
        }

        /// <summary>
        /// Valid means each moniker resolved to one alive face. Example: three monikers with one
        /// face deleted give two faces, so the feature is invalid. A hole moniker counts once,
        /// through its first hole face.
        /// </summary>
        public virtual bool IsValid
        {
            get { return Definition.MonikersCount == NominalFacesCount; }
        }

        /// <summary>
        /// Chooses one geometry for the whole feature: the shape of a single face, the median plane
        /// of two faces, or a plane shared by coplanar faces. A failed lookup is not cached and
        /// runs again on the next call.
        /// </summary>
        public virtual bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;
            CheckUpdate();
            if (cachedGeometry == null)
            {
                // For one face, the first matching shape in the order plane, sphere, cylinder,
                // cone becomes the geometry, and the shape fields of the other kinds stay null.
                if (NominalFacesCount == 1)
                {
                    INominalFace face = NominalFaces.First();
                    cachedPlane = face.GetGeometry<IPlane>();
                    cachedSphere = cachedPlane == null ? face.GetGeometry<ISphere>() : null;
                    cachedCylinder = cachedPlane == null && cachedSphere == null ? face.GetGeometry<ICylinder>() : null;
                    cachedCone = cachedPlane == null && cachedCylinder == null && cachedSphere == null ? face.GetGeometry<ICone>() : null;
                    if (cachedPlane != null)
                    {
                        cachedGeometry = cachedPlane;
                    }
                    else if (cachedSphere != null)
                    {
                        cachedGeometry = cachedSphere;
                    }
                    else if (cachedCylinder != null)
                    {
                        cachedGeometry = cachedCylinder;
                    }
                    else if (cachedCone != null)
                    {
                        cachedGeometry = cachedCone;
                    }
                }
                else if (NominalFacesCount == 2 && GDTExtensions.TryGetMedianPlane(NominalFaces.First(), NominalFaces.Last(), out cachedPlane))
                {
                    // Two faces with a median plane between them use that plane.
                    cachedGeometry = cachedPlane;
                }

                // Check for coplanar faces
                if (cachedGeometry == null)
                {
                    // Reached for any face count without a geometry yet, including two faces that
                    // have no median plane. The reset matters because TryGetMedianPlane assigns
                    // cachedPlane through its out parameter even when it fails.
                    cachedPlane = null;
                    Direction normal = Direction.Zero;
                    foreach (INominalFace face in NominalFaces)
                    {
                        IPlane plane = face.GetGeometry<IPlane>();
                        if (plane == null)
                        {
                            break;
                        }

                        if (cachedPlane == null)
                        {
                            cachedPlane = plane;
                            // Every face must be a plane with the same modeler-face normal as the
                            // first, and its origin must lie on the first plane. Example: two
                            // faces on z = 0 both facing +Z yield the first face's plane; moving
                            // one to z = 0.5 or flipping its normal yields none.
                            normal = FaceGeometry.Normal(((IDesignFace)face).ModelerFace);
                        }
                        else if (FaceGeometry.Normal(((IDesignFace)face).ModelerFace) != normal ||
                                 !Accuracy.EqualDoubles(plane.Origin.GetDistanceToPlane(cachedPlane), 0))
                        {
                            cachedPlane = null;
                            break;
                        }
                    }

                    if (cachedPlane != null)
                    {
                        cachedGeometry = cachedPlane;
                    }
                }

                // Last resort for a single face of some other shape: its general geometry. With no
                // faces at all, no geometry is found.
                if (cachedGeometry == null && NominalFacesCount == 1)
                {
                    cachedGeometry = NominalFaces.First().GetGeometry<IGeometry>();
                }
            }

            geometry = cachedGeometry;
            return geometry != null;
        }

        /// <summary>
        /// Yields zero or one element, depending on TryGetGeometry.
        /// </summary>
        public IEnumerable<IGeometry> Geometries
        {
            get
            {
                IGeometry geometry;
                if (TryGetGeometry(out geometry))
                {
                    yield return geometry;
                }
            }
        }

        /// <summary>
        /// Pattern features show the alive faces of all pattern members; other features show their
        /// alive resolved faces. The list is cached until Update.
        /// </summary>
        public System.Collections.Generic.ICollection<INominalFace> VisualResponse
        {
            get
            {
                CheckUpdate();
                if (cachedVisualResponseNominalFaces == null)
                {
                    cachedVisualResponseNominalFaces = new List<INominalFace>();
                    IPattern pattern;
                    if (TryGetPattern(out pattern))
                    {
                        foreach (IPatternMember member in pattern.Members)
                        {
                            foreach (INominalFace face in NominalHelper.GetAliveNomFaces(member.Faces))
                            {
                                cachedVisualResponseNominalFaces.Add(face);
                            }
                        }
                    }
                    else
                    {
                        foreach (INominalFace face in NominalFaces)
                        {
                            if (NominalHelper.IsAlive(face))
                            {
                                cachedVisualResponseNominalFaces.Add(face);
                            }
                        }
                    }
                }

                return cachedVisualResponseNominalFaces;
            }
        }

        /// <summary>
        /// Rebuilds the face list from the definition monikers in this feature's context. Dead
        /// faces are skipped, so the list can be shorter than the monikers, which IsValid detects.
        /// </summary>
        protected void ResolveNominalFaces()
        {
            nominalFaces = new List<INominalFace>();
            nominalFacesCount = null;
            // A deleted feature keeps an empty list, which makes NominalFacesCount zero.
            if (IsDeleted)
            {
                return;
            }

            foreach (IMoniker<IEvaluation> moniker in Definition.Monikers)
            {
                IEvaluation eval = moniker.Resolve(Context);
                INominalFace face = eval as INominalFace;
                if (face != null)
                {
                    if (NominalHelper.IsAlive(face))
                    {
                        nominalFaces.Add(face);
                    }
                }
                else
                {
                    // A hole moniker contributes one face. The hole faces are identified on the
                    // master hole from its definition, reference face and faces, and only the
                    // first of holeFaces.Holes is added; a hole whose faces cannot be identified
                    // adds nothing.
                    INominalHole hole = eval as INominalHole;
                    if (hole != null && NominalHelper.IsAlive(hole))
                    {
                        // The face is taken from the master hole even when the moniker resolved to
                        // an occurrence.
                        INominalHole masterHole = Occurrence.GetMaster<INominalHole>(hole);
                        INominalHoleDef holeDef = masterHole.Definition;
                        NominalHoleCreationInfo creationInfo = new NominalHoleCreationInfo(holeDef);
                        NominalHoleHelper.HoleFaces holeFaces;
                        if (NominalHoleHelper.TryIdentifyHoleFaces(holeDef.AlternateReferenceFrame, creationInfo, masterHole.ReferenceFace, masterHole.Faces, out holeFaces))
                        {
                            nominalFaces.Add(holeFaces.Holes.First());
                        }
                    }
                }
            }
        }
        #endregion

        #region Tolerancing
        /// <summary>
        /// Scans this feature's control frames for the angularity symbol and caches the answer
        /// until Update or the next RecordUpdateState.
        /// </summary>
        public bool HasAngularityTolerance
        {
            get
            {
                CheckUpdate();
                if (!hasAngularityTolerance.HasValue)
                {
                    hasAngularityTolerance = false;
                    foreach (IFeatureControlFrame featureControlFrame in FeatureControlFrames)
                    {
                        if (featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.ANGULARITY)
                        {
                            hasAngularityTolerance = true;
                            break;
                        }
                    }
                }

                return hasAngularityTolerance.Value;
            }
        }

        /// <summary>
        /// The first non-basic dimension representation child is treated as the feature's own
        /// dimension. When none is found the cache stays null, so the search repeats on the next
        /// call.
        /// </summary>
        public bool TryGetDimensionRepresentation(out IDimensionRepresentation dimensionRepresentation)
        {
            CheckUpdate();
            if (cachedDimensionRepresentation == null)
            {
                foreach (IDimensionRepresentation child in this.GetChildren<IDimensionRepresentation>())
                {
                    if (!child.IsBasic)
                    {
                        cachedDimensionRepresentation = child;
                        break;
                    }
                }
            }

            dimensionRepresentation = cachedDimensionRepresentation;
            return dimensionRepresentation != null;
        }

        /// <summary>
        /// All dimension representations, basic ones included, read fresh each time with no cache.
        /// </summary>
        public IEnumerable<IDimensionRepresentation> DimensionRepresentations
        {
            get
            {
                foreach (IDimensionRepresentation child in this.GetChildren<IDimensionRepresentation>())
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Searches the parent part for an alive datum feature whose Feature is this one, and
        /// caches both a hit and a miss. A cached hit is checked for liveness on each call and
        /// becomes a cached miss once dead, so a datum feature created later is not found until
        /// Update clears the cache.
        /// </summary>
        public bool TryGetDatumFeature(out IDatumFeature datumFeature)
        {
            CheckUpdate();
            if (!cachedHasDatumFeature.HasValue)
            {
                cachedDatumFeature = null;
                cachedHasDatumFeature = false;
                foreach (IDatumFeature checkDatumFeature in Parent.GetChildren<IDatumFeature>())
                {
                    if (NominalHelper.IsAlive(checkDatumFeature) && checkDatumFeature.Feature == this)
                    {
                        cachedDatumFeature = checkDatumFeature;
                        cachedHasDatumFeature = true;
                        break;
                    }
                }
            }

            if (cachedHasDatumFeature.Value && !NominalHelper.IsAlive(cachedDatumFeature))
            {
                cachedDatumFeature = null;
                cachedHasDatumFeature = false;
            }

            datumFeature = cachedDatumFeature;
            return cachedHasDatumFeature.Value;
        }

        /// <summary>
        /// Builds the list of alive control frames in the parent part that refer to this feature;
        /// enumeration yields only the frames that are still alive.
        /// </summary>
        public IEnumerable<IFeatureControlFrame> FeatureControlFrames
        {
            get
            {
                CheckUpdate();
                if (cachedFeatureControlFrames == null)
                {
                    cachedFeatureControlFrames = new List<IFeatureControlFrame>();
                    foreach (IFeatureControlFrame featureControlFrame in Parent.GetChildren<IFeatureControlFrame>())
                    {
                        if (NominalHelper.IsAlive(featureControlFrame) && featureControlFrame.Feature == this)
                        {
                            cachedFeatureControlFrames.Add(featureControlFrame);
                        }
                    }
                }

                bool hasDeleted = false;
                foreach (IFeatureControlFrame featureControlFrame in cachedFeatureControlFrames)
                {
                    if (NominalHelper.IsAlive(featureControlFrame))
                    {
                        yield return featureControlFrame;
                    }
                    else
                    {
                        hasDeleted = true;
                    }
                }

                // A dead frame drops the cache so that the next enumeration rebuilds it. This runs
                // only when the caller enumerates to the end, since code after the loop in an
                // iterator executes only then.
                if (hasDeleted)
                {
                    cachedFeatureControlFrames = null;
                }
            }
        }
        #endregion

        #region Location
        /// <summary>
        /// X location of a planar or cylindrical face, measured in BestDatumReferenceFrame. Returns
        /// false with no face, with no basic X dimension reference, or when the frame neither fixes
        /// its origin fully nor has an X value.
        /// </summary>
        public virtual bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            if (face == null)
            {
                return false;
            }

            if (face.GetGeometry<IPlane>() != null)
            {
                IEvaluation reference;
                if (!GDTExtensions.TryGetLinearBasicDimensionReference(this, AxisId.X, out reference, face))
                {
                    return false;
                }

                IDatumReferenceFrame frame = BestDatumReferenceFrame;
                if (!frame.IsOriginFullyConstrained && !frame.X.HasValue)
                {
                    return false;
                }

                // With a reference face, the value is the distance from the frame origin to the
                // reference face's plane.
                INominalFace referenceFace = reference as INominalFace;
                if (referenceFace != null)
                {
                    IPlane referencePlane = referenceFace.GetGeometry<IPlane>();
                    value = (referencePlane.ProjectPoint(frame.Origin).Point - frame.Origin).Magnitude;
                    return true;
                }

                INominalEdge referenceEdge = reference as INominalEdge;
                if (referenceEdge != null)
                {
                    // With a reference edge, the line origin is projected onto the plane through
                    // the frame origin built from DirX and DirZ and then measured to the frame's Z
                    // line, which leaves the X offset. Example with unit axes: an edge origin at
                    // (3, 4, 5) projects to (3, 0, 5), whose distance to the Z line is 3.
                    ILine referenceLine = referenceEdge.GetGeometry<ILine>();
                    Plane projectionPlane = new Plane(frame.Origin, frame.DirX, frame.DirZ);
                    Line frameLine = new Line(frame.Origin, frame.DirZ);
                    Point3D point = projectionPlane.ProjectPoint(referenceLine.Origin).Point;
                    value = (frameLine.ProjectPoint(point).Point - point).Magnitude;
                    return true;
                }
            }
            else if (face.GetGeometry<ICylinder>() != null)
            {
                IEvaluation reference;
                if (!GDTExtensions.TryGetLinearBasicDimensionReference(this, AxisId.X, out reference, face))
                {
                    return false;
                }

                // For a cylinder, the axis origin is measured to the plane through the frame
                // origin normal to DirX, and only when the axis is perpendicular to DirX. When
                // DirX exists but the axis is not perpendicular to it, the method returns false.
                ILine axis = face.GetGeometry<ICylinder>().Axis;
                IDatumReferenceFrame frame = BestDatumReferenceFrame;
                if (!frame.IsOriginFullyConstrained && !frame.X.HasValue)
                {
                    return false;
                }

                if (!frame.DirX.IsZero)
                {
                    if (axis.Direction.IsPerpendicularTo(frame.DirX))
                    {
                        Plane framePlane = new Plane(frame.Origin, frame.DirX);
                        value = axis.Origin.GetDistanceToPlane(framePlane);
                        return true;
                    }
                }
                else if (!frame.DirZ.IsZero && frame.Primary.First() is ICylindricalSurfaceDatumFeature && GDTExtensions.IsParallelTo(this, frame.DirZ))
                {
                    // With no X direction but a Z direction from a cylindrical primary datum, and
                    // this feature parallel to it, the value is the radial distance from this
                    // feature's axis origin to the datum axis.
                    Line frameLine = new Line(frame.Origin, frame.DirZ);
                    value = axis.Origin.GetDistanceToLine(frameLine);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same scheme as TryGetX along Y. In the reference-edge case the plane is built from DirY
        /// and DirZ, so an edge origin at (3, 4, 5) gives 4.
        /// </summary>
        public virtual bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            if (face == null)
            {
                return false;
            }

            if (face.GetGeometry<IPlane>() != null)
            {
                IEvaluation reference;
                if (!GDTExtensions.TryGetLinearBasicDimensionReference(this, AxisId.Y, out reference, face))
                {
                    return false;
                }

                IDatumReferenceFrame frame = BestDatumReferenceFrame;
                if (!frame.IsOriginFullyConstrained && !frame.Y.HasValue)
                {
                    return false;
                }

                INominalFace referenceFace = reference as INominalFace;
                if (referenceFace != null)
                {
                    IPlane referencePlane = referenceFace.GetGeometry<IPlane>();
                    value = (referencePlane.ProjectPoint(frame.Origin).Point - frame.Origin).Magnitude;
                    return true;
                }

                INominalEdge referenceEdge = reference as INominalEdge;
                if (referenceEdge != null)
                {
                    ILine referenceLine = referenceEdge.GetGeometry<ILine>();
                    Plane projectionPlane = new Plane(frame.Origin, frame.DirY, frame.DirZ);
                    Line frameLine = new Line(frame.Origin, frame.DirZ);
                    Point3D point = projectionPlane.ProjectPoint(referenceLine.Origin).Point;
                    value = (frameLine.ProjectPoint(point).Point - point).Magnitude;
                    return true;
                }
            }
            else if (face.GetGeometry<ICylinder>() != null)
            {
                IEvaluation reference;
                if (!GDTExtensions.TryGetLinearBasicDimensionReference(this, AxisId.Y, out reference, face))
                {
                    return false;
                }

                ILine axis = face.GetGeometry<ICylinder>().Axis;
                IDatumReferenceFrame frame = BestDatumReferenceFrame;
                if (!frame.IsOriginFullyConstrained && !frame.Y.HasValue)
                {
                    return false;
                }

                if (!frame.DirY.IsZero)
                {
                    if (axis.Direction.IsPerpendicularTo(frame.DirY))
                    {
                        Plane framePlane = new Plane(frame.Origin, frame.DirY);
                        value = axis.Origin.GetDistanceToPlane(framePlane);
                        return true;
                    }
                }
                else if (!frame.DirZ.IsZero && frame.Primary.First() is ICylindricalSurfaceDatumFeature && GDTExtensions.IsParallelTo(this, frame.DirZ))
                {
                    Line frameLine = new Line(frame.Origin, frame.DirZ);
                    value = axis.Origin.GetDistanceToLine(frameLine);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same scheme along Z. In the reference-edge case the plane is built from DirZ and DirX
        /// and the distance is taken to the X line, so an edge origin at (3, 4, 5) gives 5.
        /// </summary>
        public virtual bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            if (face == null)
            {
                return false;
            }

            if (face.GetGeometry<IPlane>() != null)
            {
                IEvaluation reference;
                if (!GDTExtensions.TryGetLinearBasicDimensionReference(this, AxisId.Z, out reference, face))
                {
                    return false;
                }

                IDatumReferenceFrame frame = BestDatumReferenceFrame;
                if (!frame.IsOriginFullyConstrained && !frame.Z.HasValue)
                {
                    return false;
                }

                INominalFace referenceFace = reference as INominalFace;
                if (referenceFace != null)
                {
                    IPlane referencePlane = referenceFace.GetGeometry<IPlane>();
                    value = (referencePlane.ProjectPoint(frame.Origin).Point - frame.Origin).Magnitude;
                    return true;
                }

                INominalEdge referenceEdge = reference as INominalEdge;
                if (referenceEdge != null)
                {
                    ILine referenceLine = referenceEdge.GetGeometry<ILine>();
                    Plane projectionPlane = new Plane(frame.Origin, frame.DirZ, frame.DirX);
                    Line frameLine = new Line(frame.Origin, frame.DirX);
                    Point3D point = projectionPlane.ProjectPoint(referenceLine.Origin).Point;
                    value = (frameLine.ProjectPoint(point).Point - point).Magnitude;
                    return true;
                }
            }
            else if (face.GetGeometry<ICylinder>() != null)
            {
                IEvaluation reference;
                if (!GDTExtensions.TryGetLinearBasicDimensionReference(this, AxisId.Z, out reference, face))
                {
                    return false;
                }

                ILine axis = face.GetGeometry<ICylinder>().Axis;
                IDatumReferenceFrame frame = BestDatumReferenceFrame;
                if (!frame.IsOriginFullyConstrained && !frame.Z.HasValue)
                {
                    return false;
                }

                // Unlike X and Y, there is no radial fallback here for a cylindrical primary
                // datum.
                if (!frame.DirZ.IsZero && axis.Direction.IsPerpendicularTo(frame.DirZ))
                {
                    Plane framePlane = new Plane(frame.Origin, frame.DirZ);
                    value = axis.Origin.GetDistanceToPlane(framePlane);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// U, V and W are angles about the frame's X, Y and Z axes, all computed by TryGetAngle;
        /// axisId names the axis the angle was measured from.
        /// </summary>
        public virtual bool TryGetU(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            return TryGetAngle(AxisId.X, out value, out axisId, face, datumTarget);
        }

        public virtual bool TryGetV(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            return TryGetAngle(AxisId.Y, out value, out axisId, face, datumTarget);
        }

        public virtual bool TryGetW(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            return TryGetAngle(AxisId.Z, out value, out axisId, face, datumTarget);
        }

        /// <summary>
        /// Angle between a feature direction and the nearer of the two frame axes that are not the
        /// rotation axis, folded into 0 to π/2. The face's geometry is used first, then the
        /// feature's own geometry, then a line datum target.
        /// </summary>
        protected bool TryGetAngle(AxisId rotationAbout, out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            axisId = AxisId.X;
            Direction rotationDir = Direction.Zero;
            Direction firstDir = Direction.Zero;
            Direction secondDir = Direction.Zero;
            AxisId firstAxis = AxisId.X;
            AxisId secondAxis = AxisId.X;
            IDatumReferenceFrame frame = BestDatumReferenceFrame;
            // About X the angle is measured in the Y-Z plane, about Y in the X-Z plane and about Z
            // in the X-Y plane.
            if (rotationAbout == AxisId.X)
            {
                rotationDir = frame.DirX;
                firstDir = frame.DirY;
                secondDir = frame.DirZ;
                firstAxis = AxisId.Y;
                secondAxis = AxisId.Z;
            }
            else if (rotationAbout == AxisId.Y)
            {
                rotationDir = frame.DirY;
                firstDir = frame.DirX;
                secondDir = frame.DirZ;
                firstAxis = AxisId.X;
                secondAxis = AxisId.Z;
            }
            else if (rotationAbout == AxisId.Z)
            {
                rotationDir = frame.DirZ;
                firstDir = frame.DirX;
                secondDir = frame.DirY;
                firstAxis = AxisId.X;
                secondAxis = AxisId.Y;
            }
            else
            {
                return false;
            }

            // All three frame directions are needed, so a frame missing any of them yields false.
            if (rotationDir.IsZero || firstDir.IsZero || secondDir.IsZero)
            {
                return false;
            }

            Direction direction = Direction.Zero;
            IGeometry geometry;
            // The face's geometry wins, and the feature's own geometry is used only when no datum
            // target was given. Because of the assignment inside the condition, a face with no
            // geometry falls through to the other tests.
            if ((face != null && (geometry = face.GetGeometry<IGeometry>()) != null) || (datumTarget == null && TryGetGeometry(out geometry)))
            {
                ICylinder cylinder = geometry as ICylinder;
                IPlane plane = geometry as IPlane;
                ILine line = geometry as ILine;
                if (cylinder != null)
                {
                    direction = cylinder.Axis.Direction;
                }
                else if (plane != null)
                {
                    // For a plane, the measured direction is the cross product of the rotation
                    // axis and the normal, a line in the plane perpendicular to the axis. When the
                    // normal is parallel to the axis the cross product is zero, and the normal is
                    // used instead.
                    direction = Vector.Cross(rotationDir, plane.Direction).Direction;
                    if (direction.IsZero)
                    {
                        direction = plane.Direction;
                    }
                }
                else if (line != null)
                {
                    direction = line.Direction;
                }
                else
                {
                    return false;
                }
            }
            else if (datumTarget != null)
            {
                // Datum targets count only when they are lines; any other target gives false.
                IDatumTargetLine datumTargetLine = datumTarget as IDatumTargetLine;
                if (datumTargetLine == null)
                {
                    return false;
                }

                LineSegment segment;
                if (!datumTargetLine.TryGetLineSegment(out segment))
                {
                    return false;
                }

                // The direction runs from end point to start point; its sign does not matter,
                // since the angles below are folded into 0 to π/2.
                Vector segmentVector = segment.StartPoint - segment.EndPoint;
                Cylinder segmentCylinder = new Cylinder(segment.StartPoint, segmentVector.Direction, 1);
                direction = segmentCylinder.Axis.Direction;
            }
            else
            {
                return false;
            }

            if (direction.IsZero)
            {
                return false;
            }

            // The direction is projected onto the plane of the two other axes, so only its part
            // around the rotation axis is measured.
            Plane projectionPlane = new Plane(frame.Origin, firstDir, secondDir);
            LineSegment projected = Line.ProjectToPlane(new Line(frame.Origin, direction), new Interval(0, 1), projectionPlane) as LineSegment;
            // When the projection does not come back as a line segment, the result is 0 with
            // success.
            if (projected == null)
            {
                value = 0;
                return true;
            }

            direction = projected.Direction;

            double? firstAngle = null;
            double? secondAngle = null;
            if (!firstDir.IsZero && !direction.IsParallelTo(firstDir))
            {
                // Math.Acos returns 0 to π, and an angle above π/2 is replaced by π minus it, so
                // the result lies in 0 to π/2. Example: a dot product of -0.5 gives 2.094
                // rad (120°), which becomes 1.047 rad (60°).
                firstAngle = Math.Acos(Vector.Dot(firstDir, direction));
                while (firstAngle.Value > Math.PI / 2)
                {
                    firstAngle = Math.PI - firstAngle.Value;
                }
            }

            // The same fold is applied for the second axis. An angle is skipped when the direction
            // is parallel to that axis; for perpendicular axes the other one then gives π/2.
            if (!secondDir.IsZero && !direction.IsParallelTo(secondDir))
            {
                secondAngle = Math.Acos(Vector.Dot(secondDir, direction));
                while (secondAngle.Value > Math.PI / 2)
                {
                    secondAngle = Math.PI - secondAngle.Value;
                }
            }

            // The smaller angle wins and names its axis, and a tie goes to the second axis.
            // Example about Z: 30° from X and 60° from Y returns 0.524 rad with AxisId.X, while
            // 45° to both returns 0.785 rad with AxisId.Y.
            if (firstAngle.HasValue && secondAngle.HasValue)
            {
                if (secondAngle.Value > firstAngle.Value)
                {
                    value = firstAngle.Value;
                    axisId = firstAxis;
                }
                else
                {
                    value = secondAngle.Value;
                    axisId = secondAxis;
                }

                return true;
            }

            if (firstAngle.HasValue)
            {
                value = firstAngle.Value;
                axisId = firstAxis;
                return true;
            }

            if (secondAngle.HasValue)
            {
                value = secondAngle.Value;
                axisId = secondAxis;
                return true;
            }

            // Both comparisons were skipped, so no angle is reported.
            return false;
        }
        #endregion

        #region Datum reference frames
        /// <summary>
        /// For datum target set features, frames in the parent part that use this feature as a
        /// primary, secondary or tertiary datum are collected first; then each frame named by this
        /// feature's control frames is added. Duplicates are skipped by reference, and the list is
        /// cached until Update without further liveness checks.
        /// </summary>
        public IEnumerable<IDatumReferenceFrame> DatumReferenceFrames
        {
            get
            {
                CheckUpdate();
                if (cachedDatumReferenceFrames == null)
                {
                    cachedDatumReferenceFrames = new List<IDatumReferenceFrame>();
                    if (this is IDatumTargetSetFeature)
                    {
                        foreach (IDatumReferenceFrameEval frameEval in Parent.GetChildren<IDatumReferenceFrameEval>())
                        {
                            IDatumReferenceFrame frame = (IDatumReferenceFrame)frameEval;
                            if (NominalHelper.IsAlive(frameEval) && !cachedDatumReferenceFrames.Contains(frame))
                            {
                                foreach (IDatumFeature datumFeature in frame.Primary.Concat(frame.Secondary).Concat(frame.Tertiary))
                                {
                                    if (datumFeature.Feature == this)
                                    {
                                        cachedDatumReferenceFrames.Add(frame);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    foreach (IFeatureControlFrame featureControlFrame in FeatureControlFrames)
                    {
                        IDatumReferenceFrameEval controlFrameEval = featureControlFrame.DatumSystem.DatumReferenceFrame as IDatumReferenceFrameEval;
                        if (NominalHelper.IsAlive(controlFrameEval) && !cachedDatumReferenceFrames.Contains((IDatumReferenceFrame)controlFrameEval))
                        {
                            cachedDatumReferenceFrames.Add((IDatumReferenceFrame)controlFrameEval);
                        }
                    }
                }

                foreach (IDatumReferenceFrame frame in cachedDatumReferenceFrames)
                {
                    yield return frame;
                }
            }
        }

        /// <summary>
        /// Picks the frame the location getters measure against. It starts from the empty frame,
        /// takes the first listed frame, then prefers a fully constrained one, which ends the
        /// search; otherwise one with tertiary datums over a best without any, else one with
        /// secondary datums over a best without. Example: frames A|B, A, A|B|C end with A|B|C.
        /// </summary>
        public IDatumReferenceFrame BestDatumReferenceFrame
        {
            get
            {
                CheckUpdate();
                if (cachedBestDatumReferenceFrame == null)
                {
                    cachedBestDatumReferenceFrame = EmptyDatumReferenceFrame.DatumReferenceFrame;
                    foreach (IDatumReferenceFrame frame in DatumReferenceFrames)
                    {
                        // The first frame is taken even when it is fully constrained, without
                        // breaking, so a later fully constrained frame can still replace it.
                        if (cachedBestDatumReferenceFrame is EmptyDatumReferenceFrame)
                        {
                            cachedBestDatumReferenceFrame = frame;
                        }
                        else if (frame.IsFullyConstrained)
                        {
                            cachedBestDatumReferenceFrame = frame;
                            break;
                        }
                        else if (frame.Tertiary.Count() != 0)
                        {
                            if (cachedBestDatumReferenceFrame.Tertiary.Count() == 0)
                            {
                                cachedBestDatumReferenceFrame = frame;
                            }
                        }
                        else if (frame.Secondary.Count() != 0 && cachedBestDatumReferenceFrame.Secondary.Count() == 0)
                        {
                            cachedBestDatumReferenceFrame = frame;
                        }
                    }
                }

                // Runs on every read, outside the cache fill. A best frame that is not fully
                // constrained is replaced by the single fully constrained sibling frame with the
                // same primary datums and, if the best frame has secondary datums, the same
                // secondary ones. A best frame with tertiary datums is never replaced, and two or
                // more matches leave it unchanged.
                if (!cachedBestDatumReferenceFrame.IsFullyConstrained)
                {
                    IDatumReferenceFrameEval bestFrameEval = cachedBestDatumReferenceFrame as IDatumReferenceFrameEval;
                    if (bestFrameEval != null)
                    {
                        IDatumReferenceFrame bestFrame = (IDatumReferenceFrame)bestFrameEval;
                        List<IDatumFeature> primary = new List<IDatumFeature>(bestFrame.Primary);
                        List<IDatumFeature> secondary = new List<IDatumFeature>(bestFrame.Secondary);
                        List<IDatumFeature> tertiary = new List<IDatumFeature>(bestFrame.Tertiary);
                        List<IDatumReferenceFrame> candidates = new List<IDatumReferenceFrame>();
                        foreach (IDatumReferenceFrameEval candidateEval in bestFrameEval.Parent.GetChildren<IDatumReferenceFrameEval>())
                        {
                            IDatumReferenceFrame candidate = (IDatumReferenceFrame)candidateEval;
                            if (!candidate.IsFullyConstrained)
                            {
                                continue;
                            }

                            List<IDatumFeature> candidateFeatures = new List<IDatumFeature>(candidate.Primary);
                            if (candidateFeatures.Count != primary.Count)
                            {
                                continue;
                            }

                            bool same = true;
                            // Datums are compared position by position and by reference, so order
                            // matters: A, B and B, A differ.
                            for (int i = 0; i < candidateFeatures.Count; i++)
                            {
                                if (candidateFeatures[i] != primary[i])
                                {
                                    same = false;
                                    break;
                                }
                            }

                            if (!same)
                            {
                                continue;
                            }

                            if (secondary.Count > 0)
                            {
                                candidateFeatures = new List<IDatumFeature>(candidate.Secondary);
                                if (candidateFeatures.Count != secondary.Count)
                                {
                                    continue;
                                }

                                for (int i = 0; i < candidateFeatures.Count; i++)
                                {
                                    if (candidateFeatures[i] != secondary[i])
                                    {
                                        same = false;
                                        break;
                                    }
                                }

                                if (!same)
                                {
                                    continue;
                                }
                            }

                            if (tertiary.Count <= 0)
                            {
                                candidates.Add(candidate);
                            }
                        }

                        if (candidates.Count == 1)
                        {
                            cachedBestDatumReferenceFrame = candidates[0];
                        }
                    }
                }

                return cachedBestDatumReferenceFrame;
            }
        }
        #endregion

        #region Locking
        public bool Locked
        {
            get
            {
                return Definition.Locked;
            }
            set
            {
                // Nothing changes when the value is already set, or when locking is requested for
                // a feature that CanBeLocked rejects.
                if (Definition.Locked == value || (value && !CanBeLocked(this)))
                {
                    return;
                }

                Definition.Locked = value;
                // Locking records, for each degree of freedom, whether an implicit basic dimension
                // exists now; ValidateFeatures later compares these flags with the current state.
                // Unlocking clears them all.
                Definition.LockedImplicitX = value && GDTExtensions.HasImplicitBasicDimension(this, DegreeOfFreedom.X);
                Definition.LockedImplicitY = value && GDTExtensions.HasImplicitBasicDimension(this, DegreeOfFreedom.Y);
                Definition.LockedImplicitZ = value && GDTExtensions.HasImplicitBasicDimension(this, DegreeOfFreedom.Z);
                Definition.LockedImplicitU = value && GDTExtensions.HasImplicitBasicDimension(this, DegreeOfFreedom.U);
                Definition.LockedImplicitV = value && GDTExtensions.HasImplicitBasicDimension(this, DegreeOfFreedom.V);
                Definition.LockedImplicitW = value && GDTExtensions.HasImplicitBasicDimension(this, DegreeOfFreedom.W);
                foreach (IDimensionRepresentation dimensionRepresentation in this.GetChildren<IDimensionRepresentation>())
                {
                    if (dimensionRepresentation.IsValid)
                    {
                        // Locking stores each valid dimension's current value as its locked value
                        // and unlocking clears it; invalid dimensions are left as they are.
                        dimensionRepresentation.LockedValue = value ? dimensionRepresentation.Value : null;
                    }
                }
            }
        }

        /// <summary>
        /// Alive features of the part's master, so every occurrence of the same part yields the
        /// same features. A dead part yields nothing.
        /// </summary>
        public static IEnumerable<IFeature> GetAllMasterFeatures(IPart part)
        {
            if (NominalHelper.IsAlive(part))
            {
                IPart masterPart = Occurrence.GetMaster<IPart>(part);
                foreach (IFeature feature in masterPart.GetChildren<IFeature>())
                {
                    if (NominalHelper.IsAlive(feature))
                    {
                        yield return feature;
                    }
                }
            }
        }

        /// <summary>
        /// Faces covered by the master features: every alive member face for pattern features, and
        /// the alive resolved faces otherwise. A face used by several features appears once per
        /// feature.
        /// </summary>
        public static IEnumerable<INominalFace> GetFacesInAllMasterFeatures(IPart part)
        {
            foreach (IFeature feature in GetAllMasterFeatures(part))
            {
                IPattern pattern;
                if (feature.TryGetPattern(out pattern))
                {
                    foreach (IPatternMember member in pattern.Members)
                    {
                        foreach (INominalFace face in member.Faces)
                        {
                            if (NominalHelper.IsAlive(face))
                            {
                                yield return face;
                            }
                        }
                    }

                    continue;
                }

                foreach (INominalFace face in feature.NominalFaces)
                {
                    if (NominalHelper.IsAlive(face))
                    {
                        yield return face;
                    }
                }
            }
        }

        /// <summary>
        /// Alive sibling features in the same part, leaving out this one by reference.
        /// </summary>
        public IEnumerable<IFeature> AllOtherFeatures
        {
            get
            {
                IPart part = Parent;
                if (NominalHelper.IsAlive(part))
                {
                    foreach (IFeature feature in part.GetChildren<IFeature>())
                    {
                        if (feature != this && NominalHelper.IsAlive(feature))
                        {
                            yield return feature;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same face collection as GetFacesInAllMasterFeatures, but over the other features of this
        /// feature's own part instead of the master part.
        /// </summary>
        public IEnumerable<INominalFace> FacesInAllOtherFeatures
        {
            get
            {
                foreach (IFeature feature in AllOtherFeatures)
                {
                    IPattern pattern;
                    if (feature.TryGetPattern(out pattern))
                    {
                        foreach (IPatternMember member in pattern.Members)
                        {
                            foreach (INominalFace face in member.Faces)
                            {
                                if (NominalHelper.IsAlive(face))
                                {
                                    yield return face;
                                }
                            }
                        }

                        continue;
                    }

                    foreach (INominalFace face in feature.NominalFaces)
                    {
                        if (NominalHelper.IsAlive(face))
                        {
                            yield return face;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every evaluation context of the document manager and, for each, the root part and
        /// then every component's source part.
        /// </summary>
        public static IEnumerable<IFeature> AllLockedFeatures
        {
            get
            {
                foreach (IEvalContext context in DocManager.Instance.EvalContexts)
                {
                    foreach (IFeature feature in GetAllLockedFeatures(context))
                    {
                        yield return feature;
                    }
                }
            }
        }

        private static IEnumerable<IFeature> GetAllLockedFeatures(IEvalContext context)
        {
            if (context != null)
            {
                IPart part = Design.GetDesign(context).RootPart;
                foreach (IFeature feature in GetAllLockedFeatures(part))
                {
                    yield return feature;
                }

                foreach (IComponent component in ComponentHelper.WalkComponents(part))
                {
                    // The cast expects each component's SourceOccurrence to be a part.
                    foreach (IFeature feature in GetAllLockedFeatures((IPart)component.SourceOccurrence))
                    {
                        yield return feature;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the master of each alive locked feature of the part once. The set covers this
        /// part only, so the same master can come back from another part or context.
        /// </summary>
        private static IEnumerable<IFeature> GetAllLockedFeatures(IPart part)
        {
            if (part != null)
            {
                if (!NominalHelper.IsAlive(part))
                {
                    yield break;
                }

                Set<IFeature> lockedFeaturesMasters = new Set<IFeature>();
                foreach (IFeature feature in part.GetChildren<IFeature>())
                {
                    if (NominalHelper.IsAlive(feature) && feature.Locked)
                    {
                        IFeature masterFeature = Occurrence.GetMaster<IFeature>(feature);
                        if (!lockedFeaturesMasters.Contains(masterFeature))
                        {
                            lockedFeaturesMasters.Add(masterFeature);
                            yield return masterFeature;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the locked features one by one and stops at the first problem, returning false
        /// with a formatted message. True with an empty message means everything passed, which
        /// includes a null list; dead or unlocked features are skipped.
        /// </summary>
        public static bool ValidateFeatures(IEnumerable<IFeature> lockedFeatures, out string message)
        {
            message = string.Empty;
            if (lockedFeatures == null)
            {
                return true;
            }

            List<IDatumFeature> datumFeatures = null;
            List<IFeatureControlFrame> featureControlFrames = null;
            IPart listsPart = null;
            string format;
            foreach (IFeature feature in lockedFeatures)
            {
                if (!NominalHelper.IsAlive(feature) || !feature.Locked)
                {
                    continue;
                }

                // The last valid name is used so that the message can still name a feature after
                // it has lost faces.
                string featureName = (feature as Feature).LastValidFeatureName;
                if (!feature.IsValid)
                {
                    TryGetResourceString("InvalidFeature", out format);
                    message = string.Format(format, featureName);
                    return false;
                }

                // Each dimension representation must be valid, and a recorded locked value must
                // still equal the current value within length accuracy; a missing current value
                // counts as a change.
                foreach (IDimensionRepresentation dimensionRepresentation in feature.GetChildren<IDimensionRepresentation>())
                {
                    if (!dimensionRepresentation.IsValid)
                    {
                        string dimensionName;
                        TryGetResourceString(dimensionRepresentation.IsBasic ? "BasicDimension" : "SizeDimension", out dimensionName);
                        TryGetResourceString("InvalidDimension", out format);
                        message = string.Format(format, dimensionName, featureName);
                        return false;
                    }

                    double? lockedValue = dimensionRepresentation.LockedValue;
                    double? currentValue = dimensionRepresentation.Value;
                    if (lockedValue.HasValue && (!currentValue.HasValue || !Accuracy.EqualLengths(lockedValue.Value, currentValue.Value)))
                    {
                        string dimensionName;
                        TryGetResourceString(dimensionRepresentation.IsBasic ? "BasicDimension" : "SizeDimension", out dimensionName);
                        TryGetResourceString("LockedDimension", out format);
                        IUnits units = DocumentUnitHelper.GetUnits(feature);
                        // The locked value is shown as an angle or as a length in the feature's
                        // document units.
                        string valueText = dimensionRepresentation.IsAngular
                            ? Numeric.Angle.Format(lockedValue.Value, units)
                            : Numeric.Length.Format(lockedValue.Value, units, true);
                        message = string.Format(format, dimensionName, valueText, featureName);
                        return false;
                    }
                }

                IPart part = feature.Parent;
                // The lists are built from the feature's part, and rebuilt whenever a later
                // feature belongs to a different part.
                if (datumFeatures == null || listsPart != part)
                {
                    // Both lists are kept across iterations and rebuilt together when the part
                    // changes; listsPart is set only after the second rebuild, so the first
                    // rebuild still sees the old part.
                    datumFeatures = new List<IDatumFeature>(part.GetChildren<IDatumFeature>().Where(df => NominalHelper.IsAlive(df)));
                }

                foreach (IDatumFeature datumFeature in datumFeatures)
                {
                    if (datumFeature.Feature == feature && !datumFeature.IsValid)
                    {
                        TryGetResourceString("InvalidDatumFeature", out format);
                        message = string.Format(format, datumFeature.Label, featureName);
                        return false;
                    }
                }

                if (featureControlFrames == null || listsPart != part)
                {
                    featureControlFrames = new List<IFeatureControlFrame>(part.GetChildren<IFeatureControlFrame>().Where(fcf => NominalHelper.IsAlive(fcf)));
                    listsPart = part;
                }

                foreach (IFeatureControlFrame featureControlFrame in featureControlFrames)
                {
                    if (featureControlFrame.Feature == feature && !featureControlFrame.IsValid)
                    {
                        // The message shows the frame as symbol name, tolerance text and datum
                        // text joined by bars, for example ANGULARITY|0.1|A|B| when both lookups
                        // succeed. The datum text gets its leading bar only when its lookup
                        // succeeds, and "| " is always appended.
                        string frameText = Enum.GetName(typeof(GeometricCharacteristicSymbol), featureControlFrame.GeometricCharacteristicSymbol);
                        IUnits units = DocumentUnitHelper.GetUnits(featureControlFrame);
                        string toleranceText;
                        if (!GDTExtensions.TryGetToleranceValueString(featureControlFrame.ToleranceValue, featureControlFrame, units, out toleranceText, true))
                        {
                            toleranceText = "*** NO VALUE ***";
                        }

                        frameText = frameText + "|" + toleranceText;
                        string datumSystemText;
                        if (GDTExtensions.TryGetDatumSystemString(featureControlFrame.DatumSystem, out datumSystemText))
                        {
                            datumSystemText = "|" + datumSystemText;
                        }

                        datumSystemText += "| ";
                        frameText += datumSystemText;
                        TryGetResourceString("InvalidFeatureControlFrame", out format);
                        message = string.Format(format, frameText, featureName);
                        return false;
                    }
                }

                // Implicit linear basic dimensions must be present or absent exactly as recorded
                // at lock time; a mismatch on any of X, Y or Z fails.
                if (feature.Definition.LockedImplicitX != GDTExtensions.HasImplicitBasicDimension(feature, DegreeOfFreedom.X) ||
                    feature.Definition.LockedImplicitY != GDTExtensions.HasImplicitBasicDimension(feature, DegreeOfFreedom.Y) ||
                    feature.Definition.LockedImplicitZ != GDTExtensions.HasImplicitBasicDimension(feature, DegreeOfFreedom.Z))
                {
                    TryGetResourceString("InvalidImplicitBasicDimension", out format);
                    message = string.Format(format, featureName);
                    return false;
                }

                // The same check for the angular degrees of freedom U, V and W, with its own
                // message.
                if (feature.Definition.LockedImplicitU != GDTExtensions.HasImplicitBasicDimension(feature, DegreeOfFreedom.U) ||
                    feature.Definition.LockedImplicitV != GDTExtensions.HasImplicitBasicDimension(feature, DegreeOfFreedom.V) ||
                    feature.Definition.LockedImplicitW != GDTExtensions.HasImplicitBasicDimension(feature, DegreeOfFreedom.W))
                {
                    TryGetResourceString("InvalidImplicitAngularBasicDimension", out format);
                    message = string.Format(format, featureName);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True only for an alive, valid feature that is not yet locked and whose dimension
        /// representations, alive control frames and alive datum features in its part are all
        /// valid. Locked values are not compared here.
        /// </summary>
        public static bool CanBeLocked(IFeature feature)
        {
            if (!NominalHelper.IsAlive(feature) || !feature.IsValid || feature.Locked)
            {
                return false;
            }

            foreach (IDimensionRepresentation dimensionRepresentation in feature.GetChildren<IDimensionRepresentation>())
            {
                if (!dimensionRepresentation.IsValid)
                {
                    return false;
                }
            }

            foreach (IFeatureControlFrame featureControlFrame in feature.Parent.GetChildren<IFeatureControlFrame>().Where(fcf => NominalHelper.IsAlive(fcf)))
            {
                if (featureControlFrame.Feature == feature && !featureControlFrame.IsValid)
                {
                    return false;
                }
            }

            foreach (IDatumFeature datumFeature in feature.Parent.GetChildren<IDatumFeature>().Where(df => NominalHelper.IsAlive(df)))
            {
                if (datumFeature.Feature == feature && !datumFeature.IsValid)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
