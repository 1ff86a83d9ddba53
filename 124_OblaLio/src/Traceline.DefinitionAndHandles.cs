/*
 * Holds a persisted traceline definition: two face reference monikers, optional segment length and
 * extreme-point overrides, an override segment list, a color, and a list of excluded assembly
 * configuration ids. Editing members skip no-op changes and call Backup before mutating state.
 * CreateEvaluation turns the definition into a Traceline evaluation. Handle monikers pair a
 * traceline moniker with a handle type and resolve by wrapping the resolved traceline in a
 * TracelineHandle, whose Position is read from the traceline's segments and whose Delete clears
 * the matching override. GetObjectData writes the fields, and SetObjectData reads them back from
 * TracelineDef_v1; OnDeserialization then drops configuration ids the parent part no longer has.
 */
#region
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

#endregion

namespace OblaLio {
    [Serializable]
    public class TracelineDef 
        : LayeredDefinitionWithUpdate
        , ISerializable
        , IDeserializationCallback
        , ITracelineDef
    {
        /// <summary>
        /// Rejects a null parent or a null reference moniker before storing anything. The color and
        /// the exclusion list start as null, and every null optional argument leaves its override
        /// unset.
        /// </summary>
        internal TracelineDef(IPartDef parent, IMoniker<INominalFace> firstReferenceMoniker, IMoniker<INominalFace> secondReferenceMoniker, IEnumerable<LineSegment> overrideSegments = null, double? firstSegmentLength = null, double? secondSegmentLength = null, double? secondToLastSegmentLength = null, double? lastSegmentLength = null, int? firstSegmentExtremePoint = null, int? lastSegmentExtremePoint = null)
            : base(parent) {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("firstReferenceMoniker", firstReferenceMoniker);
            Argument.IsNotNull("secondReferenceMoniker", secondReferenceMoniker);

            this.firstReferenceMoniker = firstReferenceMoniker;
            this.secondReferenceMoniker = secondReferenceMoniker;

            // A null sequence becomes an empty array, so Override and GetObjectData can iterate
            // overrideSegments without a null check.
            if (overrideSegments == null) {
                this.overrideSegments = new LineSegment[0];
            } 
            else {
                // The array is sized from Count() and then filled in enumeration order, so the
                // stored array is separate from the caller's collection.
                this.overrideSegments = new LineSegment[overrideSegments.Count()];
                var i = 0;
                foreach (var segment in overrideSegments)
                    this.overrideSegments[i++] = new LineSegment(segment, Matrix.Identity);
            }
            this.firstSegmentLength = firstSegmentLength;
            this.secondSegmentLength = secondSegmentLength;
            this.secondToLastSegmentLength = secondToLastSegmentLength;
            this.lastSegmentLength = lastSegmentLength;
            this.firstSegmentExtremePoint = firstSegmentExtremePoint;
            this.lastSegmentExtremePoint = lastSegmentExtremePoint;
        }

        /// <summary>
        /// Copy constructor behind Clone. It builds a new override array and a new exclusion list,
        /// so editing either on the clone leaves the source definition unchanged. The monikers and
        /// scalar overrides are assigned directly.
        /// </summary>
        protected TracelineDef(TracelineDef other)
            : base(other) {
            color = other.color;
            overrideSegments = new LineSegment[other.overrideSegments.Length];
            for (var i = 0; i < other.overrideSegments.Length; ++i)
                overrideSegments[i] = new LineSegment(other.overrideSegments[i], Matrix.Identity);
            firstReferenceMoniker = other.firstReferenceMoniker;
            secondReferenceMoniker = other.secondReferenceMoniker;
            firstSegmentLength = other.firstSegmentLength;
            secondSegmentLength = other.secondSegmentLength;
            secondToLastSegmentLength = other.secondToLastSegmentLength;
            lastSegmentLength = other.lastSegmentLength;
            firstSegmentExtremePoint = other.firstSegmentExtremePoint;
            lastSegmentExtremePoint = other.lastSegmentExtremePoint;
            notAffiliatedWith = other.notAffiliatedWith == null ? null : new List<Guid>(other.notAffiliatedWith);
        }

        /// <summary>
        /// Narrows the base evaluation to ITraceline; the evaluation itself is built by
        /// CreateEvaluation below.
        /// </summary>
        public new ITraceline GetEvaluation(IEvalContext context) {
            return (ITraceline)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context) {
            return new Traceline(context, this);
        }

        public override IDefinition Clone() {
            return new TracelineDef(this);
        }

        #region Update worker

        /// <summary>
        /// Every traceline definition shares this one static key of the default update worker
        /// without a post-update step, matching the worker that CreateDefinitionUpdateWorker
        /// creates.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey
            = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

        /// <summary>
        /// Update succeeds only when both reference monikers can be resolved in the owning
        /// document. Otherwise it returns false and changes no state.
        /// </summary>
        public override bool Update() {
            var document = Document;
            if (!firstReferenceMoniker.IsResolvable(document, this) ||
                !secondReferenceMoniker.IsResolvable(document, this))
                return false;
            return true;
        }

        /// <summary>
        /// The lock state, line style and line weight report fixed values, and writes to them are
        /// ignored; only LayerId below is forwarded.
        /// </summary>
        bool? IHasLayerDef.IsLocked { get => null; set { } }

        LineStyleId IHasLayerDef.LineStyleId { get => null; set { } }

        LineWeight IHasLayerDef.LineWeight { get => LineWeight.None; set { } }

        /// <summary>
        /// Reads fall back to black while no color is stored, so a getter on a nullable type still
        /// returns a value. Writing the value already stored, including null over null, returns
        /// before Backup.
        /// </summary>
        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get => color ?? Color.Black;
            set {
                if (color == value)
                    return;
                Backup();
                color = value;
            }
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Leaves every field unset; SetObjectData fills them once the v1 data has been read.
        /// </summary>
        protected internal TracelineDef(IDeserializationProxy proxy)
            : base(proxy) {
        }

        /// <summary>
        /// Each field is written under its own key. The exclusion list is written as an array, and
        /// only when it exists. SetType records TracelineDef_v1 as the type used to read this data
        /// back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);

            info.AddValue("color", color);
            info.AddValue("overrideSegments", overrideSegments);
            info.AddValue("firstReferenceMoniker", firstReferenceMoniker);
            info.AddValue("secondReferenceMoniker", secondReferenceMoniker);
            info.AddValue("firstSegmentLength", firstSegmentLength);
            info.AddValue("secondSegmentLength", secondSegmentLength);
            info.AddValue("secondToLastSegmentLength", secondToLastSegmentLength);
            info.AddValue("lastSegmentLength", lastSegmentLength);
            info.AddValue("firstSegmentExtremePoint", firstSegmentExtremePoint);
            info.AddValue("lastSegmentExtremePoint", lastSegmentExtremePoint);

            if (notAffiliatedWith != null)
                info.AddValue("notAffiliatedWith", notAffiliatedWith.ToArray());

            DeserializationProxy.SetType(info, typeof(TracelineDef_v1));
        }

        /// <summary>
        /// Restores every field from the v1 data object. The override array is taken as it is, not
        /// copied.
        /// </summary>
        internal void SetObjectData(TracelineDef_v1 data) {
            color = data.color;
            overrideSegments = data.overrideSegments;
            firstReferenceMoniker = data.firstReferenceMoniker;
            secondReferenceMoniker = data.secondReferenceMoniker;
            firstSegmentLength = data.firstSegmentLength;
            secondSegmentLength = data.secondSegmentLength;
            secondToLastSegmentLength = data.secondToLastSegmentLength;
            lastSegmentLength = data.lastSegmentLength;
            firstSegmentExtremePoint = data.firstSegmentExtremePoint;
            lastSegmentExtremePoint = data.lastSegmentExtremePoint;
            // An empty id array becomes null, which keeps the rule that the exclusion list is null
            // rather than empty. Reading Length here expects the v1 data to supply a non-null
            // array.
            notAffiliatedWith = data.notAffiliatedWith.Length == 0 ? null : new List<Guid>(data.notAffiliatedWith);
            DefinitionLogger<TracelineDef>.OnDefinitionEncountered();
        }

        /// <summary>
        /// Drops excluded ids whose configuration the parent part can no longer find. The ids are
        /// collected first and removed afterwards, because removing from a List while enumerating
        /// it throws.
        /// </summary>
        public void OnDeserialization(object sender) {
            if (notAffiliatedWith == null)
                return;
            List<Guid> removed = new List<Guid>();
            IAssemblyConfigurations assemblyPartDef = GetParent<IPartDef>();
            foreach (Guid assemblyConfigurationId in notAffiliatedWith) {
                IAssemblyConfiguration configuration;
                if (!assemblyPartDef.TryGetConfiguration(assemblyConfigurationId, out configuration))
                    removed.Add(assemblyConfigurationId);
            }
            foreach (Guid remove in removed)
                notAffiliatedWith.Remove(remove);
        }
        #endregion

        #region Data

        /// <summary>
        /// A null in any nullable field means that no override is stored. The length and
        /// extreme-point values are stored and compared as given, with no range check here.
        /// </summary>
        Color? color;
        LineSegment[] overrideSegments;
        IMoniker<INominalFace> firstReferenceMoniker;
        IMoniker<INominalFace> secondReferenceMoniker;
        double? firstSegmentLength;
        double? secondSegmentLength;
        double? secondToLastSegmentLength;
        double? lastSegmentLength;
        int? firstSegmentExtremePoint;
        int? lastSegmentExtremePoint;
        List<Guid> notAffiliatedWith;

        /// <summary>
        /// Yields the elements one at a time, so callers cannot cast the result back to the stored
        /// array and change it.
        /// </summary>
        public IEnumerable<LineSegment> Override {
            get {
                foreach (LineSegment segment in overrideSegments)
                    yield return segment;
            }
        }

        public IMoniker<INominalFace> FirstReferenceMoniker => firstReferenceMoniker;

        public IMoniker<INominalFace> SecondReferenceMoniker => secondReferenceMoniker;

        /// <summary>
        /// Always yields exactly two monikers: first, then second.
        /// </summary>
        public IEnumerable<IMoniker<INominalFace>> ReferenceMonikers {
            get {
                yield return firstReferenceMoniker;
                yield return secondReferenceMoniker;
            }
        }

        /// <summary>
        /// Setting null over null, or a value that Accuracy.EqualDoubles treats as equal, is a
        /// no-op without Backup. For example, 10.0 over 10.0 returns early, while null over 10.0
        /// backs up and clears the override.
        /// </summary>
        public double? FirstSegmentLength {
            get => firstSegmentLength;
            set {
                if (!firstSegmentLength.HasValue && !value.HasValue)
                    return;
                if (firstSegmentLength.HasValue && value.HasValue &&
                    Accuracy.EqualDoubles(firstSegmentLength.Value, value.Value))
                    return;
                Backup();
                firstSegmentLength = value;
            }
        }

        /// <summary>
        /// Uses the same no-op and Backup rules as FirstSegmentLength.
        /// </summary>
        public double? SecondSegmentLength {
            get => secondSegmentLength;
            set {
                if (!secondSegmentLength.HasValue && !value.HasValue)
                    return;
                if (secondSegmentLength.HasValue && value.HasValue &&
                    Accuracy.EqualDoubles(secondSegmentLength.Value, value.Value))
                    return;
                Backup();
                secondSegmentLength = value;
            }
        }

        /// <summary>
        /// Uses the same no-op and Backup rules as FirstSegmentLength.
        /// </summary>
        public double? SecondToLastSegmentLength {
            get => secondToLastSegmentLength;
            set {
                if (!secondToLastSegmentLength.HasValue && !value.HasValue)
                    return;
                if (secondToLastSegmentLength.HasValue && value.HasValue &&
                    Accuracy.EqualDoubles(secondToLastSegmentLength.Value, value.Value))
                    return;
                Backup();
                secondToLastSegmentLength = value;
            }
        }

        /// <summary>
        /// Uses the same no-op and Backup rules as FirstSegmentLength.
        /// </summary>
        public double? LastSegmentLength {
            get => lastSegmentLength;
            set {
                if (!lastSegmentLength.HasValue && !value.HasValue)
                    return;
                if (lastSegmentLength.HasValue && value.HasValue &&
                    Accuracy.EqualDoubles(lastSegmentLength.Value, value.Value))
                    return;
                Backup();
                lastSegmentLength = value;
            }
        }

        /// <summary>
        /// Same pattern as the length setters, but the integer values are compared exactly.
        /// </summary>
        public int? FirstSegmentExtremePoint {
            get => firstSegmentExtremePoint;
            set {
                if (!firstSegmentExtremePoint.HasValue && !value.HasValue)
                    return;
                if (firstSegmentExtremePoint.HasValue && value.HasValue &&
                    firstSegmentExtremePoint.Value == value.Value)
                    return;
                Backup();
                firstSegmentExtremePoint = value;
            }
        }

        /// <summary>
        /// Uses the same no-op and Backup rules as FirstSegmentExtremePoint.
        /// </summary>
        public int? LastSegmentExtremePoint {
            get => lastSegmentExtremePoint;
            set {
                if (!lastSegmentExtremePoint.HasValue && !value.HasValue)
                    return;
                if (lastSegmentExtremePoint.HasValue && value.HasValue &&
                    lastSegmentExtremePoint.Value == value.Value)
                    return;
                Backup();
                lastSegmentExtremePoint = value;
            }
        }

        /// <summary>
        /// Lazily yields the stored ids whose configuration the parent part still has, without
        /// changing the stored list. A null list yields nothing. The filtering runs again each time
        /// the result is enumerated.
        /// </summary>
        public IEnumerable<Guid> NotAffiliatedWith {
            get {
                if (notAffiliatedWith != null) {
                    List<Guid> removed = new List<Guid>();
                    IAssemblyConfigurations assemblyPartDef = GetParent<IPartDef>();
                    foreach (Guid assemblyConfigurationId in notAffiliatedWith) {
                        IAssemblyConfiguration configuration;
                        if (!assemblyPartDef.TryGetConfiguration(assemblyConfigurationId, out configuration))
                            removed.Add(assemblyConfigurationId);
                    }
                    foreach (Guid assemblyConfigurationId in notAffiliatedWith)
                        if (!removed.Contains(assemblyConfigurationId))
                            yield return assemblyConfigurationId;
                }
            }
        }

        /// <summary>
        /// Returns false when the id is not excluded. Otherwise it backs up, removes the id, and
        /// turns an emptied list back into null.
        /// </summary>
        public bool TryAffiliateWith(Guid assemblyConfigurationId) {
            if (notAffiliatedWith == null || !notAffiliatedWith.Contains(assemblyConfigurationId))
                return false;
            Backup();
            notAffiliatedWith.Remove(assemblyConfigurationId);
            if (notAffiliatedWith.Count == 0)
                notAffiliatedWith = null;
            return true;
        }

        /// <summary>
        /// Adds the id only when it is not already excluded and the parent part has a configuration
        /// with that id; only then does it call Backup. The finally block turns an empty list back
        /// into null on every exit path. For example, starting from null with an unknown id, the
        /// list is created, the method returns early, and the list goes back to null.
        /// </summary>
        public void RemoveAffiliationWith(Guid assemblyConfigurationId) {
            if (notAffiliatedWith == null)
                notAffiliatedWith = new List<Guid>();
            try {
                if (notAffiliatedWith.Contains(assemblyConfigurationId))
                    return;
                if (GetParent<IPartDef>().Configurations.All(configuration => configuration.Id != assemblyConfigurationId))
                    return;
                Backup();
                notAffiliatedWith.Add(assemblyConfigurationId);
            }
            finally {
                if (notAffiliatedWith.Count == 0)
                    notAffiliatedWith = null;
            }
        }

        /// <summary>
        /// Forwards the interface property to the definition's own LayerId.
        /// </summary>
        ObjectId IHasLayerDef.LayerId { get => LayerId; set => LayerId = value; }
        #endregion
    }
    #region Traceline handle monikers
    /// <summary>
    /// Identifies one handle by the moniker of its traceline plus the handle type. Equals and
    /// GetHashCode both use exactly these two parts.
    /// </summary>
    [Serializable]
    public class TracelineHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IMoniker<ITraceline> tracelineMoniker;
        TracelineHandleType type;

        public TracelineHandleMoniker(IMoniker<ITraceline> tracelineMoniker, TracelineHandleType type) {
            this.tracelineMoniker = tracelineMoniker;
            this.type = type;
        }

        /// <summary>
        /// Leaves both fields unset; HasInterDocRelationshipCore checks for a null traceline
        /// moniker for this reason.
        /// </summary>
        protected TracelineHandleMoniker() {

        }

        protected IMoniker<ITraceline> TracelineMoniker => tracelineMoniker;

        /// <summary>
        /// Only a moniker with the same evaluation type argument can be equal, and then only when
        /// both the traceline moniker and the type match.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as TracelineHandleMoniker<TEvaluation>;
            if (other is null)
                return false;
            return tracelineMoniker.Equals(other.tracelineMoniker) && type == other.type;
        }

        public override int GetHashCode() {
            return tracelineMoniker.GetHashCode() ^ type.GetHashCode();
        }

        public sealed override bool ResolvesTo(IEvaluation eval) {
            var obj = eval as ITracelineHandle;
            if (obj is null)
                return false;
            // Matches a handle whose parent traceline has this moniker and whose handle type
            // is the same.
            return obj.Parent.Moniker == tracelineMoniker && obj.Type == type;
        }

        /// <summary>
        /// Whether a handle can be resolved depends only on whether its traceline moniker can be
        /// resolved; the handle type plays no part.
        /// </summary>
        public sealed override bool IsDirectlyResolvable(IDocument doc, IDefinition def) {
            return tracelineMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore => !(tracelineMoniker is null) && tracelineMoniker.HasInterDocRelationship;

        public sealed override InterDocRelationship InterDocRelationship => tracelineMoniker.InterDocRelationship;

        /// <summary>
        /// Builds a new handle on every call. Handles compare by parent and type, so two resolves
        /// against the same traceline give equal handles. Returns null when the traceline does not
        /// resolve.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context) {
            var traceline = TracelineMoniker.Resolve(context);
            if (traceline == null)
                return null;
            return new TracelineHandle(traceline, type);
        }

        /// <summary>
        /// Wraps each surviving traceline in a handle of this moniker's type.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context) {
            return TracelineMoniker.ResolveSurvivors(context).ConvertAll<ITraceline, IEvaluation>(traceline => new TracelineHandle(traceline, type));
        }

        /// <summary>
        /// Only the evaluation type argument changes; the traceline moniker and the handle type
        /// carry over.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
            return new TracelineHandleMoniker<TOtherEvaluation>(TracelineMoniker, type);
        }
    }
    #endregion

    #region Traceline handle
#nullable enable
    /// <summary>
    /// A derived evaluation that stands for one editable point of a traceline, selected by its
    /// handle type.
    /// </summary>
    public class TracelineHandle : ImplicitEvaluation<ITracelineHandle>, ITracelineHandle {
        public TracelineHandle(ITraceline parent, TracelineHandleType type)
            : base(parent) {
            this.type = type;
        }

        /// <summary>
        /// The parent is fixed at construction; assigning it throws.
        /// </summary>
        public ITraceline Parent {
            get => (ITraceline)base.Parent!;
            set => throw ErrorNotSupported;
        }

        /// <summary>
        /// Two handles are equal when their parents compare equal with == and their types match.
        /// GetHashCode combines the same two values.
        /// </summary>
        public override bool Equals(object? obj) {
            if (!(obj is TracelineHandle))
                return false;
            TracelineHandle p2 = (TracelineHandle)obj;
            return p2.Parent == Parent && type == p2.type;
        }

        public override int GetHashCode() {
            return Parent.GetHashCode() ^ type.GetHashCode();
        }

        /// <summary>
        /// The moniker wraps the parent's target moniker, so the handle is found again by resolving
        /// its traceline and rebuilding the handle.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
            return new TracelineHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), type);
        }

        /// <summary>
        /// Adds the parent traceline's update state only while the parent is present and not
        /// deleted.
        /// </summary>
        public void RecordUpdateState(IUpdateState state) {
            base.RecordUpdateState(state);
            if (Parent != null && !((IDeleteStateProvider)Parent).IsDeleted)
                state.AddState(Parent!.UpdateState!);
        }
        public bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted;

        public override IOccurrence CreateOccurrence(IInstance instance) {
            return new TracelineHandleOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Clears the cached position and sets the flag, so the next read of Position computes it
        /// from the current segments.
        /// </summary>
        public void Update() {
            checkPosition = true;
            position = null;
        }

        /// <summary>
        /// Clears the parent override that this handle's type names, through the traceline's
        /// setters. For example, a FirstSegmentLength handle sets FirstSegmentLength to null.
        /// Nothing happens when the parent is not alive.
        /// </summary>
        public void Delete() {
            var traceline = Parent;
            if (!NominalHelper.IsAlive(traceline))
                return;
            switch (type) {
                case TracelineHandleType.FirstSegmentExtremePoint:
                    traceline.FirstSegmentExtremePoint = null;
                    break;
                case TracelineHandleType.FirstSegmentLength:
                    traceline.FirstSegmentLength = null;
                    break;
                case TracelineHandleType.SecondSegmentLength:
                    traceline.SecondSegmentLength = null;
                    break;
                case TracelineHandleType.SecondToLastSegmentLength:
                    traceline.SecondToLastSegmentLength = null;
                    break;
                case TracelineHandleType.LastSegmentLength:
                    traceline.LastSegmentLength = null;
                    break;
                case TracelineHandleType.LastSegmentExtremePoint:
                    traceline.LastSegmentExtremePoint = null;
                    break;
            }
        }

        public bool IsValid {
            get { return !((IDeleteStateProvider)Parent).IsDeleted; }
        }
        TracelineHandleType type;
        public TracelineHandleType Type => type;

        /// <summary>
        /// Cache for Position: checkPosition set to true means the value must be computed again
        /// from the segments on the next read.
        /// </summary>
        private Point3D? position = null;
        private bool checkPosition = true;
        /// <summary>
        /// The flag is cleared before the computation, so each read after Update computes the
        /// position at most once. Any segment count other than 3 or 5 leaves the position null.
        /// </summary>
        public Point3D? Position {
            get {
                if (checkPosition) {
                    checkPosition = false;
                    ITraceline traceline = Parent;
                    IConfigurable configurable = traceline.Parent.ConfigurableRoot;
                    List<LineSegment> segments = new List<LineSegment>(traceline.Segments(configurable, true));
                    // With three segments, only the ends of segment 0 and segment 2 are used. A
                    // SecondSegmentLength or SecondToLastSegmentLength handle stays null.
                    if (segments.Count == 3) {
                        switch (type) {
                            case TracelineHandleType.FirstSegmentExtremePoint:
                                position = segments[0].StartPoint;
                                break;
                            case TracelineHandleType.FirstSegmentLength:
                                position = segments[0].EndPoint;
                                break;
                            case TracelineHandleType.LastSegmentLength:
                                position = segments[2].StartPoint;
                                break;
                            case TracelineHandleType.LastSegmentExtremePoint:
                                position = segments[2].EndPoint;
                                break;
                        }
                    }
                    else if (segments.Count == 5) {
                        // With five segments, SecondSegmentLength maps to the end of segment 1,
                        // and SecondToLastSegmentLength to the start of segment 3. The outer
                        // handles use segments 0 and 4 as in the three-segment case.
                        switch (type) {
                            case TracelineHandleType.FirstSegmentExtremePoint:
                                position = segments[0].StartPoint;
                                break;
                            case TracelineHandleType.FirstSegmentLength:
                                position = segments[0].EndPoint;
                                break;
                            case TracelineHandleType.SecondSegmentLength:
                                position = segments[1].EndPoint;
                                break;
                            case TracelineHandleType.SecondToLastSegmentLength:
                                position = segments[3].StartPoint;
                                break;
                            case TracelineHandleType.LastSegmentLength:
                                position = segments[4].StartPoint;
                                break;
                            case TracelineHandleType.LastSegmentExtremePoint:
                                position = segments[4].EndPoint;
                                break;
                        }
                    }
                }
                // Returns the cached value, which may be null, without reading the segments again
                // until Update is called.
                return position;
            }
        }
    }
#nullable restore
    #endregion
}
