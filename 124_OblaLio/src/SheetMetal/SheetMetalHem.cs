/*
 * Models a sheet metal hem in three layers: a serializable definition, an evaluation and an
 * occurrence. The definition stores the hem type, a set of face monikers, a parameter map and an
 * optional bend allowance override. The evaluation reads its type and override through that
 * definition and derives bend values from it, and the occurrence forwards its type and bend values
 * to its master evaluation. Static factory methods map a part and its faces to their masters,
 * build a definition there, evaluate it in the master context and hand back the matching
 * occurrence in the caller's part. When the definition updates and its faces have been remapped,
 * it checks the new faces against the part's sheet thickness. It then either splits them into one
 * hem per bend or, when bends and faces cannot be matched one to one, creates junction definitions
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// A Hem as seen in real world SheetMetal (Specifically the instance of one).
    /// A Hem is a 0 radius, 180 degree bend.
    /// This type defines the implementation of a sheet metal hem.
    /// </summary>
    public class SheetMetalHem : SheetMetalObjectWithParameters<SheetMetalHemParameterType>, ISheetMetalHem
    {
        /// <summary>
        /// Hands the evaluation context and this hem's definition to the base; the definition's
        /// CreateEvaluation builds instances through this constructor.
        /// </summary>
        protected internal SheetMetalHem(IEvalContext context, ISheetMetalHemDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Wraps this evaluation in an occurrence for the given instance; the cast means any
        /// instance that is not an ITransformInstance fails with an InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalHemOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Gets a moniker to this object that is valid in the specified target context.
        /// </summary>
        public IMoniker<ISheetMetalHem> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Resolves the moniker against the caller's source context, whereas the Moniker
            // property below uses this object's own Context.
            return GetMoniker<ISheetMetalHem>(sourceContext);
        }

        /// <summary>
        /// Gets a moniker to this object, which can be used to refer to it later.
        /// </summary>
        public IMoniker<ISheetMetalHem> Moniker { get { return GetMoniker<ISheetMetalHem>(Context); } }

        /// <summary>
        /// The definition of this object.
        /// </summary>
        public ISheetMetalHemDef Definition { get { return (ISheetMetalHemDef)base.Definition; } }

        /// <summary>
        /// The part to which this hem belongs to.
        /// Setting Parent to null will remove this hem from the parent.
        /// </summary>
        public IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Returns the bend allowance for this Hem.
        /// </summary>
        /// <returns>The default bend allowance factor for this hem.</returns>
        public double BendAllowance
        {
            get
            {
                double theBendAllowance, theBendDeduction;
                // Allowance and deduction are computed in one call; this getter keeps the
                // allowance output and discards the deduction.
                if (SheetMetalBendGeometry.TryComputeBendAllowance(this, out theBendAllowance, out theBendDeduction))
                {
                    return theBendAllowance;
                }
                // -1 signals that the bend geometry could not be computed, so callers must check
                // for a negative result rather than treat it as a real allowance.
                return -1;
            }
        }

        /// <summary>
        /// Gets or sets an override value to be used in computing this Hem's bend allowance.
        /// </summary>
        /// <returns>This Hem's BendAllowanceOverride value.</returns>
        public double? BendAllowanceOverride
        {
            // The override is stored on the definition rather than on this evaluation, so it
            // persists when the hem is evaluated again.
            get { return Definition.BendAllowanceOverride; }
            set { Definition.BendAllowanceOverride = value; }
        }

        /// <summary>
        /// Returns the bend deduction for this Hem.
        /// </summary>
        /// <returns>The default bend deduction factor for this hem.</returns>
        public double BendDeduction
        {
            get
            {
                double theBendAllowance, theBendDeduction;
                // Same computation as BendAllowance, keeping the deduction output instead; -1
                // again signals failure.
                if (SheetMetalBendGeometry.TryComputeBendAllowance(this, out theBendAllowance, out theBendDeduction))
                {
                    return theBendDeduction;
                }
                return -1;
            }
        }

        /// <summary>
        /// Gets or sets an override bend deduction to be used in computing this Hem's setback.
        /// This value is currently only allowed to be set so that the overall sheet metal geometry
        /// does not change. That means this value will set the BendAllowanceOverride accordingly
        /// and the read back may differ from the set value. Time will tell if this is too restrictive.
        /// </summary>
        /// <returns>This Hem's BendDeductionOverride value.</returns>
        public double? BendDeductionOverride
        {
            get
            {
                // Only the allowance override is ever stored, so without it there is no deduction
                // override to derive.
                if (Definition.BendAllowanceOverride == null)
                {
                    return null;
                }

                double setback;
                // A setback failure yields -1 rather than null, which lets a caller tell "no
                // override" (null) apart from "override present but geometry unavailable" (-1).
                if (!SheetMetalBendGeometry.TryComputeSetback(this, out setback))
                {
                    return -1;
                }

                // Converts the stored allowance override back into a deduction using the current
                // setback, so the value read back can differ from what was set once the setback
                // changes.
                return SheetMetalGeometry.GetBendDeduction(setback, Definition.BendAllowanceOverride.Value);
            }
            set
            {
                if (value == null)
                {
                    // Clearing the deduction override clears the allowance override, since that is
                    // the single stored value behind both properties.
                    Definition.BendAllowanceOverride = null;
                }
                else
                {
                    double setback;
                    // When the setback cannot be computed, the assignment is dropped and any
                    // existing allowance override is left as it was.
                    if (SheetMetalBendGeometry.TryComputeSetback(this, out setback))
                    {
                        // Translates the requested deduction into the allowance override that
                        // gives the same result for the current setback.
                        Definition.BendAllowanceOverride = SheetMetalGeometry.GetBendAllowanceOverride(setback, value.Value);
                    }
                }
            }
        }

        public static ISheetMetalHem CreateSimple(IPart parent, ICollection<INominalFace> faces, double length)
        {
            // Simple hems carry only a Length parameter and no bend allowance override;
            // CreateSimple(part, faces, 5.0) builds the map {Length: 5.0}.
            Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            parameters.Add(SheetMetalHemParameterType.Length, new SheetMetalObjectLengthParameterValue(length));

            return Create(parent,
                          SheetMetalHemType.Simple,
                          faces,
                          parameters,
                          null);
        }

        public static ISheetMetalHem CreateUBend(IPart parent, ICollection<INominalFace> faces, double length, double gap)
        {
            // A U-bend adds Gap beside Length; CreateUBend(part, faces, 10.0, 0.5) builds {Length:
            // 10.0, Gap: 0.5}.
            Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            parameters.Add(SheetMetalHemParameterType.Length, new SheetMetalObjectLengthParameterValue(length));
            parameters.Add(SheetMetalHemParameterType.Gap, new SheetMetalObjectLengthParameterValue(gap));

            return Create(parent,
                          SheetMetalHemType.UBend,
                          faces,
                          parameters,
                          null);
        }

        public static ISheetMetalHem CreateTeardrop(IPart parent, ICollection<INominalFace> faces, double length, double height)
        {
            // A teardrop hem pairs Length with Height.
            Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            parameters.Add(SheetMetalHemParameterType.Length, new SheetMetalObjectLengthParameterValue(length));
            parameters.Add(SheetMetalHemParameterType.Height, new SheetMetalObjectLengthParameterValue(height));

            return Create(parent,
                          SheetMetalHemType.Teardrop,
                          faces,
                          parameters,
                          null);
        }

        public static ISheetMetalHem CreateRolled(IPart parent, ICollection<INominalFace> faces, double diameter)
        {
            // A rolled hem is described by Diameter alone and has no Length entry.
            Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            parameters.Add(SheetMetalHemParameterType.Diameter, new SheetMetalObjectLengthParameterValue(diameter));

            return Create(parent,
                          SheetMetalHemType.Rolled,
                          faces,
                          parameters,
                          null);
        }

        public static ISheetMetalHem Create(
            IPart parent,
            SheetMetalHemType type,
            ICollection<INominalFace> faces,
            IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameters,
            double? overrideBendAllowance)
        {
            // The definition must live in the master part, so an occurrence passed as the parent
            // is first mapped to its master.
            IPart theDefParent = Occurrence.GetMaster(parent);
            // Faces are mapped to their masters as well, so the stored monikers refer to master
            // geometry.
            ICollection<INominalFace> theDefFaces = Occurrence.GetMasters(faces);
            // Builds the definition under the master part's definition and evaluates it straight
            // away in the master's context.
            ISheetMetalHem def = new SheetMetalHemDef(theDefParent.Definition, type, Evaluation.GetMonikers(theDefFaces), parameters, overrideBendAllowance).GetEvaluation(theDefParent.Context);
            // Returns the occurrence of the new hem that matches the caller's parent, so a caller
            // working inside an occurrence gets back an object in that same occurrence.
            return Occurrence.GetEquivalentOccurrence(parent, def);
        }

        /// <summary>
        /// Determines whether the hem is a simple hem that has a cylindrical face.
        /// </summary>
        public static bool IsContinuousHem(
          ISheetMetalHem hemOcc)
        {
            // Only Simple hems can count as continuous; every other type returns false without
            // looking at faces.
            if (hemOcc.Type != SheetMetalHemType.Simple)
                return false;

            // Faces are read from the master, so an occurrence can be passed in; the first
            // cylindrical face ends the search with true.
            foreach (INominalFace face in Occurrence.GetMaster(hemOcc).Faces)
            {
                if (face.ModelerFace.SurfaceType == SurfaceType.Cylinder)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets Type of Hem (i.e. Simple, Teardrop, etc.)
        /// </summary>
        public SheetMetalHemType Type { get { return Definition.Type; } }

        /// <summary>
        /// Copies the object as necessary for a BodyOp.Copy operation.
        /// </summary>
        /// <param name="toPart">The part receiving the copy.</param>
        /// <param name="originalBody">The original body.</param>
        /// <param name="copyBody">The copied body.</param>
        /// <param name="copyTracker">The copy tracker.</param>
        /// <returns>The copied object, or null if it is not copied.</returns>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, OblaLio.Modeler.CopyTracker copyTracker)
        {
            // Hems are copied only into folded sheet metal parts; for any other part type the null
            // result means nothing is copied.
            if (toPart.Type != PartType.SheetMetalFolded)
                return null;

            ICollection<INominalFace> newFaces;
            // Maps this hem's faces onto the copied body through the copy tracker; if the mapping
            // fails, no hem is created and null is returned.
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out newFaces))
            {
                // The copy keeps the type, a read-only view of the current parameters and the
                // override, and Create maps toPart and the new faces to their masters.
                ISheetMetalHem hem = Create(toPart, Type, newFaces, Parameters.AsReadOnlyDictionary, BendAllowanceOverride);
                hem.BendAllowanceOverride = this.BendAllowanceOverride;
                return hem;
            }

            return null;
        }

        public static bool EqualParameters(ISheetMetalHem obj1, ISheetMetalHem obj2)
        {
            // A null on either side counts as unequal, including the case where both are null.
            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            if (obj1.Type != obj2.Type)
            {
                return false;
            }

            // Equal counts plus each obj1 key present in obj2 with an equal value means the maps
            // match exactly; {Length: 10} against {Length: 10, Gap: 0.5} fails at this count
            // check.
            if (obj1.Parameters.Count != obj2.Parameters.Count)
            {
                return false;
            }

            foreach (KeyValuePair<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> kvp in obj1.Parameters.AsReadOnlyDictionary)
            {
                SheetMetalHemParameterType theKey = kvp.Key;
                ISheetMetalObjectParameterValue theVal = kvp.Value;

                ISheetMetalObjectParameterValue otherValue;
                if (obj2.TryGetParameter(theKey, out otherValue) == false)
                {
                    return false;
                }

                // The comparison relies on the parameter value type's own Equals, so how two
                // lengths compare is decided there.
                if (theVal.Equals(otherValue) == false)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Presents a hem through a transform instance; it holds no hem data of its own, reads type and
    /// bend values from its master and writes overrides back to it.
    /// </summary>
    public class SheetMetalHemOcc : SheetMetalObjectWithParametersOcc<SheetMetalHemParameterType>, ISheetMetalHemOcc
    {
        public SheetMetalHemOcc(ITransformInstance instance, ISheetMetalHem original)
          : base(instance, original)
        {
        }

        /// <summary>
        /// Gets the original object the occurrence is created from.
        /// </summary>
        public ISheetMetalHem Original { get { return (ISheetMetalHem)base.Original; } }

        /// <summary>
        /// Gets the object the occurrence is created from.
        /// </summary>
        public ISheetMetalHem Master { get { return (ISheetMetalHem)base.Master; } }

        /// <summary>
        /// Gets a moniker to this object that is valid in the specified target context.
        /// </summary>
        public IMoniker<ISheetMetalHem> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalHem>(sourceContext);
        }

        /// <summary>
        /// Gets a moniker to this object, which can be used to refer to it later.
        /// </summary>
        public IMoniker<ISheetMetalHem> Moniker { get { return GetMoniker<ISheetMetalHem>(Context); } }

        /// <summary>
        /// The definition of this object.
        /// </summary>
        public ISheetMetalHemDef Definition { get { return (ISheetMetalHemDef)base.Definition; } }

        /// <summary>
        /// The part to which this Hem belongs to.
        /// The parent of an occurrence cannot be set.
        /// </summary>
        public IPart Parent
        {
            get { return base.Parent; }
            set { throw Occurrence.ErrorNotSupported; }
        }

        /// <summary>
        /// Returns the bend allowance for this Hem.
        /// </summary>
        public double BendAllowance { get { return Master.BendAllowance; } }

        /// <summary>
        /// Gets or sets an override value to be used in computing this Hem's bend allowance.
        /// </summary>
        public double? BendAllowanceOverride
        {
            get { return Master.BendAllowanceOverride; }
            // Setting the override through an occurrence changes the master's definition, so every
            // occurrence of that master sees the new value.
            set { Master.BendAllowanceOverride = value; }
        }

        /// <summary>
        /// Returns the bend deduction for this Hem.
        /// </summary>
        public double BendDeduction { get { return Master.BendDeduction; } }

        /// <summary>
        /// Gets or sets an override bend deduction to be used in computing this Hem's setback.
        /// </summary>
        public double? BendDeductionOverride
        {
            get { return Master.BendDeductionOverride; }
            // Same write-through; the master turns the deduction into an allowance override for
            // its current setback.
            set { Master.BendDeductionOverride = value; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The new occurrence takes this occurrence as its original, so occurrences can be
            // nested across instances.
            return new SheetMetalHemOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Gets Type of Hem (i.e. Simple, Teardrop, etc.)
        /// </summary>
        public SheetMetalHemType Type { get { return Master.Type; } }
    }

    /// <summary>
    /// Holds the persistent hem data; GetObjectData writes it out under a proxy type and
    /// SetObjectData restores it.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Serialize using the proxy pattern.")]
    [Serializable]
    public class SheetMetalHemDef : SheetMetalObjectWithParametersDef<SheetMetalHemParameterType>, ISheetMetalHemDef
    {
        /// <summary>
        /// Kept as an extensible enum wrapper and cast back to SheetMetalHemType by the Type
        /// property.
        /// </summary>
        private ExtensibleEnum<SheetMetalHemType> type;
        /// <summary>
        /// Faces are kept as monikers rather than faces, so they can be resolved in a given
        /// evaluation context and remapped by Update.
        /// </summary>
        private Set<IMoniker<INominalFace>> faces;
        /// <summary>
        /// Null means no bend allowance override is set.
        /// </summary>
        private double? overrideBendAllowance;

        public SheetMetalHemDef(IPartDef parent,
                                SheetMetalHemType type,
                                ICollection<IMoniker<INominalFace>> faceMonikers,
                                IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> parameterMap,
                                double? overrideBendAllowance)
          : base(parent, parameterMap)
        {
            this.type = type;
            this.overrideBendAllowance = overrideBendAllowance;

            // Monikers are copied into a fresh set, so later changes to the caller's collection do
            // not reach this definition.
            faces = new Set<IMoniker<INominalFace>>();
            foreach (IMoniker<INominalFace> faceMoniker in faceMonikers)
            {
                faces.Add(faceMoniker);
            }
        }

        protected SheetMetalHemDef(SheetMetalHemDef other)
          : base(other)
        {
            this.type = other.type;
            this.overrideBendAllowance = other.overrideBendAllowance;

            // The clone gets its own face set, so adding to one copy's faces leaves the other
            // untouched.
            faces = new Set<IMoniker<INominalFace>>();
            foreach (IMoniker<INominalFace> faceMoniker in other.Faces)
            {
                faces.Add(faceMoniker);
            }
        }

        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            // Anything other than a hem definition is ignored and nothing is changed.
            SheetMetalHemDef source = other as SheetMetalHemDef;
            if (source == null)
                return;
            // Backup runs before any field is overwritten.
            Backup();
            this.type = source.type;
            this.overrideBendAllowance = source.overrideBendAllowance;
            // Takes the source's face set object itself, unlike the copy constructor, which builds
            // a new set.
            this.faces = source.faces;
            base.CopyContents(other);
        }

        public ISheetMetalHem GetEvaluation(IEvalContext context)
        {
            // The cast to the concrete SheetMetalHem holds because CreateEvaluation below builds
            // that type.
            return (SheetMetalHem)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Produces the evaluation type that GetEvaluation casts to.
            return new SheetMetalHem(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SheetMetalHemDef(this);
        }

        private static bool AreNewFaceMonikersValid(IEvalContext evalContext, Set<IMoniker<INominalFace>> newFaceMonikers, out Set<INominalFace> newFaces)
        {
            // newFaces is assigned even when false is returned, so callers receive an empty or
            // partial set.
            newFaces = new Set<INominalFace>();

            // An empty moniker set can never describe a hem.
            if (CollectionHelper.IsEmpty(newFaceMonikers) == true)
            {
                return false;
            }

            foreach (IMoniker<INominalFace> faceMoniker in newFaceMonikers)
            {
                INominalFace newFace = faceMoniker.Resolve(evalContext);

                // Monikers that no longer resolve, or that resolve to deleted faces, are dropped
                // quietly instead of failing the check.
                if (newFace != null && !newFace.IsDeleted)
                {
                    newFaces.Add(newFace);
                }
            }

            IPart newFacesParent;
            // All surviving faces must share one parent part, because the thickness comes from
            // that part.
            if (NominalHelper.TryGetCommonParent(newFaces, out newFacesParent) == false)
            {
                return false;
            }

            // The parent must have sheet metal behavior; its thickness is needed to find bends.
            ISheetMetalBehavior newFacesParentBehavior = SheetMetalBehavior.GetBehavior(newFacesParent);
            if (newFacesParentBehavior == null)
            {
                return false;
            }

            // The faces are valid only if at least one bend geometry is found among them at that
            // thickness.
            return !(CollectionHelper.IsEmpty(SheetMetalBendGeometry.GetBendGeometries(newFaces, newFacesParentBehavior.Thickness)));
        }

        private static void GetSheetFacesAndThicknessFaces(ISheetMetalBehavior behavior,
                                                           ICollection<INominalFace> newFaces,
                                                           out IDictionary<INominalFace, INominalFace> facePairs,
                                                           out Set<INominalFace> thicknessFaces)
        {
            facePairs = new Dictionary<INominalFace, INominalFace>();
            thicknessFaces = new Set<INominalFace>();

            foreach (INominalFace removedFace in newFaces)
            {
                // A face already recorded as the partner of an earlier face is skipped, so each
                // parallel pair appears once; with faces A and B one thickness apart and A visited
                // first, the result is A→B and B is skipped.
                if (facePairs.Values.Contains(removedFace))
                {
                    continue;
                }
                // Only planar faces are classified; cylindrical bend faces and any other surface
                // types land in neither output.
                if (removedFace.ModelerFace.SurfaceType == SurfaceType.Plane)
                {
                    // Searches the face's parent for a face offset by the sheet thickness; a match
                    // makes a sheet pair, and no match makes the face a thickness face.
                    INominalFace pairedFace = SheetMetalGeometry.SearchOffsetFace(removedFace.Parent, removedFace, behavior.Thickness);
                    if (pairedFace == null)
                    {
                        thicknessFaces.Add(removedFace);
                    }
                    else
                    {
                        facePairs.Add(removedFace, pairedFace);
                    }
                }
            }
        }

        private static void CreateNewHemDef(IPartDef partDef, SheetMetalBendGeometry bendGeom, INominalFace thicknessFace,
                                            ICollection<INominalFace> sheetFaces, IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> hemParameters,
                                            SheetMetalHemType hemType, double? overrideBendAllowance)
        {
            // Collects monikers for the new hem: the faces Walk.Over yields from the bend's inner
            // and outer faces, the thickness face and, when given, the sheet faces.
            Set<IMoniker<INominalFace>> facesToMax = new Set<IMoniker<INominalFace>>();
            foreach (INominalFace removedFace in Walk.Over(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
            {
                facesToMax.Add(removedFace.Moniker);
            }
            facesToMax.Add(thicknessFace.Moniker);
            if (sheetFaces != null)
            {
                foreach (INominalFace face in sheetFaces)
                {
                    facesToMax.Add(face.Moniker);
                }
            }
            new SheetMetalHemDef(partDef, hemType, facesToMax, hemParameters, overrideBendAllowance);
        }

        private static IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> ConvertToHemParameters(ISheetMetalHemDef hemDef)
        {
            // Copies hemDef's parameters into a separate dictionary; the same copy is passed to
            // every hem created in one split.
            Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> newParameters = new Dictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue>();
            foreach (SheetMetalHemParameterType paramKey in hemDef.ParameterMap.Keys)
            {
                ISheetMetalObjectParameterValue value;
                if (hemDef.ParameterMap.TryGetValue(paramKey, out value))
                {
                    newParameters.Add(paramKey, value);
                }
            }
            return newParameters;
        }

        private static bool SeparateToHemsOrJunctions(ISheetMetalHemDef hemDef, Set<INominalFace> newFaces, out Set<IMoniker<INominalFace>> originalFaceMonikers)
        {
            // The output set starts empty and stays empty on every early false return.
            originalFaceMonikers = new Set<IMoniker<INominalFace>>();

            IPart targetParent;
            if (NominalHelper.TryGetCommonParent(newFaces, out targetParent) == false)
            {
                return false;
            }
            ISheetMetalBehavior targetParentBehavior = SheetMetalBehavior.GetBehavior(targetParent);
            if (targetParentBehavior == null)
            {
                return false;
            }

            // Bend geometries found at the part's thickness; each one must end up matched to
            // exactly one hem or the layout is treated as a joggle.
            ICollection<SheetMetalBendGeometry> bendGeometries = SheetMetalBendGeometry.GetBendGeometries(newFaces, targetParentBehavior.Thickness);
            IDictionary<INominalFace, INominalFace> sheetFacePairs;
            Set<INominalFace> thicknessFaces;

            // Splits the planar faces into offset sheet pairs and unpaired thickness faces, which
            // decides the matching strategy below.
            GetSheetFacesAndThicknessFaces(targetParentBehavior, newFaces, out sheetFacePairs, out thicknessFaces);

            List<HemGeomInfo> hemInfos = new List<HemGeomInfo>();
            bool joggleFound = false;
            // With no parallel sheet pairs, hems are matched through thickness faces alone.
            if (CollectionHelper.IsEmpty(sheetFacePairs))
            {
                //   separate using thickness faces
                foreach (INominalFace thicknessFace in thicknessFaces)
                {
                    Set<SheetMetalBendGeometry> thicknessCommonGeoms = new Set<SheetMetalBendGeometry>();
                    foreach (SheetMetalBendGeometry bendGeom in bendGeometries)
                    {
                        foreach (INominalFace face in Walk.Over(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
                        {
                            // A bend geometry belongs to this thickness face when any of its faces
                            // shares at least one edge with it; the break moves on to the next
                            // geometry after the first hit.
                            if (!CollectionHelper.IsEmpty(face.ModelerFace.GetCommonEdges(thicknessFace.ModelerFace)))
                            {
                                thicknessCommonGeoms.Add(bendGeom);
                                break;
                            }
                        }
                    }
                    // Exactly one adjacent bend gives a hem; zero or several adjacent bends mark a
                    // joggle and stop the matching.
                    if (thicknessCommonGeoms.Count == 1)
                    {
                        HemGeomInfo newInfo = new HemGeomInfo();
                        newInfo.BendGeom = CollectionHelper.GetFirstMember(thicknessCommonGeoms);
                        newInfo.ThicknessFace = thicknessFace;
                        hemInfos.Add(newInfo);
                    }
                    else
                    {
                        joggleFound = true;
                        break;
                    }
                }
            }
            else
            {
                //   separate using sheet faces
                if (CollectionHelper.IsEmpty(sheetFacePairs) ||
                    CollectionHelper.IsEmpty(thicknessFaces))
                {
                    return false;
                }

                // Each pair's key face must touch exactly one bend geometry and a thickness face
                // before it forms a hem.
                foreach (KeyValuePair<INominalFace, INominalFace> facePair in sheetFacePairs)
                {
                    Set<SheetMetalBendGeometry> searchedGeoms = new Set<SheetMetalBendGeometry>();

                    foreach (SheetMetalBendGeometry bendGeom in bendGeometries)
                    {
                        foreach (INominalFace face in Walk.Over(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
                        {
                            if (!CollectionHelper.IsEmpty(face.ModelerFace.GetCommonEdges(facePair.Key.ModelerFace)))
                            {
                                searchedGeoms.Add(bendGeom);
                                break;
                            }
                        }
                    }
                    if (searchedGeoms.Count != 1)
                    {
                        joggleFound = true;
                        break;
                    }

                    Set<INominalFace> searchedThicknessFaces = new Set<INominalFace>();
                    foreach (INominalFace thicknessFace in thicknessFaces)
                    {
                        // The first thickness face sharing an edge with the key face is taken, and
                        // the loop stops there.
                        if (!CollectionHelper.IsEmpty(thicknessFace.ModelerFace.GetCommonEdges(facePair.Key.ModelerFace)))
                        {
                            searchedThicknessFaces.Add(thicknessFace);
                            break;
                        }
                    }
                    if (searchedThicknessFaces.Count != 1)
                    {
                        joggleFound = true;
                        break;
                    }

                    HemGeomInfo newInfo = new HemGeomInfo();
                    newInfo.BendGeom = CollectionHelper.GetFirstMember(searchedGeoms);
                    newInfo.ThicknessFace = CollectionHelper.GetFirstMember(searchedThicknessFaces);
                    // Both faces of the pair are kept as the hem's sheet faces.
                    newInfo.SheetFaces = CollectionHelper.Create(facePair.Key, facePair.Value);

                    hemInfos.Add(newInfo);
                }
            }

            // A mismatch between hems and bends also counts as a joggle; three bends with only two
            // matched thickness faces gives two hem infos against three bends.
            if (hemInfos.Count != bendGeometries.Count)
            {
                joggleFound = true;
            }

            // For a joggle, no hems are made; instead each bend is given a junction.
            if (joggleFound)
            {
                //  create new junctions
                foreach (SheetMetalBendGeometry bendGeom in bendGeometries)
                {
                    ISheetMetalJunction existingJunction = null;
                    foreach (INominalFace face in Walk.Over(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
                    {
                        // The search stops at the first bend face that already has a bend
                        // junction.
                        if (SheetMetalHelper.TryGetBendJunction(face, out existingJunction))
                        {
                            break;
                        }
                    }
                    // Only bends with no existing junction get a new junction definition, so
                    // running this again does not add a second junction to the same bend.
                    if (existingJunction == null)
                    {
                        SheetMetalJoggleDef.CreateNewJunctionDef(hemDef.Parent as IPartDef, bendGeom);
                    }
                }
            }
            else
            {
                // Parameters are copied once and shared by all hems created in this loop.
                IDictionary<SheetMetalHemParameterType, ISheetMetalObjectParameterValue> newParameters = ConvertToHemParameters(hemDef);

                //  create new hems
                foreach (HemGeomInfo hemInfo in hemInfos)
                {
                    // Only the first hem's faces fill originalFaceMonikers, which Update then
                    // adopts as this definition's faces.
                    if (CollectionHelper.IsEmpty(originalFaceMonikers))
                    {
                        foreach (INominalFace face in Walk.Over(hemInfo.BendGeom.GetInnerFace(), hemInfo.BendGeom.GetOuterFace()))
                        {
                            originalFaceMonikers.Add(face.Moniker);
                        }
                        if (hemInfo.SheetFaces != null)
                        {
                            foreach (INominalFace face in hemInfo.SheetFaces)
                            {
                                originalFaceMonikers.Add(face.Moniker);
                            }
                        }
                        originalFaceMonikers.Add(hemInfo.ThicknessFace.Moniker);
                    }

                    // Every entry in hemInfos, the first included, gets its own new definition
                    // with the original hem type and override.
                    CreateNewHemDef(hemDef.Parent as IPartDef,
                                    hemInfo.BendGeom,
                                    hemInfo.ThicknessFace,
                                    hemInfo.SheetFaces,
                                    newParameters,
                                    hemDef.Type,
                                    hemDef.BendAllowanceOverride);
                }
            }

            // True only when a hem split happened; the junction path leaves the set empty and
            // returns false.
            return !CollectionHelper.IsEmpty(originalFaceMonikers);
        }

        public override bool Update()
        {
            // A failed base update ends the update here without touching the hem's fields.
            if (base.Update() == false)
            {
                return false;
            }

            IDocument currentDoc = this.Document;

            // The document's context is used to resolve the remapped monikers.
            IEvalContext evalCtx = DocManager.Instance.GetContext(currentDoc);
            Set<IMoniker<INominalFace>> newFaceMonikers;
            // False from GetUpdatedFaceMonikers means there is nothing to remap, and the update
            // succeeds with the faces unchanged.
            if (SheetMetalJoggleDef.GetUpdatedFaceMonikers(currentDoc, faces, out newFaceMonikers))
            {
                Set<INominalFace> newFaces;
                // Invalid new faces fail the update before Backup, leaving the stored faces
                // unchanged.
                if (!AreNewFaceMonikersValid(evalCtx, newFaceMonikers, out newFaces))
                {
                    return false;
                }

                // Backup runs before the face set is replaced through the out parameter below.
                Backup();

                // Passing the field as out replaces it: with the first split hem's faces on
                // success, or with an empty set when junctions were created, in which case Update
                // returns false.
                return SeparateToHemsOrJunctions(this, newFaces, out faces);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Leaves the hem's own fields for SetObjectData to fill.
        /// </summary>
        protected internal SheetMetalHemDef(IDeserializationProxy proxy) : base(proxy) { }

        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These three keys and the faces array form the stored layout; SetObjectData reads the
            // same values back from SheetMetalHemDef_v1.
            info.AddValue("type", type); 
            info.AddValue("overrideBendAllowance", overrideBendAllowance);
            info.AddValue("faces", CollectionHelper.ToArray(faces));
            // Deserialization goes through the SheetMetalHemDef_v1 proxy type rather than directly
            // into this class.
            DeserializationProxy.SetType(info, typeof(Serialization.SheetMetalHemDef_v1));
        }

        internal void SetObjectData(Serialization.SheetMetalHemDef_v1 data)
        {
            // Unlike the property setters, this restore step does not call Backup.
            type = data.type;
            overrideBendAllowance = data.overrideBendAllowance;

            faces = new Set<IMoniker<INominalFace>>();
            // The stored array is copied into a new face set.
            for (int i = 0; i < data.faces.Length; ++i)
            {
                faces.Add(data.faces[i]);
            }
        }

        /// <summary>
        /// Gets type of Hem (i.e. simple, teardrop, etc.)
        /// </summary>
        public SheetMetalHemType Type { get { return (SheetMetalHemType)type; } }

        /// <summary>
        /// Gets or sets the bend allowance override for this Hem.
        /// </summary>
        public double? BendAllowanceOverride
        {
            get { return overrideBendAllowance; }
            // Backup runs before the write, as it does in CopyContents, Update and ReplaceFaces.
            set { Backup(); overrideBendAllowance = value; }
        }

        /// <summary>
        /// Gets all the faces for this hem.
        /// </summary>
        /// <value>The faces.</value>
        public override ICollection<IMoniker<INominalFace>> Faces { get { return faces; } }

        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            Backup();
            // Copies the incoming monikers into a new set, so the caller's collection is not
            // shared with this definition.
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }
    }
}
