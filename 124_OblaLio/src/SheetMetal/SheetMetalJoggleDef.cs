using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Represents definition information for a <see cref="SheetMetalJoggle">sheet metal joggle</see>.
    /// </summary>
    [Serializable]
    public class SheetMetalJoggleDef : SheetMetalObjectDef, ISheetMetalJoggleDef
    {
        /// <summary>
        /// Stored as a set, so a moniker passed twice is kept once; Update walks this set to find
        /// faces that no longer exist.
        /// </summary>
        private Set<IMoniker<INominalFace>> faces;

        /// <summary>
        /// Null means no override, so the joggle keeps its natural bend allowance; the value is not
        /// range-checked here.
        /// </summary>
        private double? overrideBendAllowance;

        /// <summary>
        /// Instatiates a new sheet metal joggle definition instance.
        /// </summary>
        /// <param name="parent">The part that contains this object.</param>
        /// <param name="faceMonikers">The faces that represents the joggle.</param>
        /// <param name="overrideBendAllowance">The override bend allowance.</param>
        /// <remarks>
        /// A null value for <paramref name="overrideBendAllowance"/> 
        /// indicates that the natural bend allowance for the joggle should be used.
        /// If no value if specified, the natural bend allowance is used.
        /// </remarks>
        public SheetMetalJoggleDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faceMonikers,
            double? overrideBendAllowance)
            : base(parent)
        {
            this.overrideBendAllowance = overrideBendAllowance;

            // The faces are copied into a fresh set, so later changes to the caller's collection
            // do not reach this definition. Duplicate monikers collapse into one entry.
            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (var faceMoniker in faceMonikers)
            {
                this.faces.Add(faceMoniker);
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected SheetMetalJoggleDef(SheetMetalJoggleDef other)
            : base(other)
        {
            this.overrideBendAllowance = other.overrideBendAllowance;

            // The copy gets its own set of the same monikers, so ReplaceFaces on the clone does
            // not alter the source's face list.
            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (var faceMoniker in other.Faces)
            {
                this.faces.Add(faceMoniker);
            }
        }

        /// <summary>
        /// Creates a target-dependent evaluation of this object.
        /// </summary>
        /// <param name="context">The context for the target evaluation</param>
        /// <returns>An <see cref="ISheetMetalJoggle">evaluation</see> of this 
        /// <see cref="ISheetMetalJoggleDef">definition</see> on the given target.</returns>
        /// <remarks>
        /// Evaluations are useful when you need calculations that may vary from one target to the next.
        /// This object's evaluation will contain any information from this object, in addition to
        /// the extra information needed for operating on the target.
        /// </remarks>
        public new ISheetMetalJoggle GetEvaluation(IEvalContext context)
        {
            // The cast holds because CreateEvaluation is sealed and always builds a
            // SheetMetalJoggle.
            return (ISheetMetalJoggle)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates an evaluation of this object
        /// on the given target.
        /// </summary>
        /// <param name="context">The context for the target evaluation</param>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetMetalJoggle(context, this);
        }

        /// <summary>
        /// Makes a copy of this IDefinition.
        /// </summary>
        /// <returns>A clone of this IDefinition.</returns>
        /// <remarks>
        /// Clones are new definitions, are not yet assigned
        /// to a parent and, are typically inserted then.
        /// </remarks>
        public sealed override IDefinition Clone()
        {
            return new SheetMetalJoggleDef(this);
        }

        /// <summary>
        /// Gets the new face monikers for the specified face monikers.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="faceMonikers">the original face monikers - the one to get updated</param>
        /// <param name="newFaceMonikers">The updated face monikers.</param>
        /// <returns>A value indicating if one or more faces need updated.</returns>
        public static bool GetUpdatedFaceMonikers(IDocument doc, ICollection<IMoniker<INominalFace>> faceMonikers, out Set<IMoniker<INominalFace>> newFaceMonikers)
        {
            // Stays false when every face is still alive, which lets Update skip revalidation and
            // splitting altogether.
            bool anyModified = false;
            newFaceMonikers = new Set<IMoniker<INominalFace>>();

            foreach (IMoniker<INominalFace> faceMoniker in faceMonikers)
            {
                // Each moniker is expected to be a BasicMoniker; any other kind makes this null,
                // and the Id read on the next line then throws.
                BasicMoniker<INominalFace> basicFaceMon = faceMoniker as BasicMoniker<INominalFace>;

                ObjectId id = doc.GetObjectId(basicFaceMon.Id);
                if (doc.GetDefinition(id) != null)
                {
                    // The source is alive
                    newFaceMonikers.Add(basicFaceMon);
                }
                else
                {
                    // One face that has been replaced is enough to make the whole joggle be
                    // revalidated.
                    anyModified = true;

                    // The source has been changed
                    IList<ObjectId> survivorIds;
                    // Only explicit survivors are followed. A face with no survivors drops out,
                    // which can leave an odd face count that the validator then rejects.
                    survivorIds = doc.GetExplicitSurvivorsOnly(id);

                    foreach (ObjectId survivorId in survivorIds)
                    {
                        IDefinition def = doc.GetDefinition(survivorId);
                        if (def != null)
                        {
                            // Survivors come back as new monikers, and the set absorbs duplicates
                            // when two old faces share one survivor.
                            newFaceMonikers.Add(new BasicMoniker<INominalFace>(def));
                        }
                    }
                }
            }

            // Returns true even when newFaceMonikers ends up empty; the caller has to check for
            // that.
            return anyModified;
        }

        /// <summary>
        /// Verifies that the given updated face monikers are valid.
        /// </summary>
        /// <param name="evalContext">The current evaluation context.</param>
        /// <param name="newFaceMonikers">The monikers to be verified.</param>
        /// <param name="newFaces">The updated faces.</param>
        /// <param name="isFoldedPart"><c>true</c> if from folded part.</param>
        /// <returns><c>true</c> if the given source is valid.</returns>
        private static bool AreNewFaceMonikersValid(IEvalContext evalContext,
            Set<IMoniker<INominalFace>> newFaceMonikers, out Set<INominalFace> newFaces, out bool isFoldedPart)
        {
            // Defaults to true so each failure path reports a folded part; it is only cleared when
            // the parent has no sheet-metal behavior.
            isFoldedPart = true;
            newFaces = new Set<INominalFace>();
            if (CollectionHelper.IsEmpty(newFaceMonikers))
            {
                return false;
            }

            // There must be an even number of faces
            if ((newFaceMonikers.Count % 2) != 0)
            {
                return false;
            }

            // Verify if the new faces are valid
            foreach (IMoniker<INominalFace> newFaceMoniker in newFaceMonikers)
            {
                INominalFace newFace = newFaceMoniker.Resolve(evalContext);
                // Faces that do not resolve or are deleted are skipped without failing, so
                // newFaces may be smaller than the moniker set.
                if (newFace != null && !newFace.IsDeleted)
                {
                    newFaces.Add(newFace);
                }
            }

            IPart parent;
            // Every face has to sit on one part, because thickness and offset search are taken
            // from that part's behavior.
            if (!NominalHelper.TryGetCommonParent(newFaces, out parent))
            {
                return false;
            }

            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(parent);
            if (behavior == null)
            {
                // A part with no sheet-metal behavior passes with isFoldedPart false, and Update
                // then keeps the joggle unchanged instead of splitting it.
                isFoldedPart = false;
                return true;
            }

            // There must be some joggle bend geometries
            ICollection<SheetMetalBendGeometry> bendGeoms = SheetMetalBendGeometry.GetBendGeometries(newFaces, behavior.Thickness);
            if (CollectionHelper.IsEmpty(bendGeoms))
            {
                return false;
            }

            // Validate that each face has an offset face in the icollection
            Set<INominalFace> validatedFaces = new Set<INominalFace>();
            // The loop runs over a copy, and pairing uses validatedFaces, so an offset face
            // already matched is not searched a second time.
            foreach (INominalFace face in CollectionHelper.Copy(newFaces))
            {
                if (!validatedFaces.Contains(face))
                {
                    INominalFace faceOffset = SheetMetalGeometry.SearchOffsetFace(face.Parent,
                        face, behavior.Thickness);

                    if (faceOffset == null)
                    {
                        return false;
                    }

                    // The offset face has to be among the new faces themselves; finding it
                    // somewhere on the part does not count.
                    if (!newFaces.Contains(faceOffset))
                    {
                        return false;
                    }

                    // Both halves of the pair are recorded so the offset face does not try to pair
                    // again.
                    validatedFaces.Add(face);
                    validatedFaces.Add(faceOffset);
                }
            }

            return true;
        }

        /// <summary>
        /// Attempts to separate bend geometries into multiple joggles/junctions 
        /// depending of the original selection.
        /// </summary>
        /// <param name="joggleDef">The joggle definition.</param>
        /// <param name="newFaces">The new faces on silhouette order.</param>
        /// <param name="originalFaceMonikers">The faces that stay with the given joggle.</param>
        /// <returns>Indication if separation of joggles/junctions was successful.</returns>
        private static bool SeparateToJogglesOrJunctions(ISheetMetalJoggleDef joggleDef,
            Set<INominalFace> newFaces, out Set<IMoniker<INominalFace>> originalFaceMonikers)
        {
            originalFaceMonikers = new Set<IMoniker<INominalFace>>();

            IPart parent;
            if (!NominalHelper.TryGetCommonParent(newFaces, out parent))
            {
                return false;
            }

            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(parent);
            if (behavior == null)
            {
                return false;
            }

            ICollection<SheetMetalBendGeometry> bendGeoms = 
                SheetMetalBendGeometry.GetBendGeometries(newFaces, behavior.Thickness);

            // Neutral faces decide the path: with none, bends are grouped bend-to-bend as an S
            // joggle; otherwise they are grouped around each neutral pair.
            ICollection<INominalFace> neutralFaces = SheetMetalJoggle.FindNeutralFaces(newFaces, bendGeoms);
            if (CollectionHelper.IsEmpty(neutralFaces))
            {
                return ProcessSJoggle(joggleDef, bendGeoms, out originalFaceMonikers);
            }

            // if there are neutral faces, then there must be an even number of them
            if ((neutralFaces.Count % 2) != 0)
            {
                return false;
            }

            return ProcessJoggleWithNeutralFaces(behavior, joggleDef, bendGeoms, neutralFaces, out originalFaceMonikers);
        }

        /// <summary>
        /// Groups bends around each neutral face pair. The first group with bends on both the inner
        /// and outer side stays with this joggle, and later two-sided groups become new joggles.
        /// One-sided groups become bend junctions.
        /// </summary>
        private static bool ProcessJoggleWithNeutralFaces(ISheetMetalBehavior behavior, ISheetMetalJoggleDef joggleDef,
            ICollection<SheetMetalBendGeometry> bendGeoms, ICollection<INominalFace> neutralFaces, out Set<IMoniker<INominalFace>> originalFaceMonikers)
        {
            originalFaceMonikers = new Set<IMoniker<INominalFace>>();
            Set<INominalFace> facesSelection = new Set<INominalFace>();
            IDictionary<INominalFace, INominalFace> neutralFacesPairs = new Dictionary<INominalFace, INominalFace>();
            foreach (INominalFace neutral in neutralFaces)
            {
                // Skips a face that was already recorded as the offset of an earlier neutral, so
                // each pair is handled only once.
                if (!neutralFacesPairs.Values.Contains(neutral))
                {
                    INominalFace neutralOffset = SheetMetalGeometry.SearchOffsetFace(neutral.Parent,
                        neutral, behavior.Thickness);

                    if (neutralOffset == null)
                    {
                        return false;
                    }

                    facesSelection.Add(neutral);
                    neutralFacesPairs.Add(neutral, neutralOffset);
                }
            }

            // Shared by every neutral, so each bend goes to the first neutral that it connects to
            // smoothly.
            Set<SheetMetalBendGeometry> bendProcessed = new Set<SheetMetalBendGeometry>();
            foreach (INominalFace selectedNeutral in facesSelection)
            {
                Set<SheetMetalBendGeometry> bendGeomsInner = new Set<SheetMetalBendGeometry>();
                Set<SheetMetalBendGeometry> bendGeomsOuter = new Set<SheetMetalBendGeometry>();

                foreach (SheetMetalBendGeometry bendGeom in bendGeoms)
                {
                    if (!bendProcessed.Contains(bendGeom))
                    {
                        INominalFace innerFace = bendGeom.GetInnerFace();
                        INominalFace outerFace = bendGeom.GetOuterFace();
                        // Returning false here can leave junctions and joggles that were already
                        // created for earlier neutrals.
                        if (innerFace == null || outerFace == null)
                        {
                            return false;
                        }

                        // Only process the bend geometry if the neutral face is smoothly connected
                        ISheetMetalJunction junction;
                        // A bend already joined to a junction is not grouped with this neutral and
                        // remains unprocessed.
                        if (SheetMetalHelper.TryGetBendJunction(innerFace, out junction)
                            || SheetMetalHelper.TryGetBendJunction(outerFace, out junction))
                        {
                            // If the bend is joined to a junction, then there is no smooth connection to check
                        }
                        else if (NominalFaceHelper.IsSmoothConnected(selectedNeutral, innerFace))
                        {
                            bendGeomsInner.Add(bendGeom);
                            bendProcessed.Add(bendGeom);
                        }
                        else if (NominalFaceHelper.IsSmoothConnected(selectedNeutral, outerFace))
                        {
                            bendGeomsOuter.Add(bendGeom);
                            bendProcessed.Add(bendGeom);
                        }
                    }
                }

                // Bends connected on only one side of this neutral do not form a joggle and are
                // each turned into a plain bend junction.
                if (!CollectionHelper.IsEmpty(bendGeomsInner) || !CollectionHelper.IsEmpty(bendGeomsOuter))
                {
                    // no smooth connection detected for inner or outer face
                    // Create new junction with those bends
                    if (CollectionHelper.IsEmpty(bendGeomsInner))
                    {
                        foreach (SheetMetalBendGeometry bendGeom in bendGeomsOuter)
                        {
                            CreateNewJunctionDef(joggleDef.Parent as IPartDef, bendGeom);
                        }

                        continue;
                    }
                    else if (CollectionHelper.IsEmpty(bendGeomsOuter))
                    {
                        foreach (SheetMetalBendGeometry bendGeom in bendGeomsInner)
                        {
                            CreateNewJunctionDef(joggleDef.Parent as IPartDef, bendGeom);
                        }

                        continue;
                    }

                    bendGeomsInner.AddRange(bendGeomsOuter);

                    // The first two-sided group is what this definition keeps; it is returned
                    // through originalFaceMonikers, and Update writes it back into this.faces.
                    if (CollectionHelper.IsEmpty(originalFaceMonikers))
                    {
                        foreach (SheetMetalBendGeometry bendGeom in bendGeomsInner)
                        {
                            foreach (INominalFace face in Walk.Over(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
                            {
                                originalFaceMonikers.Add(face.Moniker);
                            }
                        }

                        foreach (INominalFace face in Walk.Over(selectedNeutral, neutralFacesPairs[selectedNeutral]))
                        {
                            originalFaceMonikers.Add(face.Moniker);
                        }

                        continue;
                    }

                    // Add new joggle def with the given bend geometries and pair of neutral faces
                    INominalFace[] fixForSharePoint = { selectedNeutral, neutralFacesPairs[selectedNeutral] };
                    CreateNewJoggleDef(joggleDef.Parent as IPartDef, bendGeomsInner, CollectionHelper.Create(fixForSharePoint),
                        joggleDef.BendAllowanceOverride);
                }
            }

            // False when no two-sided group was found; in that case this joggle keeps none of the
            // faces.
            return !CollectionHelper.IsEmpty(originalFaceMonikers);
        }

        /// <summary>
        /// Grouping without neutral faces: a bend joins another when its inner face connects
        /// smoothly to the other's outer face.
        /// </summary>
        private static bool ProcessSJoggle(ISheetMetalJoggleDef joggleDef, ICollection<SheetMetalBendGeometry> bendGeoms,
            out Set<IMoniker<INominalFace>> originalFaceMonikers)
        {
            originalFaceMonikers = new Set<IMoniker<INominalFace>>();

            //  take a current bend geometry, search for an bend geometry that is smoothly connected to the inner face!
            //  and put those two bend geometries into a new joggle feature (or more than two, in case of a MultiStepJoggle)
            //  do that until there are no bend geometries left
            ICollection<ICollection<SheetMetalBendGeometry>> newJoggleRequests =
                new List<ICollection<SheetMetalBendGeometry>>();
            SheetMetalBendGeometry[] bends = CollectionHelper.ToArray(bendGeoms);

            // Compare each bend geometry with the next bend geometries in line
            // to verify if there is a smooth connection between them. If so, that 
            // individual bend geometries need to be under a joggle
            Set<SheetMetalBendGeometry> bendProcessed = new Set<SheetMetalBendGeometry>();
            // Stops one short of the end, since the final bend has no later bend to pair with; any
            // unpaired bend is picked up by the junction loop further down.
            for (int bendIndex = 0; bendIndex < bends.Length - 1; bendIndex++)
            {
                if (!bendProcessed.Contains(bends[bendIndex]))
                {
                    Set<SheetMetalBendGeometry> bendGeoms1 = new Set<SheetMetalBendGeometry>();
                    for (int otherIndex = bendIndex + 1; otherIndex < bends.Length; otherIndex++)
                    {
                        if (!bendProcessed.Contains(bends[otherIndex]))
                        {
                            INominalFace face1 = bends[bendIndex].GetInnerFace();
                            INominalFace face2 = bends[otherIndex].GetOuterFace();
                            if (face1 == null || face2 == null)
                            {
                                return false;
                            }

                            // Create new joggle with the selection and store inside the 
                            // collection of new joggle requests. Also mark faces as processed.
                            if (NominalFaceHelper.IsSmoothConnected(face1, face2))
                            {
                                // A bend can take in more than one partner. A group larger than
                                // two is treated as a junction source rather than a joggle.
                                bendGeoms1.Add(bends[otherIndex]);
                                bendProcessed.Add(bends[otherIndex]);
                            }
                        }
                    }

                    if (!CollectionHelper.IsEmpty(bendGeoms1))
                    {
                        bendProcessed.Add(bends[bendIndex]);
                        bendGeoms1.Add(bends[bendIndex]);

                        newJoggleRequests.Add(bendGeoms1);
                    }
                }
            }

            // Separate joggles from junctions
            foreach (ICollection<SheetMetalBendGeometry> bendGeomColl in newJoggleRequests)
            {
                // Only a two-bend group becomes a joggle. The first one stays with this
                // definition, and each later one becomes a new joggle definition with no neutral
                // faces.
                if (bendGeomColl.Count == 2)
                {
                    if (CollectionHelper.IsEmpty(originalFaceMonikers))
                    {
                        foreach (SheetMetalBendGeometry bend in bendGeomColl)
                        {
                            foreach (INominalFace face in Walk.Over(bend.GetInnerFace(), bend.GetOuterFace()))
                            {
                                originalFaceMonikers.Add(face.Moniker);
                            }
                        }

                        continue;
                    }

                    CreateNewJoggleDef(joggleDef.Parent as IPartDef, bendGeomColl, EmptyCollection<INominalFace>.Default,
                        joggleDef.BendAllowanceOverride);
                }
                else
                {
                    // Groups of three or more bends are split into one bend junction per bend.
                    foreach (SheetMetalBendGeometry bendGeom in bendGeomColl)
                    {
                        CreateNewJunctionDef(joggleDef.Parent as IPartDef, bendGeom);
                    }
                }
            }

            // For those bends that were not processed, create them as junction individually
            foreach (SheetMetalBendGeometry bendGeom in bendGeoms)
            {
                if (!bendProcessed.Contains(bendGeom))
                {
                    CreateNewJunctionDef(joggleDef.Parent as IPartDef, bendGeom);
                }
            }

            return !CollectionHelper.IsEmpty(originalFaceMonikers);
        }

        /// <summary>
        /// Builds a joggle from the inner and outer faces of each bend plus the optional neutral
        /// faces. It carries over the override of the joggle it came from.
        /// </summary>
        private static void CreateNewJoggleDef(IPartDef partDef, ICollection<SheetMetalBendGeometry> bendGeoms, 
            ICollection<INominalFace> neutralFaces, double? bendAllowanceOverride)
        {
            Set<IMoniker<INominalFace>> faces = new Set<IMoniker<INominalFace>>();
            foreach (SheetMetalBendGeometry bend in bendGeoms)
            {
                foreach (INominalFace face in Walk.Over(bend.GetInnerFace(), bend.GetOuterFace()))
                {
                    faces.Add(face.Moniker);
                }
            }

            if (!CollectionHelper.IsEmpty(neutralFaces))
            {
                foreach (INominalFace neutralFace in neutralFaces)
                {
                    faces.Add(neutralFace.Moniker);
                }
            }

            // The result is not kept here; the constructor, through its parent, is relied on to
            // attach the new definition to the part.
            new SheetMetalJoggleDef(partDef, faces, bendAllowanceOverride);
        }

        /// <summary>
        /// Creates a new sheet metal junction for the given bend geometry.
        /// </summary>
        /// <param name="partDef">The part definition.</param>
        /// <param name="bendGeom">The bend geometry.</param>
        public static void CreateNewJunctionDef(IPartDef partDef, SheetMetalBendGeometry bendGeom)
        {
            Set<IMoniker<INominalFace>> faces = new Set<IMoniker<INominalFace>>();
            Set<IMoniker<INominalEdge>> innerEdgeSupports = new Set<IMoniker<INominalEdge>>();
            Set<IMoniker<INominalEdge>> outerEdgeSupports = new Set<IMoniker<INominalEdge>>();

            foreach (INominalFace face in Walk.Over(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
            {
                faces.Add(face.Moniker);
            }

            foreach (INominalEdge edge in bendGeom.Support1.NominalEdges)
            {
                innerEdgeSupports.Add(edge.Moniker);
            }

            foreach (INominalEdge edge in bendGeom.Support2.NominalEdges)
            {
                outerEdgeSupports.Add(edge.Moniker);
            }

            new SheetMetalJunctionDef(partDef, innerEdgeSupports, outerEdgeSupports, faces, 
                SheetMetalJunctionType.Bend, null, null, SheetMetalScalingOptions.None);
        }

        /// <summary>
        /// Updates this sheet metal definition. This function should be used
        /// in a post-processing operation.
        /// </summary>
        public override bool Update()
        {
            // When the base update fails, faces are neither revalidated nor split.
            if (!base.Update())
            {
                return false;
            }

            IDocument doc = this.Document;
            Set<IMoniker<INominalFace>> newFaceMonikers;
            IEvalContext evalContext = DocManager.Instance.GetContext(doc);
            // Only runs when a face was replaced. If every original face is still alive, the
            // joggle is kept unchanged.
            if (GetUpdatedFaceMonikers(doc, this.faces, out newFaceMonikers))
            {
                Set<INominalFace> newFaces;
                bool isFoldedPart;
                if (!AreNewFaceMonikersValid(evalContext, newFaceMonikers, out newFaces, out isFoldedPart))
                {
                    return false;
                }

                if (!isFoldedPart)
                {
                    return true;
                }

                // State is backed up before the out argument overwrites this.faces, so the old
                // face list can be restored.
                this.Backup();
                
                // Passing faces as the out argument replaces them with the faces this joggle
                // keeps. On failure that can be an empty set, while new joggles and junctions may
                // already exist.
                return SeparateToJogglesOrJunctions(this, newFaces, out faces);
            }

            return true;
        }

        /// <summary>
        /// Not intended to be used directly from your code.
        /// </summary>
        /// <param name="proxy"></param>
        protected internal SheetMetalJoggleDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Not intended to be used directly from your code.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Faces are written as an array, and the v1 proxy type reads them back through
            // SetObjectData.
            info.AddValue("faces", this.faces.ToArray());
            info.AddValue("overrideBendAllowance", this.overrideBendAllowance);
            DeserializationProxy.SetType(info, typeof(SheetMetalJoggleDef_v1));
        }

        internal void SetObjectData(SheetMetalJoggleDef_v1 data)
        {
            this.overrideBendAllowance = data.overrideBendAllowance;
            this.faces = new Set<IMoniker<INominalFace>>();
            // SetObjectData rebuilds the set from the array, so duplicate entries in stored data
            // collapse into one.
            for (int i = 0; i < data.faces.Length; i++)
            {
                this.faces.Add(data.faces[i]);
            }
        }

        /// <summary>
        /// Gets the collection of faces that determines the bend geometries of the joggle.
        /// The geometries related to the given faces are re-evaluated at the re-evaluation
        /// of this joggle.
        /// </summary>
        public override ICollection<IMoniker<INominalFace>> Faces
        {
            // Returns the internal set directly, so a caller that changes it skips Backup.
            get { return this.faces; }
        }

        /// <summary>
        /// Replaces the selection with the given set of faces.
        /// </summary>
        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            this.Backup();
            // Backup comes before the assignment so the old face set can be restored; the new set
            // is a copy of the argument.
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }

        /// <summary>
        /// Gets or sets the bend allowance override.
        /// </summary>
        /// <value>Value that represents the bend allowance override.</value>
        /// <remarks>
        /// <para>If <c>null</c> the natural bend geometries shall be used. Otherwise, 
        /// the bend allowance of each geometry of the joggle 
        /// shall be set to the associated override value.</para>
        /// </remarks>
        public double? BendAllowanceOverride
        {
            get { return this.overrideBendAllowance; }
            set 
            {
                // Backup comes before the value changes so the earlier override can be restored.
                this.Backup();
                this.overrideBendAllowance = value; 
            }
        }
    }
}
