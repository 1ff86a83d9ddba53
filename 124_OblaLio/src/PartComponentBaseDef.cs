/*
 * Base class for part-component definitions. It reports document, id, backup and source changes to
 * one shared update-state tracker, and static getters expose that tracker's states. Each lifecycle
 * override calls the base method first and then notifies the tracker. SetSource is the exception:
 * its tracker calls wrap the base call. The anyInSessionEver flag is set only by the tracker's
 * constructor. Until then every static getter returns DefinitionGlobalUpdateState.Empty without
 * reading the tracker.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio {
  [Serializable]
  public abstract class PartComponentBaseDef : TransformInstanceDef, IPartComponentDef, IUsageCountUser {
    [NonSerialized]
    static protected volatile bool anyInSessionEver = false;

    protected sealed class GlobalUpdateStateTracker : InstanceDef.InstanceDefGlobalUpdateStateTracker<IComponentDef> {
      /// <summary>
      /// Building the tracker is the one place that sets anyInSessionEver, so the getters below
      /// read the tracker only after it exists.
      /// </summary>
      GlobalUpdateStateTracker() {
        anyInSessionEver = true;
      }
      static public GlobalUpdateStateTracker Instance {
        get { return Singleton<GlobalUpdateStateTracker>.Instance; }
      }
    }

    protected abstract string SourceRelationshipType { get; }

    protected PartComponentBaseDef(IDefinition parent, IMoniker<IEvaluation> source) : base(parent, source) { }
    protected PartComponentBaseDef(IDefinition parent, IMoniker<IEvaluation> source, ObjectId? partCompObjectId) : base(parent, source, partCompObjectId) { }
    protected PartComponentBaseDef(PartComponentBaseDef other) : base(other) { }

    static public DefinitionGlobalUpdateState GlobalUpdateState {
      // The flag is checked first, so reading this state does not touch
      // GlobalUpdateStateTracker.Instance while no tracker has been built.
      get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.UpdateState : DefinitionGlobalUpdateState.Empty; }
    }

    static public DefinitionGlobalUpdateState CreationUpdateState {
      get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.CreationUpdateState : DefinitionGlobalUpdateState.Empty; }
    }

    static public DefinitionGlobalUpdateState DeletionUpdateState {
      get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.DeletionUpdateState : DefinitionGlobalUpdateState.Empty; }
    }

    static public DefinitionGlobalUpdateState CreationOrDeletionUpdateState {
      get { return anyInSessionEver ? GlobalUpdateStateTracker.Instance.CreationOrDeletionUpdateState : DefinitionGlobalUpdateState.Empty; }
    }

    static public DefinitionGlobalUpdateState CreationOrDeletionOrSourceChangeUpdateState {
      get {
        if (!anyInSessionEver)
          return DefinitionGlobalUpdateState.Empty;

        var creationOrDeletion = GlobalUpdateStateTracker.Instance.CreationOrDeletionUpdateState;
        var sourceChange = GlobalUpdateStateTracker.Instance.SourceChangeUpdateState;

        // Returns the larger of the two states by the type's > operator. On a tie it returns
        // sourceChange, which equals the other value anyway.
        return creationOrDeletion > sourceChange ? creationOrDeletion : sourceChange;
      }
    }

    abstract public OblaLio.Geometry.Matrix Transform { get; }

    new public IPartComponent GetEvaluation(IEvalContext context) {
      return (IPartComponent)base.GetEvaluation(context);
    }

    IComponent IComponentDef.GetEvaluation(IEvalContext context) {
      return GetEvaluation(context);
    }

    public override IEvaluation CreateEvaluation(IEvalContext context) {
      return new Component(context, this);
    }

    public override string RelationshipType {
      get { return SourceRelationshipType; }
    }

    protected internal override void Added(IDocument doc) {
      base.Added(doc);
      GlobalUpdateStateTracker.Instance.OnAdded(doc);
    }

    protected internal override void DeleteUnmanagedData() {
      // Document is captured before base.DeleteUnmanagedData runs, so the tracker is told about
      // the document this definition had when the call began.
      var doc = Document;
      base.DeleteUnmanagedData();
      GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
    }

    protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc) {
      base.DocumentChanged(oldDoc, newDoc);
      GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
    }

    protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId) {
      base.AdjustObjectIds(convertOldIdToNewId);
      // The ids were rewritten in bulk, so the tracker gets one OnIdChanged for the current
      // Document, the same notice that IdChanged sends.
      GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
    }

    protected override void IdChanged(ObjectId oldId, ObjectId newId) {
      base.IdChanged(oldId, newId);
      GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
    }

    protected override void BackedUp() {
      base.BackedUp();
      GlobalUpdateStateTracker.Instance.OnModified(Document);
    }

    override protected void SetSource(IMoniker<IEvaluation> value) {
      // The finally block sends OnSourceModified even when base.SetSource throws, so the two
      // notices always come as a pair.
      GlobalUpdateStateTracker.Instance.OnSourceModifying();
      try {
        base.SetSource(value);
      } finally {
        GlobalUpdateStateTracker.Instance.OnSourceModified();
      }
    }

    protected internal PartComponentBaseDef(IDeserializationProxy proxy) : base(proxy) { }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);

      // This is set after the base's own SetType call, and derived overrides set theirs after this
      // one.
      DeserializationProxy.SetType(info, typeof(PartComponentDefBase_v1));
    }

    internal void SetObjectData(PartComponentDefBase_v1 data) { }
  }
}
