/*
 * Holds leader-point definitions that keep an offset direction and a distance, and evaluated
 * annotation frames that can fall back on an alternative representation. The definition base
 * tracks both values with undo support, and its Start and End subclasses differ only in the
 * evaluation and serialization types they use. EvaluatedAnnotationFrameBase wraps every public
 * query around abstract core methods and a Fallback frame: when its own form cannot be copied or
 * evaluated, the fallback's result is used and the frame is flagged so later queries are routed to
 * the fallback. StubEvaluatedAnnotationFrame never succeeds by itself, so every result it produces
 * comes from its fallback chain.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using static OblaLio.Definition;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations {

    /// <summary>
    /// Base for directed jog leader points; both values feed EqualAttachments and are written by
    /// GetObjectData under the _v1 proxy type.
    /// </summary>
    [Serializable]
    public abstract class DirectedJogLeaderPointDef : AbstractJogLeaderPointDef, IDirectedJogLeaderPointDef {
        double distance;
        Direction offsetDirection;

        public DirectedJogLeaderPointDef(
            IDefinition parent, Direction offsetDirection, double distance) : base(parent) {
            this.offsetDirection = offsetDirection;
            this.distance = distance;
        }

        /// <summary>
        /// Copy constructor used by the subclasses' Clone; both fields are plain value copies.
        /// </summary>
        protected DirectedJogLeaderPointDef(DirectedJogLeaderPointDef other) : base(other) {
            this.offsetDirection = other.offsetDirection;
            this.distance = other.distance;
        }

        /// <summary>
        /// Narrows the base evaluation's return type; the cast relies on CreateEvaluation in each
        /// subclass building a matching directed point.
        /// </summary>
        public new IDirectedJogLeaderPoint GetEvaluation(IEvalContext context) {
            return (IDirectedJogLeaderPoint )base.GetEvaluation(context);
        }

        protected internal DirectedJogLeaderPointDef( IDeserializationProxy proxy ) : base( proxy ) {}

        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("distance", this.distance);
            info.AddValue("offsetDirection", this.offsetDirection);
            // Records the _v1 proxy type so deserialization goes through
            // DirectedJogLeaderPointDef_v1, which hands the stored values back via SetObjectData.
            DeserializationProxy.SetType(info, typeof(DirectedJogLeaderPointDef_v1));
        }

        /// <summary>
        /// Called with the proxy data after deserialization; it assigns the fields directly, with
        /// no Backup, so this restore creates no undo step.
        /// </summary>
        internal void SetObjectData(DirectedJogLeaderPointDef_v1 data) {
            this.distance = data.distance;
            this.offsetDirection = data.offsetDirection;
        }

        public double Distance {
            get { return this.distance; }
            // A value within Accuracy.EqualDoubles of the current one is ignored, so no backup is
            // made for a no-op edit; otherwise Backup runs before the write so undo can restore
            // the old distance.
            set {
                if (Accuracy.EqualDoubles(this.distance, value))
                    return;

                this.Backup();
                this.distance = value;
            }
        }

        public Direction OffsetDirection {
            get { return this.offsetDirection; }
            // Every assignment throws, so callers must say whether the direction came from the
            // user or from a calculation.
            set { throw Error.UnexpectedCaseException("use SaveUserOffsetDirection or SaveCalculatedOffsetDirection instead"); }
        }

        /// <summary>
        /// User edit path: it goes through the normal Backup, like Distance, and does nothing if
        /// the direction is unchanged.
        /// </summary>
        public void SaveUserOffsetDirection(Direction offsetDirection) {
            if (this.offsetDirection == offsetDirection)
                return;

            this.Backup();
            this.offsetDirection = offsetDirection;
        }

        /// <summary>
        /// Undo step for calculated directions: it snapshots the definition's direction when it is
        /// constructed, and Apply writes that snapshot back.
        /// </summary>
        class UndoLastCalculatedOffsetDirection : BackupDefinition<DirectedJogLeaderPointDef> {
            Direction offsetDirection;

            public UndoLastCalculatedOffsetDirection(IDocument doc, DirectedJogLeaderPointDef def) : base(doc, def) {
                this.offsetDirection = def.offsetDirection;
            }

            /// <summary>
            /// Builds a new action from the direction the definition holds at the moment of the
            /// call, which becomes the value a later redo restores.
            /// </summary>
            public override IUndoAction GetRedoAction() {
                return new UndoLastCalculatedOffsetDirection(Document, Definition);
            }

            public override void Apply() {
                Definition.offsetDirection = this.offsetDirection;
            }
        }

        /// <summary>
        /// The undo action is created before the assignment so it captures the old direction, and
        /// it is tagged CalculatedValueChange rather than recorded through Backup.
        /// </summary>
        public void SaveCalculatedOffsetDirection(Direction offsetDirection) {
            if (this.offsetDirection == offsetDirection)
                return;

            UndoManagerBase.Instance.AddUndoAction(
                new UndoLastCalculatedOffsetDirection(this.Document, this),
                UndoActionType.CalculatedValueChange);
            this.offsetDirection = offsetDirection;
        }

        /// <summary>
        /// Two attachments match when they share the same parent reference, their distances are
        /// equal under Accuracy.EqualLengths and their directions are equal; for example distances
        /// 5.0 and 5.0 with the same parent and direction give true.
        /// </summary>
        public override bool EqualAttachments(IAnnotationLeaderPointDef other) {
            var dim = other as IDirectedJogLeaderPointDef;
            if (other == null)
                return false;
            if (other.Parent != base.IDefinition.Parent)
                return false;
            if (!Accuracy.EqualLengths(this.distance, dim.Distance) || this.offsetDirection != dim.OffsetDirection)
                return false;
            return true;
        }
    }

    /// <summary>
    /// Start variant; it adds no state and exists to pick the start evaluation type and its own
    /// serialization proxy.
    /// </summary>
    [Serializable]
    public class StartDirectedJogLeaderPointDef : DirectedJogLeaderPointDef, IStartDirectedJogLeaderPointDef {

        public StartDirectedJogLeaderPointDef(
            IDefinition parent, Direction offsetDirection, double distance) : base(parent, offsetDirection, distance) {
        }

        protected  StartDirectedJogLeaderPointDef(StartDirectedJogLeaderPointDef other) : base(other) {
        }

        public new IStartDirectedJogLeaderPoint GetEvaluation(IEvalContext context) {
            return (IStartDirectedJogLeaderPoint )base.GetEvaluation(context);
        }

        /// <summary>
        /// Sealed so every start definition evaluates to a StartDirectedJogLeaderPoint, which the
        /// GetEvaluation cast above depends on.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
            return new StartDirectedJogLeaderPoint(context, this);
        }

        public sealed override IDefinition Clone() {
            return new StartDirectedJogLeaderPointDef(this);
        }

        protected internal StartDirectedJogLeaderPointDef( IDeserializationProxy proxy ) : base( proxy ) {}

        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(StartDirectedJogLeaderPointDef_v1));
        }

        /// <summary>
        /// Nothing to restore here, since the base SetObjectData handles distance and direction.
        /// </summary>
        internal void SetObjectData(StartDirectedJogLeaderPointDef_v1 data) { }

        /// <summary>
        /// Rejects an end point before the shared comparison, so a start point never matches an end
        /// point with the same values.
        /// </summary>
        public override bool EqualAttachments(IAnnotationLeaderPointDef other) {
            if (!(other is IStartDirectedJogLeaderPointDef))
                return false;

            return base.EqualAttachments(other);
        }
    }

    /// <summary>
    /// End variant, mirroring the start class with the end evaluation and proxy types.
    /// </summary>
    [Serializable]
    public class EndDirectedJogLeaderPointDef : DirectedJogLeaderPointDef, IEndDirectedJogLeaderPointDef {

        public EndDirectedJogLeaderPointDef(
            IDefinition parent, Direction offsetDirection, double distance) : base(parent, offsetDirection, distance) {
        }

        protected EndDirectedJogLeaderPointDef(EndDirectedJogLeaderPointDef other) : base(other) {
        }

        public new IEndDirectedJogLeaderPoint GetEvaluation(IEvalContext context) {
            return (IEndDirectedJogLeaderPoint )base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
            return new EndDirectedJogLeaderPoint(context, this);
        }

        public sealed override IDefinition Clone() {
            return new EndDirectedJogLeaderPointDef(this);
        }

        protected internal EndDirectedJogLeaderPointDef( IDeserializationProxy proxy ) : base( proxy ) {}

        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(EndDirectedJogLeaderPointDef_v1));
        }
        
        internal void SetObjectData(EndDirectedJogLeaderPointDef_v1 data) { }
        
        /// <summary>
        /// The type check keeps start and end attachments from ever comparing equal.
        /// </summary>
        public override bool EqualAttachments(IAnnotationLeaderPointDef other) {
            if (!(other is IEndDirectedJogLeaderPointDef))
                return false;

            return base.EqualAttachments(other);
        }
    }

    /// <summary>
    /// The abstract members supply the concrete behaviour; the public methods add fallback handling
    /// on top of them.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public abstract class EvaluatedAnnotationFrameBase : ExtensibleBase, IEvaluatedAnnotationFrame {
        /// <summary>
        /// Alternative frame used when this one cannot produce a result; it is cloned on copy and
        /// merged into Determinants.
        /// </summary>
        IEvaluatedAnnotationFrame fallback;
        /// <summary>
        /// Only true or null are stored through IsFallbackActive; null reads as inactive.
        /// </summary>
        bool? fallbackActive;
        /// <summary>
        /// Compared against BuildVersion.MajorReleaseVersions to choose between older and current
        /// behaviour.
        /// </summary>
        int createdInVersion;

        protected abstract bool IsRelativeToReferenceCore(IAnnotation owner);
        protected abstract bool CanBeRotatedCore(IAnnotation owner);
        protected abstract bool CanBeTranslatedCore(IAnnotation owner);

        protected abstract EvaluatedAnnotationFrameBase DoCopyAndSetForm(
            IFrame frame, IAnnotation owner, double? selectionEps);
        protected abstract IFrame DoGetEvaluatedObject(IAnnotation parent);
        public abstract bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy);
        public abstract bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy);

        protected EvaluatedAnnotationFrameBase() {
            this.createdInVersion = 600;
        }

        /// <summary>
        /// Deserialization does not run the constructor, so this sets 0 before the stored data is
        /// applied; a frame left at 0 stays below the Release180Dev checks.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void OnDeserializing(System.Runtime.Serialization.StreamingContext context) {
            this.createdInVersion = 0;
        }

        /// <summary>
        /// The fallback is deep-cloned rather than shared, so changing a copy's fallback chain does
        /// not affect the original; the creation version is kept as is.
        /// </summary>
        protected EvaluatedAnnotationFrameBase(EvaluatedAnnotationFrameBase other) : base(other) {
            if (other != null) {
                if (other.Fallback != null)
                    this.fallback = ((ICloneable<IEvaluatedAnnotationFrame>)other.Fallback).Clone();
                this.createdInVersion = other.createdInVersion;
            }
        }

        /// <summary>
        /// Null inputs count as empty, and if either side is empty the other is returned unchanged.
        /// Otherwise items are merged in order, list1 first, with nulls and duplicates skipped: [a,
        /// b] and [b, c] give [a, b, c]. Contains is a linear search, so the merge grows
        /// quadratically with size.
        /// </summary>
        protected static ICollection<IEvaluation> CombineDeterminantCollections(ICollection<IEvaluation> list1, ICollection<IEvaluation> list2) {
            if (list1 == null)
                list1 = EmptyCollection<IEvaluation>.Default;
            if (list2 == null)
                list2 = EmptyCollection<IEvaluation>.Default;
            if (list1.Count < 1)
                return list2; 
            if (list2.Count < 1)
                return list1;
            var list = new LazyList<IEvaluation>();
            foreach (IEvaluation item in OblaLio.Collections.Walk.Over(list1, list2)) {
                if (item != null && list.Contains(item) == false)
                    list.Add(item);
            }
            return list.List;
        }

        protected BuildVersion.MajorReleaseVersions CreatedInVersion {
            get { return (BuildVersion.MajorReleaseVersions)this.createdInVersion; }
        }

        /// <summary>
        /// False whenever the legacy check passes for its argument; otherwise only frames whose
        /// creation version reaches Release180Dev use the nominal text box.
        /// </summary>
        public bool UseNominalTextBox {
            get {
                if (LegacyBehavior.IsLegacy(1.216))
                    return false;
                return CreatedInVersion >= BuildVersion.MajorReleaseVersions.Release180Dev;
            }
        }

        /// <summary>
        /// Default returns null, which tells CopyAndSetForm that no updated representation exists.
        /// </summary>
        protected virtual IEvaluatedAnnotationFrame GetUpdatedRepresentation(IFrame frame, IAnnotation owner) {
            return null;
        }

        protected virtual ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent) {
            return EmptyCollection<IEvaluation>.Default;
        }

        public virtual bool IsValid(IDocument doc) {
            return true;
        }

        public virtual bool Update(IAnnotationDef def) {
            return true;
        }
        
        public virtual bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant) {
            return false;
        }

        /// <summary>
        /// Matching is by runtime type plus SameXmlUnknownData; subclasses override to compare
        /// their own state.
        /// </summary>
        public virtual bool Equals(IEvaluatedAnnotationFrame other) {
            if (object.ReferenceEquals(this, other))
                return true;
            if (other == null)
                return false;
            if (this.GetType() != other.GetType())
                return false;
            return this.SameXmlUnknownData(other);
        }

        public virtual bool Equivalent(IDerivedObject other) {
            return this.Equals(other as IEvaluatedAnnotationFrame);
        }

        /// <summary>
        /// Returns this typed as the interface, so the Clone casts below dispatch through the
        /// interface mapping.
        /// </summary>
        private IEvaluatedAnnotationFrame IEvaluatedAnnotationFrame {
            get { return this; }
        }

        /// <summary>
        /// The base cannot clone itself; subclasses must supply the interface's Clone, as the stub
        /// does, or every copy path here throws.
        /// </summary>
        IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone() {
            throw Error.AbstractMemberException(this);
        }

        public bool Equals(IEvaluatedObject<IAnnotation> other) {
            return this.Equals(other as IEvaluatedAnnotationFrame);
        }

        protected IEvaluatedAnnotationFrame Fallback {
            get { return this.fallback; }
            set { this.fallback = value; }
        }

        /// <summary>
        /// Setting false clears the flag to null instead of storing false.
        /// </summary>
        bool IsFallbackActive {
            get { return fallbackActive.HasValue && fallbackActive.Value; }
            set {
                if (value)
                    fallbackActive = true;
                else
                    fallbackActive = null;
            }
        }

        public virtual void OnAnnotationUpdatedOutsideCommand(IAnnotation owner) {
            return;
        }

        public virtual void OnAnnotationUpdated(IAnnotation owner) {
            return;
        }

        public IEvaluatedAnnotationFrame CopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps) {

            return CopyAndSetForm(frame, owner, selectionEps, false);

        }

        /// <summary>
        /// If the frame predates Release180Dev, a clone given the default constructor's version is
        /// tried first. When that clone reaches Release180Dev the whole call is repeated on it, and
        /// the recursion ends because the clone no longer takes this branch.
        /// </summary>
        public IEvaluatedAnnotationFrame CopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps, bool updateSchema) {
            if (CreatedInVersion < BuildVersion.MajorReleaseVersions.Release180Dev) {
                // the clone will inherit the version of the source
                var clone = (EvaluatedAnnotationFrameBase)((ICloneable<IEvaluatedAnnotationFrame>)this.IEvaluatedAnnotationFrame).Clone();
                // treat the clone as new. i.e. allow it to update
                clone.createdInVersion = 600;
                // when designer creates a schemaless def it should behave latest major release
                if (clone.CreatedInVersion >= BuildVersion.MajorReleaseVersions.Release180Dev)
                    return clone.CopyAndSetForm(frame, owner, selectionEps, updateSchema);                
            }

            IEvaluatedAnnotationFrame copy = null; 

            // A schema update is used only if it produces a frame of a different type from this
            // one; a result that is this object or has this type is discarded.
            if (updateSchema) {
                copy = this.GetUpdatedRepresentation(frame, owner);
                if (copy != null && ((object)copy == this || copy.GetType() == this.GetType()))
                    copy = null;
                if (copy != null) {
                    // copy is any new type other than stub
                    EvaluatedAnnotationFrameBase copyBase = copy as EvaluatedAnnotationFrameBase;
                    // Walks the new frame's fallback chain and hangs a plain copy of this frame at
                    // the first empty slot, so the older form remains available. The walk stops
                    // early if the chain already holds this frame or its type, which keeps the
                    // same representation from being added twice.
                    if (!(copyBase is StubEvaluatedAnnotationFrame)) {
                        // create stub fallbacks for all copys in the chain
                        while (copyBase != null) {
                            if (copyBase.Fallback == null) {
                                copyBase.Fallback = this.CopyAndSetForm(frame, owner, selectionEps);
                                break;
                            } 
                            if (copyBase.Fallback == this 
                                || copyBase.Fallback.GetType() == this.GetType())
                                break;

                            copyBase = copyBase.Fallback as EvaluatedAnnotationFrameBase;
                        }
                    }
                                    
                }
            }

            // Without a usable schema update, the subclass builds the copy itself.
            if (copy == null) 
                copy = this.DoCopyAndSetForm(frame, owner, selectionEps);

            if (copy != null) {
                var copyBase = copy as EvaluatedAnnotationFrameBase;

                // A successful copy that has no fallback of its own inherits this frame's
                // fallback, shared rather than cloned.
                if (copyBase.Fallback == null && this.Fallback != null) {
                    // attach the fallback to the successfully designed copy
                    copyBase.Fallback = this.Fallback;
                }
                return copy;
            }

            // fallback
            if (this.Fallback != null) {
                var fallbackCopy = this.Fallback.CopyAndSetForm(frame, owner, selectionEps);
                if (fallbackCopy != null) {
                    var thisCopy = (EvaluatedAnnotationFrameBase)((ICloneable<IEvaluatedAnnotationFrame>)this.IEvaluatedAnnotationFrame).Clone();
                    thisCopy.Fallback = fallbackCopy;
                    thisCopy.fallbackActive = true;
                    return thisCopy;
                }
            }
            return null;
        }

        /// <summary>
        /// Own evaluation takes priority; on success the flag is cleared and the fallback is
        /// re-copied onto the new frame so it follows the same geometry. If that copy returns null,
        /// the fallback is dropped.
        /// </summary>
        public IFrame EvaluatedObject(IAnnotation parent) {

            if (parent == null)
                return null;

            IFrame frame = this.DoGetEvaluatedObject(parent);
            if (frame != null) { // this.EvaluatedObject succeeded
                IsFallbackActive = false;
                if (this.Fallback != null) {
                    this.Fallback = Fallback.CopyAndSetForm(frame, parent, null);
                }
                return frame;
            }
            // On failure the fallback's evaluation is used and the flag is set, which redirects
            // IsRelativeToReference, CanBeRotated and CanBeTranslated.
            if (this.Fallback != null) { // this.EvaluatedObject failed, but Fallback succedeed
                frame = Fallback.EvaluatedObject(parent);
                if (frame != null) {
                    IsFallbackActive = true;
                    return frame;
                }
            }
            return null;
        }

        IEvaluatedFrame<IAnnotation> IEvaluatedFrame<IAnnotation>.CopyAndSetForm(IFrame frame, IAnnotation parent, double? selectionEps) {
            return CopyAndSetForm(frame, parent, selectionEps);
        }

        object IEvaluatedObject<IAnnotation>.EvaluatedObject(IAnnotation owner) {
            return EvaluatedObject(owner);
        }

        /// <summary>
        /// These four overloads adapt the abstract remap methods to the wider out-parameter types
        /// of the generic interfaces.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedObject<IAnnotation> copy) {
            IEvaluatedAnnotationFrame tempCopy;
            bool res = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out tempCopy);
            copy = tempCopy;
            return res;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedObject<IAnnotation> copy) {
            IEvaluatedAnnotationFrame tempCopy;
            bool res = this.TryCreateRemappedCopy(remapDelegate, out tempCopy);
            copy = tempCopy;
            return res;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedFrame<IAnnotation> copy) {
            IEvaluatedAnnotationFrame tempCopy;
            bool res = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out tempCopy);
            copy = tempCopy;
            return res;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedFrame<IAnnotation> copy) {
            IEvaluatedAnnotationFrame tempCopy;
            bool res = this.TryCreateRemappedCopy(remapDelegate, out tempCopy);
            copy = tempCopy;
            return res;
        }

        /// <summary>
        /// A null result from the subclass counts as empty; with a fallback present, its
        /// determinants are merged in so a change to either side's inputs is reported.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IAnnotation owner) {
            ICollection<IEvaluation> evals = this.DoGetDeterminants(owner);
            if (evals == null)
                evals = EmptyCollection<IEvaluation>.Default;
            if (this.Fallback == null)
                return evals;
            ICollection<IEvaluation> evalsF = Fallback.Determinants(owner);
            return CombineDeterminantCollections(evals, evalsF);
        }

        object ICloneable.Clone() {
            return ((ICloneable<IEvaluatedAnnotationFrame>)this.IEvaluatedAnnotationFrame).Clone();
        }

        /// <summary>
        /// While the fallback is active its answer is used, because the frame actually shown came
        /// from it; the same rule holds for rotation and translation.
        /// </summary>
        public bool IsRelativeToReference(IAnnotation owner) {
            if (fallback != null && IsFallbackActive)
                return fallback.IsRelativeToReference(owner);
            return IsRelativeToReferenceCore(owner);
        }

        public bool CanBeRotated(IAnnotation owner) {
            if (fallback != null && IsFallbackActive)
                return fallback.CanBeRotated(owner);
            return CanBeRotatedCore(owner);
        }

        public bool CanBeTranslated(IAnnotation owner) {
            if (fallback != null && IsFallbackActive)
                return fallback.CanBeTranslated(owner);
            return CanBeTranslatedCore(owner);
        }

    }

    /// <summary>
    /// Placeholder frame that never evaluates or copies by itself, so all its results come from its
    /// fallback chain.
    /// </summary>
    internal class StubEvaluatedAnnotationFrame : EvaluatedAnnotationFrameBase, IEvaluatedAnnotationFrame {
        protected StubEvaluatedAnnotationFrame() { }

        protected  StubEvaluatedAnnotationFrame(StubEvaluatedAnnotationFrame other) : base(other) {
        }

        /// <summary>
        /// Follows a chain of stubs to its end: stub to stub to a real frame gives true, and stub
        /// to stub to nothing gives false.
        /// </summary>
        public bool HasActiveFallback {
            get {
                if (this.Fallback == null)
                    return false;
                var fallbackAsStub = this.Fallback as StubEvaluatedAnnotationFrame;
                if (fallbackAsStub == null)
                    return true;
                return fallbackAsStub.HasActiveFallback;
            }
        }

        /// <summary>
        /// With updateSchema set, the fallback is asked for its updated form, so a stub can be
        /// replaced by a real frame through CopyAndSetForm.
        /// </summary>
        protected override IEvaluatedAnnotationFrame GetUpdatedRepresentation(IFrame frame, IAnnotation owner) {
            if (this.Fallback != null  )                
                return this.Fallback.CopyAndSetForm(frame, owner, null, true);
            return null;
        }

        /// <summary>
        /// Returning null makes CopyAndSetForm try the fallback path instead.
        /// </summary>
        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(
            IFrame frame, IAnnotation owner, double? selectionEps) {
            return null;
        }

        /// <summary>
        /// Returning null makes EvaluatedObject use the fallback and mark it active.
        /// </summary>
        protected override IFrame DoGetEvaluatedObject(IAnnotation parent) {
            return null;
        }

        /// <summary>
        /// Remapping always fails for a stub, and the out value is set by TryGetHelper.Failed.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy) {
            return TryGetHelper.Failed(out copy);
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy) {
            return TryGetHelper.Failed(out copy);
        }

        /// <summary>
        /// A stub is never reported as valid for a document, whatever its fallback.
        /// </summary>
        public override bool IsValid(IDocument doc) {
            return false;
        }

        public override bool Update(IAnnotationDef def) {
            if (!base.Update(def))
                return false;
            return true;
        }

        /// <summary>
        /// Supplies the clone the base requires, so the base copy paths can duplicate a stub
        /// together with its fallback.
        /// </summary>
        public IEvaluatedAnnotationFrame Clone() {
            return new StubEvaluatedAnnotationFrame(this);
        }
      
        /// <summary>
        /// All three core answers are false; they are reached only when no fallback is active.
        /// </summary>
        protected override bool IsRelativeToReferenceCore(IAnnotation owner) {
            return false;
        }

        protected override bool CanBeRotatedCore(IAnnotation owner) {
            return false;
        }

        protected override bool CanBeTranslatedCore(IAnnotation owner) {
            return false;
        }
    }
}
