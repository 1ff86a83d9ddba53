/*
 * Defines a sheet metal panel bend feature in three layers: a serializable definition that holds
 * face and edge monikers, a reversed flag and a parameter map; an evaluation that the definition
 * creates inside an evaluation context; and an occurrence that wraps an evaluation under a
 * transform instance. Create maps the caller's part, faces and edges to their masters, builds the
 * definition there, evaluates it in the master part's context, and hands back the occurrence
 * equivalent to the caller's part. Static helpers read bend angle, radius, wall height and flat
 * length as doubles, and the flat length falls back to bend allowance plus wall height. The
 * classes after these hold enum-keyed parameter values, with length and angle values that format,
 * parse and compare through the Accuracy helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// SheetMetalPanelBend evaluation
    /// </summary>
    public class SheetMetalPanelBend : SheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>, ISheetMetalPanelBend, ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>>, IHasMoniker<ISheetMetalPanelBend>
    {
        /// <summary>
        /// Wraps the bend angle as an angle value and the other three numbers as length values, so
        /// TryGetPanelBendParameter can read each one back as a double. A map built here always has
        /// all four keys. Only parent is checked for null; nomFaces and nomEdges are passed on as
        /// given.
        /// </summary>
        static public ISheetMetalPanelBend Create(IPart parent, ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomEdges, double bendAngle, double bendRadius, double wallHeight, double flatLength, bool reversed)
        {
            Argument.IsNotNull("parent", parent);
            var parameters = new Dictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectParameterValue>();
            parameters.Add(SheetMetalPanelBendParameterType.BendAngle, new SheetMetalObjectAngleParameterValue(bendAngle));
            parameters.Add(SheetMetalPanelBendParameterType.BendRadius, new SheetMetalObjectLengthParameterValue(bendRadius));
            parameters.Add(SheetMetalPanelBendParameterType.WallHeight, new SheetMetalObjectLengthParameterValue(wallHeight));
            parameters.Add(SheetMetalPanelBendParameterType.FlatLength, new SheetMetalObjectLengthParameterValue(flatLength));
            return SheetMetalPanelBend.Create(parent, nomFaces, nomEdges, parameters, reversed);
        }

        /// <summary>
        /// Shared by the public Create and by CopyForCopiedBody, which passes an existing parameter
        /// map instead of building a new one. The definition is always built against the master
        /// part, so the result comes from the master context and is then mapped back to the
        /// occurrence level of parent.
        /// </summary>
        private static ISheetMetalPanelBend Create(IPart parent,
            ICollection<INominalFace> nomFaces,
            ICollection<INominalEdge> nomEdges,
            IDictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectParameterValue> parameters,
            bool reversed)
        {
            IPart masterPart = Occurrence.GetMaster(parent);
            // Faces and edges picked in an occurrence are turned into their master objects, so
            // that the monikers stored in the definition refer to the same context as masterPart.
            var masterFaces = Occurrence.GetMasters(nomFaces);
            var masterEdges = Occurrence.GetMasters(nomEdges);

            var definition = new SheetMetalPanelBendDef(masterPart.Definition, Evaluation.GetMonikers(masterFaces), Evaluation.GetMonikers(masterEdges), parameters, reversed);
            // The evaluation belongs to the master part's context, not to parent's.
            var evaluation = definition.GetEvaluation(masterPart.Context);
            // Brings the master-level evaluation back to the same occurrence level as parent; when
            // parent is itself a master this is expected to be the evaluation itself.
            return Occurrence.GetEquivalentOccurrence(parent, evaluation);
        }

        /// <summary>
        /// Reads the four parameters in a fixed order and stops at the first one that is missing or
        /// has a non-numeric value. Outputs read before that point keep their values and the rest
        /// stay 0.0. For example, if WallHeight is absent, bendAngle and innerRadius are filled,
        /// height and flatLength are 0.0, and the result is false.
        /// </summary>
        public static bool TryGetPanelBendParameters(ISheetMetalPanelBend panelBend, out double bendAngle, out double innerRadius, out double height, out double flatLength)
        {
            bendAngle = 0.0;
            innerRadius = 0.0;
            height = 0.0;
            flatLength = 0.0;

            var found = SheetMetalPanelBend.TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.BendAngle, out bendAngle);
            if (!found) return false;
            found = SheetMetalPanelBend.TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.BendRadius, out innerRadius);
            if (!found) return false;
            found = SheetMetalPanelBend.TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.WallHeight, out height);
            if (!found) return false;
            found = SheetMetalPanelBend.TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.FlatLength, out flatLength);
            if (!found) return false;
            return true;
        }

        /// <summary>
        /// A stored FlatLength parameter always wins. Without one, the value is derived from the
        /// bend angle, inner radius and wall height, using the part's sheet metal behavior for the
        /// thickness. The result is false with flatLength left at 0.0 if there is no behavior, if
        /// any of the three parameters is missing, or if the allowance cannot be computed.
        /// </summary>
        public static bool GetPanelBendFlatLength(ISheetMetalPanelBend panelBend, out double flatLength)
        {
            flatLength = 0.0;
            var found = SheetMetalPanelBend.TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.FlatLength, out flatLength);
            if (!found)
            {
                // Solve with bend angle and bend inner radius.
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(panelBend);
                if (behavior == null) return false;
                double bendAngle;
                if (!TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.BendAngle, out bendAngle)) return false;
                double innerRadius;
                if (!TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.BendRadius, out innerRadius)) return false;
                double wallHeight;
                if (!TryGetPanelBendParameter(panelBend, SheetMetalPanelBendParameterType.WallHeight, out wallHeight)) return false;

                double bendAllowance;
                double offset;
                // The fourth argument is passed as null and the thickness comes from the behavior,
                // not from a parameter. The offset output is not used by this method.
                if (!SheetMetalBendGeometry.ComputeBendAllowance(behavior, bendAngle, null, innerRadius,
                    behavior.Thickness, out bendAllowance, out offset)) return false;

                // Worked case: a bend allowance of 3.2 and a wall height of 20 give a flat length
                // of 23.2, in the same length units as the stored parameters.
                flatLength = bendAllowance + wallHeight;

                found = true;
            }

            return found;
        }

        /// <summary>
        /// Returns false with value 0.0 when panelBend is null, when the key is absent, or when the
        /// stored value is neither a length nor an angle value, such as an
        /// UnknownSheetMetalObjectParameterValue. The value type is not matched against the key, so
        /// an angle stored under a length key is still returned.
        /// </summary>
        public static bool TryGetPanelBendParameter(ISheetMetalPanelBend panelBend, SheetMetalPanelBendParameterType paramType, out double value)
        {
            value = 0.0;
            if (panelBend == null) return false;
            ISheetMetalObjectParameterValue temp;
            if (panelBend.TryGetParameter(paramType, out temp))
            {
                // Length is tried before angle. Both derive from
                // SheetMetalObjectNumericParameterValue, so either branch yields the same stored
                // double.
                var lengthValue = temp as SheetMetalObjectLengthParameterValue;
                if (lengthValue != null)
                {
                    value = lengthValue.Value;
                    return true;
                }
                var angleValue = temp as SheetMetalObjectAngleParameterValue;
                if (angleValue != null)
                {
                    value = angleValue.Value;
                    return true;
                }
            }

            return false;
        }

        #region ISheetMetalPanelBend Members

        /// <summary>
        /// Nominal edges.
        /// </summary>
        public ICollection<INominalEdge> Edges
        {
            // The definition stores only monikers, so the edges are resolved in this evaluation's
            // own Context on every get and are not cached.
            get { return CollectionHelper.CreateNonNull(Context.GetEvaluations(this.Definition.Edges)); }
        }

        public bool Reversed { get { return this.Definition.Reversed; } }

        #endregion

        #region protected-internal Methods

        /// <summary>
        /// Instances are made by SheetMetalPanelBendDef.CreateEvaluation, which passes itself as
        /// def.
        /// </summary>
        protected internal SheetMetalPanelBend(IEvalContext context, ISheetMetalPanelBendDef def)
            : base(context, def)
        {
        }

        #endregion

        /// <summary>
        /// Yields null when the target part is not a folded sheet metal part, or when a face or
        /// edge cannot be mapped onto the copied body. Edges are only mapped after all faces have
        /// been mapped. On success, a new panel bend is created in toPart with this feature's
        /// parameters and Reversed flag.
        /// </summary>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // This definition is only valid in sheet metal bodies.
            if (toPart.Type != PartType.SheetMetalFolded) return null;

            ICollection<INominalFace> newFaces;
            ICollection<INominalEdge> newEdges;
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, this.Faces, out newFaces) &&
                NominalBody.TryGetNewEdges(originalBody, copyBody, copyTracker, this.Edges, out newEdges))
            {
                // Passes a read-only view of the current parameter map, which the new definition's
                // base constructor receives as its parameter map.
                return Create(toPart, newFaces, newEdges, Parameters.AsReadOnlyDictionary, Reversed);
            }
            else
            {
                return null;
            }
        }

        #region Occurrence Members

        /// <summary>
        /// The cast means any instance that is not an ITransformInstance throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalPanelBendOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region ISheetMetalPanelBend Members

        public IMoniker<ISheetMetalPanelBend> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Builds the moniker relative to the caller's context, whereas Moniker uses this
            // evaluation's own Context.
            return GetMoniker<ISheetMetalPanelBend>(sourceContext);
        }

        public IMoniker<ISheetMetalPanelBend> Moniker
        {
            get
            {
                return GetMoniker<ISheetMetalPanelBend>(Context);
            }
        }

        /// <summary>
        /// Hides the base property to return the typed definition. The cast holds for evaluations
        /// built by SheetMetalPanelBendDef.CreateEvaluation.
        /// </summary>
        public new ISheetMetalPanelBendDef Definition
        {
            get
            {
                return (ISheetMetalPanelBendDef)base.Definition;
            }
        }

        /// <summary>
        /// Redeclared with new only to expose the IPart type; both accessors forward to the base
        /// property unchanged.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// SheetMetalPanelBend definition
    /// </summary>
    [Serializable]
    public class SheetMetalPanelBendDef : SheetMetalObjectWithParametersDef<SheetMetalPanelBendParameterType>, ISheetMetalPanelBendDef, ISheetMetalObjectWithParametersDef<SheetMetalPanelBendParameterType>, ISheetMetalObjectDef, IDefinition, System.ICloneable, ISerializable
    {
        #region Data members

        /// <summary>
        /// These three fields are replaced outright by CopyContents and SetObjectData, so a
        /// reference taken to one of the sets may stop being the one the definition uses.
        /// </summary>
        private Set<IMoniker<INominalFace>> faces;
        private Set<IMoniker<INominalEdge>> edges;
        private bool reversed;

        #endregion

        #region ISheetMetalPanelBendDef

        /// <summary>
        /// Nominal faces.
        /// </summary>
        public override ICollection<IMoniker<INominalFace>> Faces { get { return faces; } }

        /// <summary>
        /// Nominal edges.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> Edges { get { return edges; } }

        public bool Reversed { get { return reversed; } }

        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Integration

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent definition</param>
        /// <param name="faceMonikers">Nominal faces</param>
        /// <param name="edgeMonikers">Nominal edges</param>
        /// <param name="parameterMap">Parameter map</param>
        /// <param name="reversed">Reversed</param>
        public SheetMetalPanelBendDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faceMonikers, ICollection<IMoniker<INominalEdge>> edgeMonikers, IDictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectParameterValue> parameterMap, bool reversed)
            : base(parent, parameterMap)
        {
            // The monikers are copied into new sets, so later changes to the caller's collections
            // do not reach the definition. A null collection throws when the foreach starts.
            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (var face in faceMonikers)
                this.faces.Add(face);

            this.edges = new Set<IMoniker<INominalEdge>>();
            foreach (var edge in edgeMonikers)
                this.edges.Add(edge);

            this.reversed = reversed;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <param name="other">Definition to clone.</param>
        protected SheetMetalPanelBendDef(SheetMetalPanelBendDef other)
            : base(other)
        {
            // The clone gets its own set instances but shares the moniker objects with other.
            faces = new Set<IMoniker<INominalFace>>();
            foreach (var face in other.Faces)
                faces.Add(face);

            edges = new Set<IMoniker<INominalEdge>>();
            foreach (var edge in other.Edges)
                edges.Add(edge);

            reversed = other.reversed;
        }

        /// <summary>
        /// Any other definition type is ignored without error. Backup runs before any field
        /// changes. Unlike the clone constructor, the set references are taken over directly, so
        /// both definitions then share the same Set instances. The base contents are copied last.
        /// </summary>
        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            var othr = other as SheetMetalPanelBendDef;
            if (othr == null)
                return;
            Backup();
            this.faces = othr.faces;
            this.edges = othr.edges;
            this.reversed = othr.reversed;
            base.CopyContents(other);
        }

        public ISheetMetalPanelBend GetEvaluation(IEvalContext context)
        {
            // The cast to the concrete class holds because CreateEvaluation always produces a
            // SheetMetalPanelBend.
            return (SheetMetalPanelBend)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates the evaluation for the given context.
        /// </summary>
        /// <param name="context">Evaluation context</param>
        /// <returns>Geometry evaluation</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed, so every evaluation of this definition is a SheetMetalPanelBend.
            // GetEvaluation relies on this.
            return new SheetMetalPanelBend(context, this);
        }

        /// <summary>
        /// Copy construction
        /// </summary>
        /// <returns>Copy</returns>
        public sealed override IDefinition Clone()
        {
            // Goes through the protected copy constructor, so the clone gets its own face and edge
            // sets.
            return new SheetMetalPanelBendDef(this);
        }

        #endregion

        #region protected-internal Methods

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="proxy">Serialization proxy</param>
        protected internal SheetMetalPanelBendDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Writes the base data first, then the sets as arrays under the keys "faces" and "edges",
        /// and the flag under "reversed". The stream is then tagged so that
        /// SheetMetalPanelBendDef_v1 reads it back, and SetObjectData later takes its fields from
        /// that type, so the keys, the type and SetObjectData must change together.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("faces", faces.ToArray());
            info.AddValue("edges", edges.ToArray());
            info.AddValue("reversed", reversed);

            DeserializationProxy.SetType(info, typeof(SheetMetalPanelBendDef_v1));
        }

        /// <summary>
        /// Rebuilds both sets from the arrays held by the deserialized data object and restores the
        /// flag. Base data is not touched here.
        /// </summary>
        internal void SetObjectData(SheetMetalPanelBendDef_v1 data)
        {
            this.faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; i++)
                faces.Add(data.faces[i]);

            this.edges = new Set<IMoniker<INominalEdge>>();
            for (int i = 0; i < data.edges.Length; i++)
                edges.Add(data.edges[i]);

            this.reversed = data.reversed;
        }

        #endregion
    }

    /// <summary>
    /// Occurrences of SheetMetalPanelBend.
    /// </summary>
    public class SheetMetalPanelBendOcc : SheetMetalObjectWithParametersOcc<SheetMetalPanelBendParameterType>, ISheetMetalPanelBendOcc, ISheetMetalPanelBend, ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>>, IHasMoniker<ISheetMetalPanelBend>, IOccurrence<ISheetMetalPanelBend>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalPanelBendParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        #region Integration

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance">Instance</param>
        /// <param name="original">Original</param>
        public SheetMetalPanelBendOcc(ITransformInstance instance, ISheetMetalPanelBend original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Master evaluation
        /// </summary>
        public new ISheetMetalPanelBend Original
        {
            // The evaluation this occurrence wraps directly, which may itself be an occurrence
            // when instances are nested.
            get { return (ISheetMetalPanelBend)base.Original; }
        }

        /// <summary>
        /// Master
        /// </summary>
        public new ISheetMetalPanelBend Master
        {
            // The master-level panel bend at the root of the occurrence chain, as opposed to the
            // direct Original.
            get { return (ISheetMetalPanelBend)base.Master; }
        }

        #endregion

        #region ISheetMetalPanelBendOcc Members

        ///<inheritdoc/>
        public IMoniker<ISheetMetalPanelBend> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Same contract as on the evaluation: the moniker is relative to sourceContext rather
            // than this occurrence's Context.
            return GetMoniker<ISheetMetalPanelBend>(sourceContext);
        }

        public IMoniker<ISheetMetalPanelBend> Moniker
        {
            get
            {
                return GetMoniker<ISheetMetalPanelBend>(Context);
            }
        }

        /// <summary>
        /// Hides the base property to return the typed definition, the same cast as on the
        /// evaluation class.
        /// </summary>
        public new ISheetMetalPanelBendDef Definition
        {
            get
            {
                return (ISheetMetalPanelBendDef)base.Definition;
            }
        }

        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                // An occurrence's parent comes from its instance, so it cannot be set; the getter
                // alone is supported.
                throw Occurrence.ErrorNotSupported;
            }
        }

        #endregion


        #region Occurrence

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Instances don't share occurrences, so we can share the underlying evaluation.
            var transformInstance = (ITransformInstance)instance;

            // The new occurrence wraps this occurrence as its Original, forming a chain with one
            // link per nested instance.
            return new SheetMetalPanelBendOcc(transformInstance, this);
        }

        #endregion

        /// <summary>Nominal edges</summary>
        public ICollection<INominalEdge> Edges
        {
            // Takes the wrapped evaluation's edges and maps each one to its occurrence under this
            // occurrence's instance.
            get { return GetOccurrences(Original.Edges); }
        }

        /// <summary>
        /// The flag is never transformed; it is read from the wrapped evaluation.
        /// </summary>
        public bool Reversed { get { return Original.Reversed; } }

    }

    #region ISheetMetalObjectWithParameters parameters

    /// <summary>
    /// Holds parameter values keyed by an enum. The read-only flag blocks only SetValue, and
    /// therefore AddRange; reads work either way.
    /// </summary>
    public class SheetMetalObjectParameterList<TEnum> where TEnum : struct
    {

        /// <summary>
        /// One shared instance for each TEnum. It is read-only, so SetValue on Empty throws.
        /// </summary>
        public static SheetMetalObjectParameterList<TEnum> Empty = new SheetMetalObjectParameterList<TEnum>(new Dictionary<TEnum, ISheetMetalObjectParameterValue>(), true);

        Dictionary<TEnum, ISheetMetalObjectParameterValue> map;
        private bool readOnly;

        /// <summary>
        /// This is the only constructor that builds the dictionary directly. The list starts empty
        /// and writable.
        /// </summary>
        public SheetMetalObjectParameterList()
        {
            this.map = new Dictionary<TEnum, ISheetMetalObjectParameterValue>();
        }

        public SheetMetalObjectParameterList(IDictionary<ExtensibleEnum<TEnum>, ISheetMetalObjectParameterValue> map, bool readOnly)
        {
            // this.map is still null when it is passed by ref, so the helper call is what supplies
            // the dictionary.
            ExtensibleEnum<TEnum>.FilterExtensibleDictionaryToDictionary(map, ref this.map);
            this.readOnly = readOnly;
        }

        public SheetMetalObjectParameterList(IDictionary<TEnum, ISheetMetalObjectParameterValue> map, bool readOnly)
        {
            // As with the extensible-key constructor, the dictionary comes from the helper through
            // the ref argument.
            DictionaryHelper.CopyDictionaryOnto(map, ref this.map);
            this.readOnly = readOnly;
        }

        public void SetValue(TEnum type, ISheetMetalObjectParameterValue value)
        {
            if (this.readOnly)
                throw new InvalidOperationException("Dictionary is read-only");
            // Uses the indexer, so a duplicate key overwrites the earlier value instead of
            // throwing.
            this.map[type] = value;
        }

        public int Count { get { return map.Count; } }

        public bool TryGetValue(TEnum type, out ISheetMetalObjectParameterValue value)
        {
            return map.TryGetValue(type, out value);
        }

        /// <summary>
        /// Returns false in two cases: when the key is absent, through TryGetHelper.Failed, or when
        /// the stored value is not a TParamValue, in which case value is null.
        /// </summary>
        public bool TryGetValue<TParamValue>(TEnum type, out TParamValue value)
            where TParamValue : class, ISheetMetalObjectParameterValue
        {
            ISheetMetalObjectParameterValue tempValue;
            if (!map.TryGetValue(type, out tempValue))
                return TryGetHelper.Failed(out value);

            value = tempValue as TParamValue;
            return value != null;
        }

        /// <summary>
        /// Copies entries through SetValue, so incoming values overwrite existing keys. A read-only
        /// target throws on the first entry, and an empty source never throws.
        /// </summary>
        public void AddRange(SheetMetalObjectParameterList<TEnum> parameters)
        {
            foreach (var item in parameters.AsReadOnlyDictionary)
                SetValue(item.Key, item.Value);
        }

        /// <summary>
        /// Wraps the live map through DictionaryHelper.AsReadOnly rather than copying it into a new
        /// dictionary.
        /// </summary>
        public IDictionary<TEnum, ISheetMetalObjectParameterValue> AsReadOnlyDictionary { get { return DictionaryHelper.AsReadOnly(map); } }
    }

    [Serializable]
    public sealed class UnknownSheetMetalObjectParameterValue : ExtensibleData, ISheetMetalObjectParameterValue, ICloneable<ISheetMetalObjectParameterValue>, System.ICloneable
    {
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so any reference-type members are shared between
        /// the original and the clone.
        /// </summary>
        public ISheetMetalObjectParameterValue Clone()
        {
            // Carries the preserved data over to the clone.
            return (ISheetMetalObjectParameterValue)MemberwiseClone();
        }
        object System.ICloneable.Clone()
        {
            return Clone();
        }
    }

    [Serializable]
    public abstract class SheetMetalObjectNumericParameterValue : ISheetMetalObjectNumericParameterValue, ISheetMetalObjectParameterValue, ICloneable<ISheetMetalObjectParameterValue>, System.ICloneable
    {
        /// <summary>
        /// The field is readonly, so a value object never changes after it is constructed. Clone
        /// and the parsing Create methods produce new objects instead.
        /// </summary>
        private readonly double value;

        /// <summary>
        /// Leaves the value at 0.0.
        /// </summary>
        protected SheetMetalObjectNumericParameterValue()
        {
        }

        protected SheetMetalObjectNumericParameterValue(double value)
        {
            this.value = value;
        }

        public double Value
        {
            get { return value; }
        }

        public abstract string Format(IUnits units);

        public abstract ISheetMetalObjectParameterValue Clone();

        /// <summary>
        /// The explicit interface version forwards to the typed Clone, so both clone paths produce
        /// the same result.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return Clone();
        }
    }

    [Serializable]
    public class SheetMetalObjectLengthParameterValue : SheetMetalObjectNumericParameterValue
    {

        /// <summary>
        /// Not callable from outside the class. The value stays 0.0.
        /// </summary>
        private SheetMetalObjectLengthParameterValue()
        {
        }

        public SheetMetalObjectLengthParameterValue(double value)
            : base(value)
        {
        }

        /// <summary>
        /// Every call uses the same fixed set of formatting options, so only the value and units
        /// vary.
        /// </summary>
        public override string Format(IUnits units)
        {
            return Length.Format(this.Value, units,
                Length.FormatOptions.DefaultAllowNegative,
                false, true, null, true, true, false
                );
        }

        public override ISheetMetalObjectParameterValue Clone()
        {
            return new SheetMetalObjectLengthParameterValue(Value);
        }

        /// <summary>
        /// Returns null instead of throwing when the text does not parse as a length in the given
        /// units.
        /// </summary>
        public static SheetMetalObjectLengthParameterValue Create(string value, IUnits units)
        {
            double length;
            if (!Length.Parse(value, units, out length))
                return null;

            return new SheetMetalObjectLengthParameterValue(length);
        }

        /// <summary>
        /// Only another length value, or a subclass of it, can be equal. The comparison goes
        /// through Accuracy.EqualLengths rather than using ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            var len = obj as SheetMetalObjectLengthParameterValue;
            if (len == null)
                return false;
            return Accuracy.EqualLengths(this.Value, len.Value);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }

    [Serializable]
    public class SheetMetalObjectAngleParameterValue : SheetMetalObjectNumericParameterValue
    {
        private SheetMetalObjectAngleParameterValue()
        {
        }

        public SheetMetalObjectAngleParameterValue(double value)
            : base(value)
        {
        }

        /// <summary>
        /// Unlike the length format, this passes only the value and the units, with no extra
        /// options.
        /// </summary>
        public override string Format(IUnits units)
        {
            return Angle.Format(this.Value, units);
        }

        public override ISheetMetalObjectParameterValue Clone()
        {
            return new SheetMetalObjectAngleParameterValue(Value);
        }

        /// <summary>
        /// Returns null instead of throwing when Angle.Parse rejects the text.
        /// </summary>
        public static SheetMetalObjectAngleParameterValue Create(string value, IUnits units)
        {
            double angle;
            if (!Angle.Parse(value, out angle))
                return null;

            return new SheetMetalObjectAngleParameterValue(angle);

        }

        /// <summary>
        /// Only another angle value, or a subclass of it, can be equal. A length holding the same
        /// number is never equal, and the comparison goes through Accuracy.EqualAngles.
        /// </summary>
        public override bool Equals(object obj)
        {
            var angle = obj as SheetMetalObjectAngleParameterValue;
            if (angle == null)
                return false;
            return Accuracy.EqualAngles(this.Value, angle.Value);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }

    #endregion
}
