/*
 * Builds, edits, looks up, copies and compares the corner reliefs of a sheet metal part. Create
 * checks a SheetMetalCornerReliefInfo against its relief type and gathers its sizes into a
 * parameter map. It then builds a SheetMetalCornerReliefDef on the master part and master faces
 * and evaluates it in the caller's context. The evaluated relief reads its type, reference and 2D
 * flag from that definition and its sizes from the inherited parameter store, so every setter here
 * writes through to the definition. GetRequiredParameterTypes lists the same sizes per type that
 * Create demands outside the 2D path, so the two switches describe one rule.
 */
namespace OblaLio.SheetMetal
{
    using OblaLio.Modeler;
    using System.Collections.Generic;

    /// <summary>
    /// Evaluated corner relief whose state lives in the ISheetMetalCornerReliefDef it was built
    /// from; its occurrences are SheetMetalCornerReliefOcc objects.
    /// </summary>
    public class SheetMetalCornerRelief
        : SheetMetalRelief<SheetMetalCornerReliefParameterType>
        , ISheetMetalCornerRelief
    {
        /// <summary>
        /// Returns null instead of throwing when the info is null, has no relief type, lacks a size
        /// its type needs, or has no reference type; only a null parent throws. With create2DCorner
        /// set, no size is required and every size that has a value is taken.
        /// </summary>
        public static ISheetMetalCornerRelief Create(IPart parent, SheetMetalScalingOptions scaling, SheetMetalCornerReliefInfo creationInfo, ICollection<INominalFace> nomFaces, bool create2DCorner)
        {
            Argument.IsNotNull(nameof(parent), parent);

            if (creationInfo == null || !creationInfo.ReliefType.HasValue)
            {
                return null;
            }

            // The definition is attached to the master part and refers to master faces, so an
            // occurrence part or occurrence faces passed in still store the relief once, on the
            // master.
            var masterParent = Occurrence.GetMaster(parent);
            var masterFaces = Occurrence.GetMasters(nomFaces);

            IDictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue>();

            // Example: a Rectangular relief with Offset 1, L1 4 and L2 6 yields a map of three
            // length values; with L2 missing it returns null before any definition exists. A
            // relief type with no case below falls through with an empty map and is still created
            // when a reference type is set.
            if (!create2DCorner)
            {
                // type specific parameter settings
                switch (creationInfo.ReliefType.Value)
                {
                    case SheetMetalCornerReliefType.Circular:
                    case SheetMetalCornerReliefType.Oblong:
                    case SheetMetalCornerReliefType.LaserEdge:
                    case SheetMetalCornerReliefType.LaserSymmetric:
                        if (!creationInfo.Offset.HasValue || !creationInfo.Diameter.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(creationInfo.Offset.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(creationInfo.Diameter.Value));
                        break;
                    // Diagonal needs L2 only when measured from the middle; for any other
                    // reference type the map holds just Offset and L1.
                    case SheetMetalCornerReliefType.Diagonal:
                        if (!creationInfo.Offset.HasValue || !creationInfo.L1.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(creationInfo.Offset.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.L1, new SheetMetalObjectLengthParameterValue(creationInfo.L1.Value));
                        // ReferenceType is compared as a nullable here; a Diagonal relief with no
                        // reference type returns null at the HasValue check further down.
                        if (creationInfo.ReferenceType == SheetMetalReliefReferenceType.Middle)
                        {
                            if (!creationInfo.L2.HasValue)
                            {
                                return null;
                            }
                            parameters.Add(SheetMetalCornerReliefParameterType.L2, new SheetMetalObjectLengthParameterValue(creationInfo.L2.Value));
                        }
                        break;
                    case SheetMetalCornerReliefType.Rectangular:
                        if (!creationInfo.Offset.HasValue || !creationInfo.L1.HasValue || !creationInfo.L2.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(creationInfo.Offset.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.L1, new SheetMetalObjectLengthParameterValue(creationInfo.L1.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.L2, new SheetMetalObjectLengthParameterValue(creationInfo.L2.Value));
                        break;
                    case SheetMetalCornerReliefType.Smooth:
                        if (!creationInfo.Diameter.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(creationInfo.Diameter.Value));
                        break;
                    case SheetMetalCornerReliefType.Square:
                        if (!creationInfo.Offset.HasValue || !creationInfo.Width.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(creationInfo.Offset.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(creationInfo.Width.Value));
                        break;
                    case SheetMetalCornerReliefType.Triangular:
                        if (!creationInfo.Offset.HasValue || !creationInfo.Width.HasValue || !creationInfo.Height.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(creationInfo.Offset.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(creationInfo.Width.Value));
                        parameters.Add(SheetMetalCornerReliefParameterType.Height, new SheetMetalObjectLengthParameterValue(creationInfo.Height.Value));
                        break;
                    case SheetMetalCornerReliefType.Punch:
                        if (!creationInfo.Diameter.HasValue)
                        {
                            return null;
                        }
                        parameters.Add(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(creationInfo.Diameter.Value));
                        break;
                }
            }
            else // Are 2D Corner
            {
                // In the 2D path any mix of sizes is accepted, including none, and the relief type
                // does not filter them, so sizes the type never uses are stored as well.
                if (creationInfo.Offset.HasValue)
                {
                    parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(creationInfo.Offset.Value));
                }
                if (creationInfo.Diameter.HasValue)
                {
                    parameters.Add(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(creationInfo.Diameter.Value));
                }
                if (creationInfo.L1.HasValue)
                {
                    parameters.Add(SheetMetalCornerReliefParameterType.L1, new SheetMetalObjectLengthParameterValue(creationInfo.L1.Value));
                }
                if (creationInfo.L2.HasValue)
                {
                    parameters.Add(SheetMetalCornerReliefParameterType.L2, new SheetMetalObjectLengthParameterValue(creationInfo.L2.Value));
                }
                if (creationInfo.Width.HasValue)
                {
                    parameters.Add(SheetMetalCornerReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(creationInfo.Width.Value));
                }
                if (creationInfo.Height.HasValue)
                {
                    parameters.Add(SheetMetalCornerReliefParameterType.Height, new SheetMetalObjectLengthParameterValue(creationInfo.Height.Value));
                }
            }

            // This check runs after the map is built, so a missing reference type discards that
            // work and returns null in both the 2D and the type-specific path.
            if (!creationInfo.ReferenceType.HasValue)
            {
                return null;
            }

            SheetMetalCornerReliefDef def = new SheetMetalCornerReliefDef(
              masterParent.Definition,
              creationInfo.ReliefType.Value,
              parameters,
              scaling,
              creationInfo.ReferenceType.Value,
              Evaluation.GetMonikers(masterFaces));
            // Evaluation uses the parent's context rather than the master's, so the returned
            // relief belongs to the context of the part the caller passed in.
            ISheetMetalCornerRelief cornerRelief = def.GetEvaluation(parent.Context);
            // The 2D flag is written after evaluation through the relief, which stores it on the
            // definition; a null evaluation is returned unchanged.
            if (cornerRelief != null)
            {
                cornerRelief.Is2DCorner = create2DCorner;
            }
            return cornerRelief;
        }

        /// <summary>
        /// Updates an existing relief in place: the reference changes only when the info carries
        /// one, and the replacement map holds only the sizes that have a value. Both arguments are
        /// dereferenced without a null check.
        /// </summary>
        public static void ReplaceReferenceAndParameters(ISheetMetalCornerRelief cornerRelief, SheetMetalCornerReliefInfo cornrerReliefInfo)
        {
            if (cornrerReliefInfo.ReferenceType.HasValue)
            {
                cornerRelief.Reference = cornrerReliefInfo.ReferenceType.Value;
            }

            Dictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue>();

            if (cornrerReliefInfo.Offset.HasValue)
            {
                parameters.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(cornrerReliefInfo.Offset.Value));
            }
            if (cornrerReliefInfo.Diameter.HasValue)
            {
                parameters.Add(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(cornrerReliefInfo.Diameter.Value));
            }
            if (cornrerReliefInfo.L1.HasValue)
            {
                parameters.Add(SheetMetalCornerReliefParameterType.L1, new SheetMetalObjectLengthParameterValue(cornrerReliefInfo.L1.Value));
            }
            if (cornrerReliefInfo.L2.HasValue)
            {
                parameters.Add(SheetMetalCornerReliefParameterType.L2, new SheetMetalObjectLengthParameterValue(cornrerReliefInfo.L2.Value));
            }
            if (cornrerReliefInfo.Width.HasValue)
            {
                parameters.Add(SheetMetalCornerReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(cornrerReliefInfo.Width.Value));
            }
            if (cornrerReliefInfo.Height.HasValue)
            {
                parameters.Add(SheetMetalCornerReliefParameterType.Height, new SheetMetalObjectLengthParameterValue(cornrerReliefInfo.Height.Value));
            }

            SheetMetalObjectParameterList<SheetMetalCornerReliefParameterType> parameterMap = new SheetMetalObjectParameterList<SheetMetalCornerReliefParameterType>(parameters, true);

            cornerRelief.ReplaceParameters(parameterMap);
        }

        /// <summary>
        /// Returns the sizes Create requires for a type outside the 2D path, in the order Create
        /// adds them; Diagonal includes L2 only with the Middle reference, and a type with no case
        /// yields an empty list. Example: Triangular gives Offset, Width, Height.
        /// </summary>
        public static ICollection<SheetMetalCornerReliefParameterType> GetRequiredParameterTypes(SheetMetalCornerReliefType reliefType, SheetMetalReliefReferenceType referenceType)
        {
            List<SheetMetalCornerReliefParameterType> parameters = new List<SheetMetalCornerReliefParameterType>();
            switch (reliefType)
            {
                case SheetMetalCornerReliefType.Circular:
                case SheetMetalCornerReliefType.Oblong:
                case SheetMetalCornerReliefType.LaserEdge:
                case SheetMetalCornerReliefType.LaserSymmetric:
                    parameters.Add(SheetMetalCornerReliefParameterType.Offset);
                    parameters.Add(SheetMetalCornerReliefParameterType.Diameter);
                    break;
                case SheetMetalCornerReliefType.Diagonal:
                    parameters.Add(SheetMetalCornerReliefParameterType.Offset);
                    parameters.Add(SheetMetalCornerReliefParameterType.L1);
                    if (referenceType == SheetMetalReliefReferenceType.Middle)
                    {
                        parameters.Add(SheetMetalCornerReliefParameterType.L2);
                    }
                    break;
                case SheetMetalCornerReliefType.Rectangular:
                    parameters.Add(SheetMetalCornerReliefParameterType.Offset);
                    parameters.Add(SheetMetalCornerReliefParameterType.L1);
                    parameters.Add(SheetMetalCornerReliefParameterType.L2);
                    break;
                case SheetMetalCornerReliefType.Smooth:
                    parameters.Add(SheetMetalCornerReliefParameterType.Diameter);
                    break;
                case SheetMetalCornerReliefType.Square:
                    parameters.Add(SheetMetalCornerReliefParameterType.Offset);
                    parameters.Add(SheetMetalCornerReliefParameterType.Width);
                    break;
                case SheetMetalCornerReliefType.Triangular:
                    parameters.Add(SheetMetalCornerReliefParameterType.Offset);
                    parameters.Add(SheetMetalCornerReliefParameterType.Width);
                    parameters.Add(SheetMetalCornerReliefParameterType.Height);
                    break;
                case SheetMetalCornerReliefType.Punch:
                    parameters.Add(SheetMetalCornerReliefParameterType.Diameter);
                    break;
                default:
                    break;
            }
            return parameters;
        }

        /// <summary>
        /// SheetMetalCornerReliefDef.CreateEvaluation builds reliefs through this constructor,
        /// passing itself as the definition.
        /// </summary>
        protected internal SheetMetalCornerRelief(IEvalContext context, ISheetMetalCornerReliefDef def)
          : base(context, def)
        {
        }

        /// <summary>
        /// The instance is cast to ITransformInstance, so any other instance kind throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalCornerReliefOcc(((ITransformInstance)instance), this);
        }

        public IMoniker<ISheetMetalCornerRelief> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalCornerRelief>(sourceContext);
        }

        public IMoniker<ISheetMetalCornerRelief> Moniker
        {
            get
            {
                return GetMoniker<ISheetMetalCornerRelief>(this.Context);
            }
        }

        /// <summary>
        /// The cast holds because the relief is constructed from an ISheetMetalCornerReliefDef.
        /// </summary>
        public ISheetMetalCornerReliefDef Definition
        {
            get
            {
                return (ISheetMetalCornerReliefDef)base.Definition;
            }
        }

        /// <summary>
        /// Gets the <see cref="ISheetMetalCornerRelief"/> of a <see cref="INominalFace"/>, if any.
        /// </summary>
        public static ISheetMetalCornerRelief GetRelief(INominalFace nomFace)
        {
            // A null or deleted face yields null without any search.
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }
            // The search runs over the reliefs of the master face's part and matches against
            // master faces; the first relief that contains the face is mapped to the relief
            // occurrence that corresponds to nomFace, and any later match is never seen.
            var master = Occurrence.GetMaster(nomFace);
            foreach (var cornerRelief in master.GetParent<IPart>().GetChildren<ISheetMetalCornerRelief>())
            {
                if (cornerRelief.Faces.Contains(master))
                {
                    return Occurrence.GetEquivalentOccurrence<ISheetMetalCornerRelief>(nomFace, cornerRelief);
                }
            }
            return null;
        }

        /// <summary>
        /// Reference and Type pass straight to the definition, whose setters take a backup only
        /// when the value actually changes.
        /// </summary>
        public SheetMetalReliefReferenceType Reference
        {
            get
            {
                return this.Definition.Reference;
            }
            set
            {
                this.Definition.Reference = value;
            }
        }

        public SheetMetalCornerReliefType Type
        {
            get
            {
                return this.Definition.Type;
            }
            set
            {
                this.Definition.Type = value;
            }
        }

        /// <summary>
        /// Reads 0 when no Offset is stored or the stored value is not numeric, so a stored 0 and
        /// an absent Offset look the same here; Width and Diameter follow the same pattern, and
        /// each setter stores a length value.
        /// </summary>
        public double Offset
        {
            get
            {
                if (this.TryGetParameter(SheetMetalCornerReliefParameterType.Offset, out var param) && param is ISheetMetalObjectNumericParameterValue reliefParam)
                {
                    return reliefParam.Value;
                }
                return 0;
            }
            set
            {
                this.SetParameter(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(value));
            }
        }

        public double Width
        {
            get
            {
                if (this.TryGetParameter(SheetMetalCornerReliefParameterType.Width, out var param) && param is ISheetMetalObjectNumericParameterValue reliefParam)
                {
                    return reliefParam.Value;
                }
                return 0;
            }
            set
            {
                this.SetParameter(SheetMetalCornerReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(value));
            }
        }

        /// <summary>
        /// Unlike Offset, Width and Diameter, an absent or non-numeric size throws rather than
        /// reading as 0.
        /// </summary>
        public double GetParameter(SheetMetalCornerReliefParameterType paramType)
        {
            if (this.TryGetParameter(paramType, out var param) && param is ISheetMetalObjectNumericParameterValue reliefParam)
            {
                return reliefParam.Value;
            }
            throw new System.InvalidOperationException($"The corner relief has no numeric {paramType} parameter.");
        }

        public double Diameter
        {
            get
            {
                if (this.TryGetParameter(SheetMetalCornerReliefParameterType.Diameter, out var param) && param is ISheetMetalObjectNumericParameterValue reliefParam)
                {
                    return reliefParam.Value;
                }
                return 0;
            }
            set
            {
                this.SetParameter(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(value));
            }
        }

        /// <summary>
        /// Specifies whether the corner relief is supposed to be created as 2D corner.
        /// </summary>
        public bool? Is2DCorner
        {
            // A definition whose flag was never set, as after the main definition constructor,
            // reads false, so this getter never returns null despite its nullable type.
            get
            {
                if (this.Definition.Is2DCorner == null)
                {
                    return false;
                }
                return this.Definition.Is2DCorner;
            }
            set
            {
                this.Definition.Is2DCorner = value;
            }
        }

        /// <summary>
        /// Copies only into a folded sheet metal part, and only when TryGetNewFaces maps the
        /// relief's faces onto the copied body. The copy is rebuilt through Create, so it passes
        /// the same checks and may come back null. Is2DCorner.Value cannot throw because the getter
        /// never yields null.
        /// </summary>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            if (toPart.Type != PartType.SheetMetalFolded)
            {
                return null;
            }
            SheetMetalCornerReliefInfo reliefInfo = new SheetMetalCornerReliefInfo(this);
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, this.Faces, out ICollection<INominalFace> newFaces))
            {
                return SheetMetalCornerRelief.Create(toPart, this.Scaling, reliefInfo, newFaces, Is2DCorner.Value);
            }
            return null;
        }

        /// <summary>
        /// Compares the crucial features of two ISheetMetalCornerRelief objects
        /// </summary>
        /// <param name="obj1">first ISheetMetalCornerRelief object</param>
        /// <param name="obj2">second ISheetMetalCornerRelief object</param>
        /// <returns>true if all crucial features of the ISheetMetalCornerRelief types are equal.</returns>
        public static bool EqualParameters(ISheetMetalCornerRelief obj1, ISheetMetalCornerRelief obj2)
        {
            // A null on either side gives false, even when both are null.
            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            // The named sizes read 0 when absent, so these checks alone treat a missing size as
            // equal to 0; the count and the per-key loop below tell the two apart. Example: A
            // stores Offset 2 and Diameter 5, and B stores the same plus Width 0; every named
            // check passes, but the counts 2 and 3 differ and the result is false. An unset 2D
            // flag equals false because the getter maps null to false.
            if (obj1.Type != obj2.Type)
            {
                return false;
            }
            else if (obj1.Offset != obj2.Offset)
            {
                return false;
            }
            else if (obj1.Width != obj2.Width)
            {
                return false;
            }
            else if (obj1.Diameter != obj2.Diameter)
            {
                return false;
            }
            else if (obj1.Is2DCorner != obj2.Is2DCorner)
            {
                return false;
            }
            else if (obj1.Parameters.Count != obj2.Parameters.Count)
            {
                return false;
            }
            else
            {
                // Iterate through all parameters of obj1
                foreach (KeyValuePair<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue> kvp in obj1.Parameters.AsReadOnlyDictionary)
                {
                    SheetMetalCornerReliefParameterType paramType = kvp.Key;
                    ISheetMetalObjectParameterValue paramVal = kvp.Value;
                    // The counts are equal and each key of obj1 is found in obj2 with an equal
                    // value, so both maps hold the same keys and no reverse pass is needed.
                    if (!obj2.TryGetParameter(paramType, out var obj2ParamVal) || !paramVal.Equals(obj2ParamVal))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
