/*
 * Base class for definitions that live in a document and form a tree. Each definition stores its
 * own ObjectId, its parent's id and an ordered list of child ids, and it resolves real objects
 * through the document reached via its Family; a null family marks it deleted. Mutations go
 * through Backup, BackupIncremental or ForceBackup. These check locks, hand an undo action to the
 * document, stamp a fresh update state and record a change state, and nested undo action classes
 * restore the fields on undo and build their inverse for redo. Deletion, recovery, id
 * reassignment, identity takeover, merge-time child adoption and XML loading with stub replacement
 * all build on that path. Nested helpers keep per-type global update counters and wrap list,
 * dictionary and association fields so their edits are backed up too.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   
/// <summary>
/// Hierarchy links are held as ids, not references, so every parent or child access goes through
/// the owning document's lookup. That lookup uses whatever is registered under the id at that
/// moment.
/// </summary>
[Serializable]
  public abstract class Definition : ExtensibleBase
    , IReplayDefinition
    , IDefinitionParent
    , IDefinition
    , ICloneable
    , ISerializable
    , IHasDefinitionId
    , IXmlUnknownDataEventConsumer
  {
    /// <summary>
    /// Assigned by the document when the definition is added. It is later replaced only by
    /// AssumeId, SetId, SetIdNoBackup, AssumeIdentity, AdjustObjectIds, RemapContents and undo
    /// actions.
    /// </summary>
    [XmlAttribute("Id")] private ObjectId id;
    /// <summary>
    /// Empty for a root, and IsRoot tests exactly that. XML does not store it as an attribute;
    /// ConstructHierachy rebuilds it from element nesting, or SetObjectData copies it when
    /// SaveChildrenHierarchically is off.
    /// </summary>
    [XmlIgnore] private ObjectId parentId;
    /// <summary>
    /// Order matters, because BackupAddChild and BackupRemoveChild record positions by index and
    /// replay them on undo.
    /// </summary>
    [XmlIgnore] private LazyList<ObjectId> childIds;
    /// <summary>
    /// Holds the link to the document. Null means deleted: IsDeleted tests it and Document returns
    /// null through it.
    /// </summary>
    [XmlIgnore] private Family family;

    /// <summary>
    /// Field wrappers and mergeable backups check this. When it is false, they re-fetch the
    /// definition from the document by id instead of using the held instance.
    /// </summary>
    [NonSerialized] private bool isCurrent = true;

    [NonSerialized]
    private DefUpdateFlags updateFlags;

    /// <summary>
    /// Version stamp. ChangeUpdateState replaces it with a fresh value from the document on each
    /// backup that bumps the version, and BackupDefinition restores the captured value on undo.
    /// </summary>
    private ObjectId updateState;


    /// <summary>
    /// The copy constructor shows what a base clone carries: the same family, id, parent id and
    /// update state, and its own copy of the child id list.
    /// </summary>
    public abstract IDefinition Clone();

    public abstract IEvaluation CreateEvaluation(IEvalContext context);

    /// <summary>
    /// Equal ids do nothing. Otherwise the subclass hook runs first and the parent's ChildIdChanged
    /// runs second, but the parent call is skipped while the undo manager is rolling.
    /// </summary>
    private void OnIdChanged(ObjectId oldId, ObjectId newId)
    {
      while (true)
      {
        if (oldId != newId)
        {
          IdChanged(oldId, newId);

          if (!OblaLio.UndoManagerBase.Instance.IsRolling)
          {
            Definition parent = Parent as Definition;
            if (parent != null)
              parent.ChildIdChanged(oldId, newId);
          }
        }

        return;
      }
    }

    /// <summary>
    /// Moves this definition into doc, depth first: descendants found in oldDocDefinitionsList are
    /// moved before this one. A definition already contained in doc is left as it is. Otherwise a
    /// non-root is registered through SetDefinition, its family is pointed at doc and
    /// DocumentChanged fires.
    /// </summary>
    void IReplayDefinition.SetDocument(OblaLio.Document doc, IDictionary<ObjectId, IDefinition> oldDocDefinitionsList)
    {
      while (true)
      {
        // Captured before Family.Document is reassigned. Document reads through the family, so
        // afterwards it would already report the new document.
        IDocument oldDoc = Document;

        foreach (ObjectId defId in childIds)
        {
          IDefinition childDef;
          // Child ids missing from the old list are skipped, and their subtrees are not moved.
          if (oldDocDefinitionsList.TryGetValue(defId, out childDef))
          {
            IReplayDefinition replayChildDef = childDef as IReplayDefinition;
            replayChildDef?.SetDocument(doc, oldDocDefinitionsList);
          }
        }

        if (!doc.Definitions.Contains(this))
        {
          // Roots are not registered through SetDefinition; only their family is repointed.
          if (!IsRoot)
            ((IReplayDocument)doc).SetDefinition(this);

          Family.Document = doc;

          OnDocumentChanged(oldDoc, doc);
        }

        return;
      }
    }

    /// <summary>
    /// DocumentChanged fires only when both documents are non-null and different, so a move from or
    /// to null raises nothing.
    /// </summary>
    internal void OnDocumentChanged(IDocument oldDoc, IDocument newDoc)
    {
      if (ReferenceEquals(oldDoc, newDoc))
        return;
      if (oldDoc != null && newDoc != null)
        DocumentChanged(oldDoc, newDoc);
    }

    protected internal virtual void Added(IDocument doc)
    {
    }

    protected virtual void IdChanged(ObjectId oldId, ObjectId newId)
    {
    }

    protected virtual void ChildAdded(IDefinition child)
    {
    }

    /// <summary>
    /// originalIndex is the position the child held in childIds before RemoveChild took it out.
    /// </summary>
    protected virtual void ChildRemoved(IDefinition child, int originalIndex)
    {
    }

    /// <summary>
    /// oldOrder is a copy of the child id list taken before ReorderChildIds overwrote it.
    /// </summary>
    protected virtual void ChildrenReordered(IList<ObjectId> oldOrder)
    {
    }

    /// <summary>
    /// adoptedChildren holds only the ids that the merge-time AdoptChildren moved directly under
    /// this definition, not those merged into matching children.
    /// </summary>
    protected virtual void ChildrenAdopted(IDefinition other, IEnumerable<ObjectId> adoptedChildren)
    {
    }

    protected virtual void ChildIdChanged(ObjectId oldId, ObjectId newId)
    {
    }

    /// <summary>
    /// Visits the own id, then the parent id (empty for a root), then each child id in list order.
    /// Overrides can extend the walk to other ids their subclass holds.
    /// </summary>
    protected internal virtual void WalkObjectIds(Action<ObjectId> action)
    {
      action(id);
      action(parentId);
      foreach (ObjectId childId in childIds)
        action(childId);
    }

    /// <summary>
    /// The backup comes first so that undo can restore the prior ids. The converter is applied to
    /// every id, so it must hand back unchanged ids as they are. For example, with a converter
    /// mapping 5 to 9, parentId 5 becomes 9 and child id 7 stays 7.
    /// </summary>
    protected internal virtual void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
    {
      Backup();
      id = convertOldIdToNewId(id);
      parentId = convertOldIdToNewId(parentId);
      for (int i = 0; i < childIds.Count; i++)
        childIds[i] = convertOldIdToNewId(childIds[i]);
    }

    /// <summary>
    /// Move a definition from its original document to the new document being read
    /// </summary>
    /// <param name="newDoc"></param>
    /// <param name="newUpdateState"></param>
    public void Merge(Document newDoc, ObjectId newUpdateState)
    {
      // The definition is registered under its current id in the new document and takes
      // newUpdateState. No backup or lock check is done here.
      newDoc.RecordDefinition(this, this.id);
      this.updateState = newUpdateState;
    }

    /// <summary>
    /// This will be called before merges start, so that some definitions can be left out of the merge
    /// </summary>
    /// <param name="newDoc"></param>
    /// <returns></returns>
    protected internal virtual bool ShouldMerge(IDocument newDoc)
    {
      // By default every definition takes part in a merge.
      return true;
    }

    /// <summary>
    /// This will be called before any merges start, so all definitions are re-backed up
    /// Use this to remove some unmanaged data.  (i.e. preservation sets)
    /// that are handled in PrepareForMerge
    /// </summary>
    protected internal virtual void PrepareForMerge(IDocument newDoc)
    {
    }

    /// <summary>
    /// DeleteDefinition calls this after the delete undo action is recorded and before the document
    /// drops the entry, so the document is still reachable here.
    /// </summary>
    protected internal virtual void DeleteUnmanagedData()
    {
    }

    protected virtual void DocumentChanged(IDocument oldDoc, IDocument newDoc)
    {
    }

    /// <summary>
    /// Runs at the end of Backup, BackupIncremental and ForceBackup, after any update state change.
    /// It does not run when those methods return early.
    /// </summary>
    protected virtual void BackedUp()
    {
    }

    /// <summary>
    /// Family, id, parent id and update state are shared with the original, but the child id list
    /// is cloned, so removing children from the copy leaves the original's list intact. The copy
    /// starts with the same id and gets its own id only when the document assigns one, as
    /// CloneAndAdd does.
    /// </summary>
    protected Definition(Definition other)
      : base(other)
    {
      isCurrent = true;
      this.family = other.family;
      this.id = other.id;
      this.parentId = other.parentId;
      this.childIds = other.childIds.Clone();
      this.updateState = other.updateState;
    }

    /// this method replaces method usage like: (XDefinitionType)def.Clone(); def.Parent.AddChild(def); 
    public Definition CloneAndAdd()
    {
      while (true)
      {
        // Only childless definitions qualify: any child id makes this return null, and so does a
        // missing parent.
        if (childIds.Count > 0) return null;
        IDefinitionParent parent = Parent;
        if (parent == null) return null;

        IDocument doc = this.Document;

        // The clone starts with this definition's id. The document then assigns it a new one,
        // which also becomes its first update state, and its family is chosen before the parent
        // adds it.
        Definition def = (Definition) this.Clone();

        def.id = def.updateState = doc.AddDefinition(def);

        // Assign family
        def.Family = Family.IsFamilyHead(def) ? doc.CreateNestedFamily(parent.Family, def) : parent.Family;

        // Added last, once id and family are set, so the parent's backup and ChildAdded see a
        // fully registered child.
        parent.AddChild(def);

        return def;
      }
    }

    /// <summary>
    /// Like CloneAndAdd(), but children are allowed as long as every one of them is in
    /// skipChildIds, and the clone drops those ids. For example, with children {4, 6}, skip {4, 6}
    /// yields a childless clone and skip {4} returns null.
    /// </summary>
    public Definition CloneAndAdd(ICollection<ObjectId> skipChildIds)
    {
      while (true)
      {
        if (childIds.Count > 0)
        {
          foreach (ObjectId childId in childIds)
          {
            if (!skipChildIds.Contains(childId))
              return null;
          }
        }

        IDefinitionParent parent = Parent;
        if (parent == null) return null;

        IDocument doc = this.Document;

        Definition def = (Definition)this.Clone(skipChildIds);

        def.id = def.updateState = doc.AddDefinition(def);

        // Assign family
        def.Family = Family.IsFamilyHead(def) ? doc.CreateNestedFamily(parent.Family, def) : parent.Family;

        parent.AddChild(def);

        return def;
      }
    }

    /// <summary>
    /// Debug-only: because of the Conditional attribute, calls to this method are compiled out of
    /// release builds.
    /// </summary>
    [Conditional("DEBUG")]
    private static void AssertNotRolling(IDocument document)
    {
      Debug.Assert(!UndoManagerBase.Instance.IsRolling);
    }

    /// <summary>
    /// True while the XML loader's current document is this definition's document. Every backup
    /// method returns early then, so loading records no undo history.
    /// </summary>
    private bool IsDeserializing
    {
      get
      {
        Document.XmlDocument xmlDocument = OblaLio.Document.XmlDocument.Current;
        return xmlDocument != null && xmlDocument.Document == this.Document;
      }
    }

    public virtual bool OverrideLock
    {
      get { return false; }
      set { }
    }

    /// <summary>
    /// Only IsLockedNormally is consulted by ThrowIfLocked. This property is not read anywhere
    /// here.
    /// </summary>
    protected virtual bool IsLocked { get { return false; } }

    protected virtual bool IsLockedNormally { get { return false; } }


    protected internal void Backup()
    {
      // Full backup with no specific change; RecordChangeIfSupported turns the null into an
      // UnspecifiedChange.
      Backup(null);
    }

    private static void ThrowIfDocIsLocked(IDocument doc)
    {
      // The thread-local DisableLockedDocumentCheck flag bypasses only this document lock check.
      if (DisableLockedDocumentCheck)
        return;
      if (doc.IsLocked)
        throw new LockedException(Resources.CannotModifyLockedDocument);
    }

    /// <summary>
    /// The document lock is checked first, then the object lock. The object lock is not affected by
    /// DisableLockedDocumentCheck.
    /// </summary>
    public void ThrowIfLocked(IDocument doc)
    {
      ThrowIfDocIsLocked(doc);
      if (IsLockedNormally)
        throw new LockedException(Resources.CannotModifyLockedObject);
    }


    /// <summary>
    /// The order of the steps matters. A deleted or loading definition is skipped, and a lock
    /// throws before anything is recorded. The document then snapshots the unchanged state, and
    /// only after that are the update state bumped and the change recorded, so undo returns to the
    /// pre-edit values.
    /// </summary>
    protected void Backup(ChangeState change)
    {
      if (IsDeleted) return;
      IDocument doc = Document;
      if (IsDeserializing) return;
      ThrowIfLocked(doc);
      doc.BackupDefinition(this);
      ChangeUpdateState();
      RecordChangeIfSupported(change);

      BackedUp();
    }

    /// <summary>
    /// The undo action is passed as a factory, and the document decides what to do with it; this
    /// method does not build the action itself.
    /// </summary>
    protected void BackupIncremental<TDefinition>(Func<BackupDefinition<TDefinition>> createUndoAction)
      where TDefinition : Definition
    {
      BackupIncremental(createUndoAction, null);
    }

    protected void BackupIncremental<TDefinition>(Func<BackupDefinition<TDefinition>> createUndoAction, ChangeState change)
      where TDefinition : Definition
    {
      BackupIncremental(createUndoAction, change, true);
    }

    /// <summary>
    /// Unlike Backup, this has no IsDeleted guard. With bumpVersion false, the undo action is
    /// recorded without a new update state or change record, but BackedUp still runs.
    /// </summary>
    protected void BackupIncremental<TDefinition>(Func<BackupDefinition<TDefinition>> createUndoAction, ChangeState change, bool bumpVersion)
      where TDefinition : Definition
    {
      IDocument doc = this.Document;
      if (this.IsDeserializing)
        return;
      this.ThrowIfLocked(doc);
      doc.BackupDefinition(this, createUndoAction);
      if (bumpVersion)
      {
        this.ChangeUpdateState();
        this.RecordChangeIfSupported(change);
      }

      BackedUp();
    }

    /// <summary>
    /// Skips the lock check and uses the document's forced backup path. It is used where the
    /// definition changes id or family but counts as the same entity: SetId, AssumeId,
    /// AssumeIdentity and Recover.
    /// </summary>
    private void ForceBackup<TDefinition>(BackupDefinition<TDefinition> undoAction)
      where TDefinition : Definition
    {
      IDocument doc = this.Document;
      if (this.IsDeserializing)
        return;
      doc.ForceBackupDefinition(this, undoAction);
      this.ChangeUpdateState();
      this.RecordChangeIfSupported(null);

      BackedUp();
    }

    public void SetModified()
    {
      this.SetModified(null);
    }

    /// <summary>
    /// When the document already holds a minimal backup of this definition, only the change is
    /// recorded. Otherwise a BackupSetModified action is recorded incrementally. In both cases the
    /// update state is bumped at the end.
    /// </summary>
    public void SetModified(ChangeState change)
    {
      while (true)
      {
        IDocument doc = this.Document;
        if (doc.DefinitionIsMinimallyBackedUp(this))
        {
          RecordChangeIfSupported(change);
        }
        else
        {
          this.BackupIncremental(() => new BackupSetModified(doc, this), change);
        }

        this.ChangeUpdateState();
        return;
      }
    }

    /// <summary>
    /// Nothing is recorded unless the subclass exposes a non-null ChangeState. A null change
    /// becomes an UnspecifiedChange.
    /// </summary>
    private void RecordChangeIfSupported(ChangeState change)
    {
      if (this.SupportsChangeStates)
      {
        if (change == null)
          change = new UnspecifiedChange();
        this.RecordChange(change);
      }
    }

    protected bool SupportsChangeStates
    {
      get { return this.ChangeState != null; }
    }

    protected virtual void RecordChange(ChangeState change)
    {
    }

    /// <summary>
    /// The base returns null and ignores sets, so base definitions never record changes.
    /// BackupDefinition captures and restores the value through this property.
    /// </summary>
    public virtual ChangeState ChangeState
    {
      get { return null; }
      set { }
    }

    public IEnumerable<ChangeState> WalkChanges(ChangeState sinceState)
    {
      yield break;
    }

    /// <summary>
    /// Returns this typed as the interface, so CreateBackup calls the interface Clone.
    /// </summary>
    protected IDefinition IDefinition
    {
      get { return this; }
    }

    /// <summary>
    /// False for any document that is not a concrete Document, such as a derived one.
    /// </summary>
    protected internal bool InDocumentUpdate
    {
      get
      {
        Document doc = this.Document as Document;
        return doc != null && doc.InUpdate;
      }
    }

    #region TYPE UPDATE

    internal void ClearUpdateFlags()
    {
      this.updateFlags = DefUpdateFlags.None;
    }

    internal bool IsUpdating
    {
      get { return (this.updateFlags & DefUpdateFlags.BeingUpdated) != 0; }
    }

    internal void SetUpdating()
    {
      this.updateFlags |= DefUpdateFlags.BeingUpdated;
    }

    internal void ClearUpdating()
    {
      // Clears only the BeingUpdated bit and leaves both status bits as they are.
      this.updateFlags &= (DefUpdateFlags)(~DefUpdateFlags.BeingUpdated);
    }

    /// <summary>
    /// The getter tests SelfUpdated first, so it wins if both status bits are set. The setter
    /// clears both status bits and then sets at most one. For example, flags 0x5 (BeingUpdated and
    /// SelfAndParentUpdated) read as SelfAndParentUpdated, and setting NotUpdated leaves 0x1.
    /// </summary>
    internal DefUpdateStatus DefUpdateStatus
    {
      get
      {
        if ((updateFlags & DefUpdateFlags.SelfUpdated) == DefUpdateFlags.SelfUpdated)
          return DefUpdateStatus.SelfUpdated;
        if ((updateFlags & DefUpdateFlags.SelfAndParentUpdated) == DefUpdateFlags.SelfAndParentUpdated)
          return DefUpdateStatus.SelfAndParentUpdated;
        return DefUpdateStatus.NotUpdated;
      }
      set
      {
        updateFlags &= ~(DefUpdateFlags.SelfUpdated | DefUpdateFlags.SelfAndParentUpdated);
        if (value == DefUpdateStatus.SelfUpdated)
          updateFlags |= DefUpdateFlags.SelfUpdated;
        else if (value == DefUpdateStatus.SelfAndParentUpdated)
          updateFlags |= DefUpdateFlags.SelfAndParentUpdated;
      }
    }

    public bool IsCurrent
    {
      get { return isCurrent; }
      set { isCurrent = value; }
    }

    #endregion

    /// <summary>
    /// Root constructor. The lock check runs first, so nothing is registered in a locked document.
    /// The id returned by AddRoot doubles as the first update state, and the new root family is
    /// stamped with it.
    /// </summary>
    protected Definition(IDocument doc, DocSection section)
    {
      ThrowIfDocIsLocked(doc);
      this.parentId = ObjectId.Empty;
      this.id = this.updateState = doc.AddRoot(section, this);
      this.family = doc.CreateRootFamily(this);
      this.family.SetUpdateState(this.updateState);
      RecordChange(CreationState.Default);
    }

    /// <summary>
    /// Passing null lets the document choose the child's id.
    /// </summary>
    protected Definition(IDefinition parent)
      : this(parent, null)
    {
    }

    /// <summary>
    /// Child constructor: the parent's family supplies the document. The definition is registered
    /// (optionally under defObjectId) and gets a nested family if it heads one, otherwise it shares
    /// the parent's. The family is stamped before the backed-up AddChild appends it to the parent.
    /// </summary>
    protected Definition(IDefinition parent, ObjectId? defObjectId)
    {
      Family family = parent.Family;
      IDocument doc = family.Document;
      ThrowIfDocIsLocked(doc);
      this.parentId = parent.Id;
      this.id = this.updateState = doc.AddDefinition(this, defObjectId);
      this.family = Family.IsFamilyHead(this) ? doc.CreateNestedFamily(family, this) : family;
      this.family.SetUpdateState(this.updateState);
      ((IDefinitionParent) parent).AddChild(this);

      RecordChange(CreationState.Default);
    }

    /// <summary>
    /// Resumes a definition whose id and update state are already known, without creating undo
    /// entries. Registration and the parent link use the NoBackup variants, the parent's family is
    /// always shared and not re-stamped, and no creation change is recorded.
    /// </summary>
    protected Definition(IDefinition parent, ObjectId resumedObjectId, ObjectId resumedUpdateState)
    {
      Family family = parent.Family;
      IDocument doc = family.Document;
      ThrowIfDocIsLocked(doc);
      this.family = family;
      this.parentId = parent.Id;
      this.id = doc.AddDefinitionNoBackup(this, resumedObjectId);
      this.updateState = resumedUpdateState;
      ((IDefinitionParent)parent).AddChildNoBackup(this);
    }

    /// <summary>
    /// The same constant is used on every call, so all lightweight definitions share one update
    /// state value.
    /// </summary>
    internal void SetLightweight()
    {
      updateState = new ObjectId(0, int.MaxValue);
      family.SetLightweight();
    }

    public ObjectId UpdateState { get { return updateState; } }

    object ICloneable.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Filters only the clone's own copy of the child list, so the original keeps all its children.
    /// A null skipIds means no filtering.
    /// </summary>
    public IDefinition Clone(ICollection<ObjectId> skipIds)
    {
      for (; ; )
      {
        Definition def = (Definition)Clone();
        if (skipIds != null)
          foreach (ObjectId skipId in skipIds)
            def.childIds.Remove(skipId);

        return def;
      }
    }

    /// <summary>
    /// Default backup snapshot: a full clone through the interface Clone.
    /// </summary>
    protected internal virtual Definition CreateBackup()
    {
      return (Definition)IDefinition.Clone();
    }

    /// <summary>
    /// The base ignores copyUnmanagedData and always returns a full clone.
    /// </summary>
    protected internal virtual Definition Clone(bool copyUnmanagedData)
    {
      return (Definition)this.Clone();
    }

    #region Unmanaged Data

    public bool IsRoot
    {
      get { return this.parentId.IsEmpty; }
    }

    #endregion

    #region Delete/undo

    /// <summary>
    /// ThreadStatic fields must not rely on an initializer, because it runs for one thread only. So
    /// the flag is created lazily per thread by the property below.
    /// </summary>
    [ThreadStatic] 
    private static Flag disableLockedDocumentCheck;
    public static Flag DisableLockedDocumentCheck
    {
      get 
      { 
        return disableLockedDocumentCheck ??
               (disableLockedDocumentCheck = new Flag(false));
      }
    }

    [ThreadStatic] 
    private static Flag deleteInProgress;
    /// <summary>
    /// True on this thread while a top-level UnhookAndDelete is running, which lets nested Delete
    /// calls and HandleDeleteCompleted detect that they are inside one.
    /// </summary>
    private static Flag DeleteInProgress
    {
      get
      {
        return deleteInProgress ??
               (deleteInProgress = new Flag(false));
      }
    }

    public void Delete()
    {
      while (true)
      {
        // Inside a running delete (a child reached from DeepDelete), the subtree is deleted
        // without unhooking from the parent, whose own list is being walked. Otherwise this is a
        // top-level delete that first leaves its parent.
        if (DeleteInProgress)
          DeepDelete();
        else
          UnhookAndDelete(null);

        Document?.ChangedDefinitions.Add(this);
        return;
      }
    }

    /// <summary>
    /// With no delete running on this thread, the action runs immediately. Otherwise it is queued
    /// and runs after the outermost UnhookAndDelete finishes.
    /// </summary>
    public static void HandleDeleteCompleted(Action action)
    {
      if (!DeleteInProgress)
        action();
      else
        deleteCompletedHandlers.Add(action);
    }

    [ThreadStatic]
    private static LazyList<Action> deleteCompletedHandlers;

    /// <summary>
    /// Runs the queue first in, first out. The count is re-read on each pass, so handlers queued by
    /// a running handler also run here. The DeleteInProgress flag is already cleared by then, so a
    /// handler that calls HandleDeleteCompleted runs its action at once.
    /// </summary>
    private static void DeleteCompleted()
    {
      while (deleteCompletedHandlers.Count > 0)
      {
        Action item = deleteCompletedHandlers[0];
        deleteCompletedHandlers.RemoveAt(0);
        item();
      }
    }

    /// <summary>
    /// Set only while UnhookAndDelete runs DeepDelete. Each definition deleted in that span, nested
    /// ones included, is added to it.
    /// </summary>
    [ThreadStatic]
    private static RecoveryData recoveryInProgress;

    /// <summary>
    /// The returned data lets Recover restore the deleted subtree under its old parent.
    /// </summary>
    public RecoveryData DeleteRecoverably()
    {
      var recoveryData = new RecoveryData(this.Document);
      UnhookAndDelete(recoveryData);
      return recoveryData;
    }

    private void UnhookAndDelete(RecoveryData data)
    {
      while (true)
      {
        // Repeated deletes of the same definition do nothing.
        if (IsDeleted)
          return;

        using (new SetFlag(DeleteInProgress, true, true))
        {
          Document.CreateUpdateState(this);

          // Remove from parent child ids
          if (!parentId.IsEmpty)
          {
            // Removal through the parent is backed up, so undo puts the id back at its original
            // index.
            var parent = Parent;
            parent.RemoveChild(this);
          }

          try
          {
            // Reset in finally so that an exception does not leave later deletes on this thread
            // writing into stale recovery data.
            recoveryInProgress = data;
            DeepDelete();
          }
          finally
          {
            recoveryInProgress = null;
          }
        }

        // Runs after the flag scope has closed, so handlers see no delete in progress.
        DeleteCompleted();
        return;
      }
    }

    private void DeepDelete()
    {
      while (true)
      {
        // A definition is added to the recovery data before its children, so Recover visits
        // parents first.
        if (recoveryInProgress != null)
          recoveryInProgress.AddDefinition(this);

        if (childIds.Count > 0)
        {
          Document doc = (Document)Document;
          // Iterating the live list is possible because children deleted here take the nested
          // Delete branch and never remove themselves from this list. Ids that no longer resolve
          // are skipped.
          foreach (var childId in childIds)
          {
            IDefinition childDef = doc.GetDefinitionQuick(childId);
            if (childDef != null)
              childDef.Delete();
          }
        }

        // The own entry goes last, after all descendants are gone.
        DeleteDefinition();
        return;
      }
    }

    private void DeleteDefinition(bool doBackup = true)
    {
      while (true)
      {
        // UndoDelete captures the family now, while it is still set; undo restores it from there.
        if (doBackup)
          BackupIncremental(() => new UndoDelete(family, this));

        DeleteUnmanagedData();

        IDocument doc = Document;

        // Only concrete Document and DerivedDocument instances remove the entry. For any other
        // document type, only the family is cleared.
        Document d = doc as Document;
        if (d != null)
          d.RemoveDefinition(this, doBackup);
        else
        {
          DerivedDocument derived = doc as DerivedDocument;
          if (derived != null)
            derived.RemoveDefinition(this);
        }

        // Clearing the family is what marks the definition deleted, and Document returns null from
        // here on, so every document access has to happen before this line.
        family = null;

        return;
      }
    }

    public bool IsDeleted
    {
      get { return family == null; }
    }

    /// <summary>
    /// Does nothing unless the root is still deleted. For each recorded definition, it re-registers
    /// the definition, restores its family and force-backs it up with UndoRecover so that undo
    /// deletes it again. The family is restored before ForceBackup because ForceBackup reaches the
    /// document through it.
    /// </summary>
    internal static void Recover(RecoveryData data)
    {
      Definition root = data.Definition;
      if (!root.IsDeleted)
        return;

      Document doc = (Document) data.Document;
      foreach (KeyValuePair<Definition, Family> pair in data.DefToFamily)
      {
        Definition def = pair.Key;
        Family family = pair.Value;

        doc.RecordDefinitionAgain(def);

        UndoRecover recover = new UndoRecover(family, def);

        def.family = family;
        def.ForceBackup(recover);
      }

      // Deletion kept parentId, so Parent finds the old parent again. If that parent no longer
      // resolves, the root stays detached.
      IDefinitionParent parent = root.Parent;
      if (parent != null)
      {
        parent.AddChild(root);
      }
    }

    /// <summary>
    /// Returns the first parent which matches the given type.
    /// </summary>
    public TParent GetParent<TParent>()
      where TParent : class, IDefinition
    {
      while (true)
      {
        IDefinition childDef = this;
        IDefinition parentDef = childDef.Parent;
        // Walks upward until a definition of the requested type is found or a root is passed; this
        // definition itself is never checked.
        while (parentDef != null)
        {
          TParent parentDefOfType = parentDef as TParent;
          if (parentDefOfType != null)
            return parentDefOfType;

          childDef = parentDef;
          parentDef = childDef.Parent;
        }

        return null;
      }
    }

    /// <summary>
    /// Returns this definition if it matches, otherwise returns the first matching parent.
    /// </summary>
    public TParent GetParentOrSelf<TParent>()
      where TParent : class, IDefinition
    {
      return (this as TParent) ?? GetParent<TParent>();
    }

    #endregion

    #region Hierachy

    internal IDefinitionParent Parent
    {
      get
      {
        // Null for a root and for a deleted definition. Otherwise the id is looked up afresh on
        // each access.
        if (parentId.IsEmpty) return null;
        if (family == null)
            return null;
        return (IDefinitionParent) Document.GetDefinition(parentId);
      }
      set
      {
        while (true)
        {
          IDefinitionParent oldParent = Parent;
          // Reassigning the same parent does nothing and records no backup.
          if (ReferenceEquals(value, oldParent)) return;
          // The old parentId is backed up first. RemoveChild and AddChild then back up the two
          // child lists themselves.
          BackupIncremental(() => new BackupParent(Document, this));

          if (oldParent != null)
            oldParent.RemoveChild(this);
          if (value != null)
          {
            // parentId is set before AddChild, so the new parent sees a consistent child. The
            // family follows last and is moved down the subtree.
            this.parentId = value.Id;
            value.AddChild(this);
            SetParentFamily(value.Family);
          }
          else
            this.parentId = ObjectId.Empty;

          return;
        }
      }
    }

    IDefinition IDefinition.Parent
    {
      get { return Parent; }
      set
      {
        while (true)
        {
          // Self-parenting and parents from another document throw before anything is changed.
          if (ReferenceEquals(value, this))
            throw new ArgumentException(Resources.InvalidDefParentException);
          if (!ReferenceEquals(value.Document, Document))
            throw new ArgumentException(Resources.SameDocumentException);
          Parent = (IDefinitionParent)value;
          return;
        }
      }
    }

    void IDefinitionParent.AddChild(IDefinition child)
    {
      while (true)
      {
        IDocument doc = Document;
        // The recorded index is the position the child is about to take. With three children it is
        // 3, and undo removes at 3.
        BackupIncremental(() => new BackupAddChild(doc, this, this.childIds.Count));

        this.childIds.Add(child.Id);
        this.ChildAdded(child);
        return;
      }
    }

    void IDefinitionParent.AddChildNoBackup(IDefinition child)
    {
      IDocument doc = Document;

      // Same as AddChild but with no undo record, for resumed definitions.
      this.childIds.Add(child.Id);
      this.ChildAdded(child);
    }

    void IDefinitionParent.RemoveChild(IDefinition child)
    {
      while (true)
      {
        IDocument doc = Document;
        var childId = child.Id;
        // The index is found before the backup, so undo can reinsert the id at the same position.
        int index = childIds.IndexOf(childId);

        BackupIncremental(() => new BackupRemoveChild(Document, this, index, childId));

        this.childIds.RemoveAt(index);
        this.ChildRemoved(child, index);
        return;
      }
    }

    public IEnumerable<TDefinition> WalkChildren<TDefinition>()
      where TDefinition : class, IDefinition
    {
      IDocument doc = Document;
      // Lazy: the document is captured now, but each id is looked up during enumeration against
      // childIds as it is then. Ids that do not resolve, or that resolve to another type, are
      // dropped.
      return childIds.Select(doc.GetDefinition).OfType<TDefinition>();
    }

    public IList<TDefinition> GetChildren<TDefinition>()
      where TDefinition : class, IDefinition
    {
      while (true)
      {
        LazyList<TDefinition> children = new LazyList<TDefinition>();
        IDocument doc = Document;
        // Iterates a copy, so child changes made by callers during the loop cannot disturb it.
        LazyList<ObjectId> childIds = this.childIds.Clone();
        foreach (ObjectId childId in childIds)
        {
          TDefinition child = doc.GetDefinition(childId) as TDefinition;
          if (child != null)
            children.Add(child);
        }

        return children.List;
      }
    }

    public TDefinition GetFirstChild<TDefinition>()
      where TDefinition : class, IDefinition
    {
      while (true)
      {
        IDocument doc = Document;
        LazyList<ObjectId> childIds = this.childIds.Clone();
        foreach (var childId in childIds)
        {
          // Returns the first child of the requested type in child order, or null.
          TDefinition child = doc.GetDefinition(childId) as TDefinition;
          if (child != null)
            return child;
        }

        return null;
      }
    }

    public ObjectId ParentId
    {
      get
      {
        return parentId;
      }
    }

    public IList<ObjectId> ChildIds
    {
      // Read-only view; changes must go through AddChild, RemoveChild, ReorderChildIds or the
      // adopt methods so that they get backed up.
      get { return childIds.AsReadOnly(); }
    }

    protected bool AnyChildren
    {
      get { return !childIds.IsEmpty; }
    }

    public void ReorderChildIds(IList<ObjectId> childIds)
    {
      while (true)
      {
        // An empty argument returns before any backup. The parameter shadows the field, so
        // this.childIds is the stored list.
        if (childIds.Count == 0) return;
        // The whole list is snapshotted, so undo restores the complete old order.
        BackupIncremental(() => new BackupReorderChildren(Document, this));

        List<ObjectId> oldOrder = new List<ObjectId>(this.childIds.List);
        // Only positions 0 to childIds.Count - 1 are overwritten in place, so the argument must
        // carry the new order of the same ids.
        for (int i = 0; i < childIds.Count; i++)
          this.childIds.List[i] = childIds[i];

        ChildrenReordered(oldOrder);
        return;
      }
    }

    #endregion

    #region Ids

    /// <summary>
    /// Called after all objects are deserialized for a merged document
    /// </summary>
    void IReplayDefinition.OnReplayDocFinalized()
    {
      // Merged definitions get a fresh update state from the target document, the family is
      // stamped with it, and a full backup is taken.
      ObjectId state = Document.CreateUpdateState(this);
      updateState = state;
      family.SetUpdateState(updateState);

      Backup();
    }

    void IReplayDefinition.AdjustIds(IDictionary<ObjectId, ObjectId> idChanges)
    {
      // Ids missing from idChanges are returned unchanged. For example, with the map {3 to 8}, id
      // 3 becomes 8 and parent id 2 stays 2.
      AdjustObjectIds(delegate(ObjectId o)
      {
        ObjectId newId;
        return idChanges.TryGetValue(o, out newId) ? newId : o;
      });
    }

    void IReplayDefinition.SetIdNoBackup(ObjectId newId)
    {
      // Changes the field only: the document registration, the parent's list and the children's
      // parent ids stay as they are.
      id = newId;
    }

    void IReplayDefinition.SetId(ObjectId newId)
    {
      while (true)
      {
        IDocument doc = Document;
        // Same guards as AssumeId: a root or an empty id throws, the same id returns early and an
        // id already in use throws.
        if (IsRoot)
          throw Error.NotImplementedException(this);
        if (newId.IsEmpty)
          throw Error.UnexpectedCaseException("newId.IsEmpty");
        if (newId == id)
          return;
        if (doc.GetDefinition(newId) != null)
          throw Error.UnexpectedCaseException("doc.GetDefinition(newId) != null");

        // The forced backup captures the old id before any field changes.
        ForceBackup(new BackupAssumeId(doc, this, id, newId, null));

        ObjectId oldId = id;
        ObjectId updateState = doc.CreateUpdateState(this);

        ((Document)doc).RemoveDefinition(this, false);
        // The document entry under the old id was removed just before, and the definition is
        // re-registered under the new one. The parent's child list is not touched here;
        // UpdateChildrenIds rewrites it before calling this.
        id = newId;
        this.updateState = updateState;
        family.SetUpdateState(this.updateState);
        ((Document)doc).RecordDefinition(this, id, false);

        // Children are repointed to the new id directly, without backups of their own.
        foreach (ObjectId childId in childIds.Clone())
        {
          Definition child = (Definition)doc.GetDefinition(childId);
          if (child != null)
            child.parentId = newId;
        }
        OnIdChanged(oldId, id);

        this.Document.ForceBackupDefinition(this, null);
        return;
      }
    }

    public ObjectId Id
    {
      get { return id; }
    }

    public PersistentId PersistentId
    {
      // Computed by the document from the current id, so it changes whenever the id does.
      get { return this.Document.GetPersistentId(this.id); }
    }

    void IReplayDefinition.UpdateChildrenIds(Dictionary<ObjectId, IEvalIdSwitchInfo> idMap)
    {
      while (true)
      {
        IDocument doc = Document;

        // Backs up this definition before its child list is rewritten in place.
        Backup();

        for (int i = 0; i < childIds.Count; i++)
        {
          IEvalIdSwitchInfo newIdInfo;
          // Only children present in idMap get a new id; the rest keep theirs.
          if (idMap.TryGetValue(childIds[i], out newIdInfo))
            childIds[i] = newIdInfo.RecordedId;
        }

        // SetId runs for every entry in idMap after the parent's list already holds the recorded
        // ids, so each definition then moves its own document registration and its children's
        // parent ids.
        foreach (IEvalIdSwitchInfo idSwitch in idMap.Values)
          ((IReplayDefinition)idSwitch.CreatedEvaluation.Definition).SetId(idSwitch.RecordedId);

        return;
      }
    }

    internal void AssumeId(ObjectId newId)
    {
      AssumeId(newId, true, null, null);
    }

    /// <summary>
    /// With doBackup false (replay from BackupAssumeId), no undo entries are made, and the saved id
    /// list and update state from the backup are reapplied.
    /// </summary>
    private void AssumeId(ObjectId newId, bool doBackup, SaveIdList saveIdList, ObjectId? newUpdateStatePtr)
    {
      while (true)
      {
        IDocument doc = Document;
        if (IsRoot)
          throw Error.NotImplementedException(this);
        if (newId.IsEmpty)
          throw Error.UnexpectedCaseException("newId.IsEmpty");
        if (newId == id)
          return;
        if (doc.GetDefinition(newId) != null)
          throw Error.UnexpectedCaseException("doc.GetDefinition(newId) != null");

        // We use ForceBackup here because an Id AssumeId means it's considered the same entity,
        // but the evaluations and other documents will change
        if (doBackup)
          ForceBackup(new BackupAssumeId(doc, this, id, newId, saveIdList));

        ObjectId oldId = id;
        Definition parent = (Definition)Parent;
        // A supplied value restores a captured update state; otherwise a fresh one is created.
        ObjectId updateState = newUpdateStatePtr ?? doc.CreateUpdateState(this);

        ((Document)doc).RemoveDefinition(this, false);
        id = newId;
        // Writes back the ids recorded in saveIdList for other definitions, directly on their
        // fields.
        if (saveIdList != null)
          saveIdList.Apply();
        this.updateState = updateState;
        family.SetUpdateState(this.updateState);

        // Each occurrence of the old id in the parent's list is replaced in place, so the child
        // keeps its position.
        for (int i = 0; i < parent.childIds.Count; i++)
        {
          if (parent.childIds[i] == oldId)
            parent.childIds[i] = newId;
        }

        ((Document)doc).RecordDefinition(this, id, false);
        foreach (ObjectId childId in childIds.Clone())
        {
          Definition child = (Definition)doc.GetDefinition(childId);
          if (child != null)
            child.parentId = newId;
        }

        OnIdChanged(oldId, id);
        if (doBackup)
          this.Document.ForceBackupDefinition(this, null);

        return;
      }
    }

    public void AssumeIdentityInPlace(IDefinition source)
    {
      // AssumeIdentity takes over the source's parent, so the old parent is captured first and
      // restored afterwards through the backed-up Parent setter.
      IDefinitionParent oldParent = Parent;
      AssumeIdentity((Definition)source);
      Parent = oldParent;
    }

    internal void AssumeIdentity(Definition source)
    {
      AssumeIdentity(source, true, null, null);
    }

    /// <summary>
    /// This definition takes over the source's id, child list and parent, and the source is removed
    /// without a delete backup. A definition without a family is first added to the source's family
    /// under the source's parent. Roots on either side then throw.
    /// </summary>
    private void AssumeIdentity(Definition source, bool doBackup, SaveIdList saveIdList, ObjectId? newUpdateState)
    {
      while (true)
      {
        Family sourceFamily = source.Family;
        IDocument doc = sourceFamily.Document;

        if (family == null)
        {
          family = sourceFamily;
          parentId = source.parentId;
          id = updateState = doc.AddDefinition(this);

          Parent.AddChild(this);

          RecordChange(CreationState.Default);
        }

        if (IsRoot || source.IsRoot)
          throw Error.NotImplementedException(this);

        if (doBackup)
        {
          // preserve after we mess things up below...
          SaveIdList newList = SaveIdList.Create(saveIdList,
            this /* will be current after ForceBackup, but currently isn't */,
            source);

          // Remove ourself from our parent
          if (parentId != ObjectId.Empty)
            Parent.RemoveChild(this);
          // The undo snapshot is taken after this definition has left its parent, while both still
          // carry their own ids; the source is force-backed up too.
          ForceBackup(new UndoAssumeIdentity(doc, this, source, newList));
          doc.ForceBackupDefinition(source, null);
        }

        ObjectId oldId = id;
        ((Document)doc).RemoveDefinition(this, false);

        id = source.id;
        if (saveIdList != null)
          saveIdList.Apply();
        // The list object is handed over, not copied, and the source gets a new empty list. The
        // children need no update: their parentId already equals source.id, which this definition
        // now carries.
        childIds = source.childIds;
        parentId = source.parentId;
        // The source's parent still lists source.id, which now resolves to this definition, so its
        // child list needs no edit.
        this.updateState = newUpdateState ?? doc.CreateUpdateState(this);
        family.SetUpdateState(this.updateState);

        source.childIds = new LazyList<ObjectId>();
        // No UndoDelete is recorded for the source; its family is cleared so it counts as deleted.
        source.DeleteDefinition(false);

        ((Document)doc).RecordDefinition(this, id, false);
        OnIdChanged(oldId, id);

        return;
      }
    }


    #endregion

    #region IReplayDefinition

    public IEvaluation GetEvaluation(IEvalContext context)
    {
      return context.GetEvaluation(this);
    }

    void IReplayDefinition.AddChild(Definition child)
    {
      while (true)
      {
        IDocument doc = this.Family.Document;

        // Set parent and family
        Definition currentChild = child;
        // The child's parentId is backed up before it changes, and then the family is moved down
        // its subtree.
        child.BackupIncremental(() => new BackupParent(doc, currentChild));
        child.parentId = this.id;
        child.SetParentFamily(this.family);

        // The whole child list of this definition is backed up before the id is appended.
        this.BackupIncremental(() => new BackupChildren(doc, this));
        this.childIds.Add(child.Id);

        // Call added
        ChildAdded(child);
        return;
      }
    }

    public void AdoptChildren(IEnumerable<IDefinition> children)
    {
      while (true)
      {
        IDocument doc = this.Family.Document;
        var parents = new Dictionary<Definition, HashSet<ObjectId>>();
        foreach (Definition child in children)
        {
          Definition oldParent = (Definition)child.Parent;
          // Children already under this definition are skipped. The others are grouped by their
          // old parent so that each old list is backed up and trimmed once.
          if (!ReferenceEquals(oldParent, this))
          {
            HashSet<ObjectId> set;
            if (!parents.TryGetValue(oldParent, out set))
              parents[oldParent] = set = new HashSet<ObjectId>();
            set.Add(child.Id);
            Definition currentChild = child;
            // Each moved child gets its own parent backup before its parentId and family change.
            child.BackupIncremental(() => new BackupParent(doc, currentChild));

            child.parentId = this.id;
            child.SetParentFamily(this.family);
          }
        }

        this.BackupIncremental(() => new BackupChildren(doc, this));
        foreach (var entry in parents)
        {
          Definition parent = entry.Key;
          HashSet<ObjectId> set = entry.Value;
          parent.BackupIncremental(() => new BackupChildren(doc, parent));
          // Within one old parent, ids are appended in HashSet enumeration order, not in input
          // order.
          parent.childIds.RemoveAll(set.Contains);
          this.childIds.AddRange(set);
        }

        return;
      }
    }

    /// <summary>
    /// Merge-time adoption: records other as mapped to this, then walks a copy of other's children,
    /// skipping those in skipDefs. otherMergeIds[i] in other pairs with mergeIds[i] here. For
    /// example, with otherMergeIds [12, 15] and mergeIds [40, 41], child 15 is looked for as 41
    /// first.
    /// </summary>
    internal void AdoptChildren(Definition other, Dictionary<ObjectId, IDefinition> oldSingletonToNewSingleton, 
      ObjectId[] mergeIds, ObjectId[] otherMergeIds, HashSet<Definition> skipDefs)
    {
      var doc = this.Family.Document;

      oldSingletonToNewSingleton.Add(other.Id, this);

      LazyList<ObjectId> adoptedChildren = new LazyList<ObjectId>();
      var otherDoc = other.Document;

      foreach (ObjectId childId in other.childIds.Clone())
      {
        Definition child = (Definition) otherDoc.GetDefinition(childId);
        if (skipDefs.Contains(child)) continue;
        
        // Singletons are matched by type with their own id as the preferred id. Non-singletons are
        // matched only when they appear in otherMergeIds.
        int index = child.IsSingleton ? -1 : ArrayHelper.IndexOf(otherMergeIds, childId);
        
        if (child.IsSingleton || index != -1)
        {
          // A match absorbs the child's children recursively, and the child itself is not moved.
          var match = FindMatchingChild(doc, child, index != -1 ? mergeIds[index] : child.id);
          if (match != null)
          {
            // Adopt under previously-existing singleton
            match.AdoptChildren(child, oldSingletonToNewSingleton, mergeIds, otherMergeIds, skipDefs);
            continue;
          }
        }

        // move directly into this one
        child.parentId = this.id;
        // Unmatched children are repointed by parentId only, without a backup on the child. Their
        // ids are collected and appended together below.
        adoptedChildren.Add(childId);
      }

      if (adoptedChildren.Count > 0)
      {
        // A single backup covers all appended ids, and none is taken when nothing was adopted.
        this.Backup();
        this.childIds.AddRange(adoptedChildren);
        this.ChildrenAdopted(other, adoptedChildren);
      }
    }

    /// <summary>
    /// Requires the exact runtime type. The preferred id wins if it is one of this definition's
    /// children and has that type; otherwise the first child of that type in list order is taken.
    /// For example, with children [A: Foo, B: Bar], a Bar child and preferred id A, the result is
    /// B.
    /// </summary>
    private Definition FindMatchingChild(IDocument doc, Definition otherChildDef, ObjectId bestId)
    {
      while (true)
      {
        Type otherChildType = otherChildDef.GetType();
        Definition childDef;

        if (childIds.Contains(bestId))
        {
          childDef = (Definition)doc.GetDefinition(bestId);
          if (childDef.GetType() == otherChildType) return childDef;
        }

        foreach (ObjectId childId in childIds.Clone())
        {
          childDef = (Definition)doc.GetDefinition(childId);
          if (childDef.GetType() == otherChildType) return childDef;
        }

        return null;
      }
    }

    internal bool IsSingleton
    {
      // A root is always a singleton; any other definition is one only through SingletonAttribute.
      get { return this.IsRoot || SingletonAttribute.ObjectIsSingleton(this); }
    }

    /// <summary>
    /// Records a new reference to a definition
    /// </summary>
    protected static void IncrementUsage(IDocument doc, IMoniker moniker)
    {
      IDefinition definition;
      // Nothing happens when the moniker is null or does not resolve, or when the definition does
      // not count usages.
      if (moniker != null && TryGetDefinition(doc, moniker, out definition))
      {
        IUsageCounted usageCounted = definition as IUsageCounted;
        if (usageCounted != null)
          usageCounted.UsageCount.Increment();
      }
    }

    /// <summary>
    /// Records a release of a existing reference to a definition
    /// </summary>
    protected static void DecrementUsage(IDocument doc, IMoniker moniker)
    {
      IDefinition definition;
      if (moniker != null && TryGetDefinition(doc, moniker, out definition))
      {
        IUsageCounted usageCounted = definition as IUsageCounted;
        if (usageCounted != null)
          usageCounted.UsageCount.Decrement();
      }
    }

    protected static bool TryGetDefinition<TDefinition>(IDocument doc, IMoniker moniker, out TDefinition def)
      where TDefinition : class, IDefinition
    {
      if (doc == null)
        return TryGetHelper.Failed(out def);
      if (moniker == null)
        return TryGetHelper.Failed(out def);
      // Monikers with an inter-document relationship never resolve here. Only a BasicMoniker does:
      // its id is mapped to an object id, and the result is false if no definition of the
      // requested type is found there.
      if (moniker.InterDocRelationship != null)
        return TryGetHelper.Failed(out def);
      BasicMoniker basicMoniker = moniker as BasicMoniker;
      if (basicMoniker != null)
      {
        def = doc.GetDefinition(doc.GetObjectId(basicMoniker.Id)) as TDefinition;
        return def != null;
      }
      return TryGetHelper.Failed(out def);
    }

    protected override StringFormat StringFormat
    {
      get
      {
        StringFormat result = base.StringFormat;
        result.AddProperty("id", this.id);
        return result;
      }
    }

    #endregion

    #region Families

    public IDocument Document
    {
      get
      {
        // Null once the definition is deleted, because the family is then null.
        return family?.Document;
      }
    }

    public Family Family
    {
      get { return family; }
      internal set 
      {
        this.family = value;
        // The new family is stamped with this definition's update state at once.
        this.family.SetUpdateState(this.updateState);
      }
    }

    private void SetParentFamily(Family parent)
    {
      while (true)
      {
        // A family head keeps its own family and only reparents that family (backed up), so its
        // subtree stays in it. Any other definition switches to the parent family itself and
        // pushes it down to its children. For example, moving non-head A with head child B (family
        // F2) under P gives A P's family and sets F2's parent to P's family.
        if (family.IsHead(this))
        {
          family.Document.BackupFamily(family);
          family.Parent = parent;
          family.SetUpdateState(updateState);
        }
        else
        {
          BackupIncremental(() => new BackupFamily(family.Document, this));
          this.Family = parent;
          foreach (Definition child in WalkChildren<Definition>())
            child.SetParentFamily(parent);
        }

        return;
      }
    }

    private void ChangeUpdateState()
    {
      while (true)
      {
        // The family is backed up before it is stamped with the new state, so undo can restore
        // both.
        IDocument doc = family.Document;
        updateState = doc.CreateUpdateState(this);
        doc.BackupFamily(family);
        family.SetUpdateState(updateState);
        return;
      }
    }

    #endregion

    #region Xml Serialization

    /// <summary>
    /// For derived classes, supports deserializing their data.
    /// </summary>
    protected internal Definition(OblaLio.Serialization.IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    /// <summary>
    /// Static and shared by all threads; true by default. When true, children are saved as nested
    /// elements and the hierarchy is rebuilt from that nesting. When false, parentId and childIds
    /// come from the serialized data and no child elements are produced.
    /// </summary>
    internal static Flag SaveChildrenHierarchically = (Flag) true;

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      while (true)
      {
        // Parent and child ids are not written here. thresholdVersion is written only when
        // positive, and Definition_v1 is named as the type that SetObjectData later reads back.
        info.AddValue("id", this.id);
        info.AddValue("updateState", this.updateState);
        if (thresholdVersion > 0)
          info.AddValue("thresholdVersion", this.thresholdVersion);
        OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.Definition_v1));
        return;
      }
    }

    internal void SetObjectData(OblaLio.Serialization.Definition_v1 data)
    {
      // The family is cleared, so the definition counts as deleted until it is attached to a
      // document.
      this.family = null;
      this.id = data.id;
      this.updateState = data.updateState;

      if (!SaveChildrenHierarchically)
      {
        this.parentId = data.parentId;
        this.childIds.AddRange(data.childIds);
      }

      // RecordChange is called directly and is a no-op unless a subclass overrides it.
      this.RecordChange(CreationState.Default);
    }

    public Action RemapContents(DefinitionIdMapping mapping)
    {
      while (true)
      {
        ObjectId oldId = this.id;
        // Ids are remapped in place. The update state is reset to the new id, and the child list
        // is replaced by a new list instead of being edited.
        mapping.RemapId(ref this.id);
        mapping.RemapId(ref this.parentId);
        updateState = id;

        if (!childIds.IsEmpty)
        {
          ObjectId[] newChildIds = childIds.ToArray();
          for (int i = 0; i < newChildIds.Length; i++)
            mapping.RemapId(ref newChildIds[i]);

          childIds = new LazyList<ObjectId>(newChildIds);
        }

        // The id-change notification is returned for the caller to run later, typically once every
        // definition has been remapped.
        return () => this.OnIdChanged(oldId, this.id);
      }
    }
    public void OnRemapped()
    {
    }

    #region IDefinition XML Helpers

    protected internal static Definition GetRealDefinition(object obj)
    {
      return DynamicProxy.GetUserObject<Definition>(obj);
    }

    internal static bool Equals(IDefinition def1, IDefinition def2)
    {
      // Compares after unwrapping proxies, so a proxy and its definition count as equal.
      return ReferenceEquals(GetRealDefinition(def1), GetRealDefinition(def2));
    }

    #endregion

    #region Versioned Serialization

    protected void SetSuspendBefore(BuildVersion.MajorReleaseVersions version)
    {
      // Only raises the threshold. For example, calling it with 3 and then with 2 leaves 3.
      int current = (int)version;
      if (current > thresholdVersion)
        thresholdVersion = current;
    }

    /// <summary>
    /// Saved as the "suspendBefore" attribute. On load, a value above the current format version
    /// replaces the definition with a serialization stub.
    /// </summary>
    [XmlAttribute("suspendBefore")] 
    int thresholdVersion;

    public class XmlElement : XmlSerializerElement<IDefinition>
    {
      internal Definition Definition
      {
        get { return (Definition)RealDefinition; }
      }

      private IDefinition RealDefinition
      {
        get { return GetRealDefinition(RealObject); }
      }

      public ObjectId DefinitionId
      {
        get { return this.RealObject.Id; }
      }

      public ObjectId ParentId
      {
        get { return this.Definition.parentId; }
        internal set { this.Definition.parentId = value;  }
      }


      public XmlElement ParentElement
      {
        get
        {
          return this.ParentNode as XmlElement;
        }
      }

      /// The main constructor
      protected internal XmlElement(IDefinition def, XmlSerializerDocument doc)
        : base(def, doc)
      {
      }

      protected internal XmlElement(Type type, XmlSerializerDocument doc)
        : base(type, doc)
      {
      }

      public override object GetRealUserObject()
      {
        return Definition;
      }

      protected override ICollection<XmlSerializerElement> CreateChildNodes()
      {
        // Children...
        int childCount = RealObject.ChildIds.Count;
        // Null means no child elements: either there are no children or the hierarchy is not saved
        // by nesting.
        if (childCount < 1) return null;
        if (!SaveChildrenHierarchically)
          return null;

        var result = new List<XmlSerializerElement>(childCount);
        foreach (ObjectId childId in RealObject.ChildIds)
        {
          IDefinition child = RealObject.Document.GetDefinition(childId);
          if (child != null)
          {
            // Unresolved children are skipped, as are children that opt out through
            // IOverrideDefinitionSerialization with IsSerialized false.
            var convert = child as IOverrideDefinitionSerialization;
            if (convert == null || convert.IsSerialized)
              result.Add(Create(child, OwnerDocument));
          }
        }
        return result;
      }

      private bool TryGetSuspendBeforeVersion(out int version)
      {
        version = 0;
        string value = this.GetAttribute("suspendBefore");
        // A missing, empty or non-integer attribute counts as no threshold.
        if (string.IsNullOrEmpty(value))
          return false;
        return int.TryParse(value, out version);
      }

      private bool ShouldBecomeSuspended()
      {
        int version;
        // For example, with the current format version 5, "7" suspends the definition and "5" does
        // not.
        return TryGetSuspendBeforeVersion(out version) &&
          version > XmlFieldSerializer.CurrentFormatVersion;
      }

      public override void ConstructHierachy()
      {
        while (true)
        {
          Definition current = this.Definition;

          XmlElement parent = this.ParentElement;
          // parentId comes from the enclosing element and child ids from the nested definition
          // elements in document order, all before the base call.
          if (parent != null)
            current.parentId = parent.DefinitionId;

          foreach (XmlElement child in Collections.Walk.Filter<XmlElement>(this.ChildNodes))
            current.childIds.Add(child.DefinitionId);

          base.ConstructHierachy();
          return;
        }
      }

      public override void PostLoadElement()
      {
        Definition current = this.Definition;
        // A definition becomes a stub when its parent is already a stub, so the whole subtree
        // under unknown data is stubbed, or when its suspendBefore version is newer than the
        // reader.
        if ((current.Document != null && current.Parent is SerializationStubDef) ||
          ShouldBecomeSuspended()) {
          // Invariant: HierarchyConstrucion has occured for all children
          // (this is closed over (i.e. LoadChildren, HierarchyConstruction), and 
          // our children exist (alothough their objects may not be set) according to the invariant 
          // of PostloadElement).
          current.ReplaceWithSerializationStub();
        }

        base.PostLoadElement();
      }


      internal static XmlElement Create(IDefinition def, XmlSerializerDocument doc)
      {
        // Stub definitions get the element type that handles unknown data; all others get a plain
        // element.
        ISerializationStubDef serializationStub = def as ISerializationStubDef;
        if (serializationStub != null)
          return new XmlUnknownDefinition(serializationStub, doc);
        else
          return new XmlElement(def, doc);
      }

      public override string ToString()
      {
        try
        {
          // If the base formatting throws, the type name is returned instead.
          return base.ToString();
        }
        catch (Exception)
        {
          // Our wrappers eat exceptions in a few cases where things don't make sense.
          return GetType().FullName;
        }
      }
    }

    public void ReplaceWithSerializationStub()
    {
      while (true)
      {
        // Deleted definitions and existing stubs are left alone, and so is anything other than the
        // definition currently being post-loaded, including when no load is running.
        if (IsDeleted || this is SerializationStubDef)
          return;
        var postLoad = OblaLio.Document.XmlDocument.Current == null
                       ? null
                       : OblaLio.Document.XmlDocument.Current.PostLoadingDefinition;
        if (postLoad?.RealObject != this)
          return;

        SerializationStubDef unknown = new SerializationStubDef(this);
        var loadingSource = postLoad.LoadingSource;
        // The stub keeps the raw loading source, so the unknown data is kept with it.
        unknown.UnknownData = loadingSource;

        // The original is removed without a backup before the stub is registered under the id, so
        // the id is free at that point.
        this.DeleteDefinition(false);
        ((Document)unknown.Document).RecordDefinition(unknown, unknown.Id, false);
        return;
      }
    }

    XmlUnknownDataEventStatus IXmlUnknownDataEventConsumer.OnUnknownDataInSelfOrChildren(XmlUnknownDataEventType eventType)
    {
      // Every unknown-data event is logged against this definition and reported as consumed,
      // whatever its type.
      OblaLio.Document.XmlDocument.Current.UnknownDataLog.LogUnknownData(this);
      return XmlUnknownDataEventStatus.EventConsumed;
    }
    #endregion
    #endregion

    /// <summary>
    /// Each tracker gets a key equal to its position in the static list. The position is taken
    /// under a lock, so trackers built at the same time get distinct keys.
    /// </summary>
    protected abstract class DefinitionGlobalUpdateStateTrackerBase
    {
      static List<DefinitionGlobalUpdateStateTrackerBase> allDefinitionGlobalUpdateStateTrackers = new List<DefinitionGlobalUpdateStateTrackerBase>();

      private DefinitionGlobalUpdateStateKey key;

      /// <summary>
      /// Atomic per-tracker counter. It starts at 2, so the first value returned is 3.
      /// </summary>
      protected int CreateUpdateState()
      {
        return System.Threading.Interlocked.Increment(ref nextUpdateState);
      }

      private volatile int nextUpdateState = 2; // 1 = tightly bounded updateState, 0 = empty

      protected DefinitionGlobalUpdateStateTrackerBase()
      {
        ThreadHelper.Monitor.Enter(allDefinitionGlobalUpdateStateTrackers);
        try
        {
          int count = allDefinitionGlobalUpdateStateTrackers.Count;

          key = new DefinitionGlobalUpdateStateKey(count);

          allDefinitionGlobalUpdateStateTrackers.Add(this);
        }
        finally
        {
          ThreadHelper.Monitor.Exit(allDefinitionGlobalUpdateStateTrackers);
        }
      }

      public DefinitionGlobalUpdateStateKey Key { get { return key; } }
    }

    /// <summary>
    /// Counts changes to one definition type. It keeps the latest, creation and deletion stamps and
    /// pushes each new stamp to documents under its key. Undo restores the three stamps from a
    /// backup that is recorded at most once per undo mark.
    /// </summary>
    protected abstract class DefinitionGlobalUpdateStateTracker<TDefinition> : DefinitionGlobalUpdateStateTrackerBase
      where TDefinition : IDefinition
    {
      private volatile bool isFullyBackedUp = false;
      private volatile int updateState;
      private volatile int createUpdateState;
      private volatile int deleteUpdateState;
      private readonly int initialUpdateState;

      protected virtual void OnConstructed(int updateState)
      {
      }

      /// <summary>
      /// Subscribes to CurrentMarkSet so that the first increment after each mark records a fresh
      /// backup. All four stamps start at the same first value.
      /// </summary>
      protected DefinitionGlobalUpdateStateTracker()
      {
        DocumentRelatedUndoableTable.Instance.CurrentMarkSet += OnCurrentMarkSet;
        updateState = CreateUpdateState();
        createUpdateState = updateState;
        deleteUpdateState = updateState;
        initialUpdateState = updateState;
        OnConstructed(updateState);
      }

      public DefinitionGlobalUpdateState InitialUpdateState
      {
        get { return new DefinitionGlobalUpdateState(initialUpdateState); }
      }

      public DefinitionGlobalUpdateState UpdateState
      {
        get { return new DefinitionGlobalUpdateState(updateState); }
      }

      public DefinitionGlobalUpdateState CreationUpdateState
      {
        get { return new DefinitionGlobalUpdateState(createUpdateState); }
      }

      public DefinitionGlobalUpdateState DeletionUpdateState
      {
        get { return new DefinitionGlobalUpdateState(deleteUpdateState); }
      }

      public DefinitionGlobalUpdateState CreationOrDeletionUpdateState
      {
        // Whichever of creation and deletion happened later.
        get { return new DefinitionGlobalUpdateState(Math.Max(createUpdateState, deleteUpdateState)); }
      }

      public bool IsInInitialState
      {
        // True until the first increment, and again if undo restores the initial value.
        get { return updateState == initialUpdateState; }
      }

      string DebugTypeName()
      {
        while (true)
        {
          string result = this.GetType().Name;
          // For example, "Tracker" for TDefinition Foo becomes "Tracker<Foo>", and a thread suffix
          // is added off the main thread.
          if (!result.Contains(typeof(TDefinition).Name))
            result = result + "<" + typeof(TDefinition).Name + ">";
          if (!ThreadHelper.IsMainThread)
            result = result + " (thread " + ThreadHelper.DebugThreadString() + ")";
          return result;
        }
      }

      private IUndoable Undoable
      {
        get { return DocumentRelatedUndoableTable.Instance; }
      }

      [Conditional("DEBUG")]
      private void DebugOnIncrementUpdateState()
      {
        DebugKeys.ContainsKey(DebugKeys.DebugGlobalUpdateStateTracker);
      }

      [Conditional("DEBUG")]
      private void DebugOnBackupUpdateState()
      {
        DebugKeys.ContainsKey(DebugKeys.DebugGlobalUpdateStateTracker);
      }

      [Conditional("DEBUG")]
      private void DebugOnRestoreUpdateState()
      {
        DebugKeys.ContainsKey(DebugKeys.DebugGlobalUpdateStateTracker);
      }

      [Conditional("DEBUG")]
      private void DebugOnCurrentMarkSet()
      {
        DebugKeys.ContainsKey(DebugKeys.DebugGlobalUpdateStateTracker);
      }

      public void OnAdded(IDocument doc)
      {
        // Skipped while undo or redo is rolling, because the restored backup sets the stamps then.
        if (UndoManagerBase.Instance.IsRolling) return;

        DefinitionGlobalUpdateState state = IncrementUpdateStateMustNotBeRolling(DefinitionGlobalUpdateStateIncrement.Creation);

        doc.SetDefinitionGlobalUpdateState(this.Key, DefinitionGlobalUpdateStateIncrement.Creation, state);
      }

      public void OnDeleteUnmanagedData(IDocument doc)
      {
        if (UndoManagerBase.Instance.IsRolling) return;

        DefinitionGlobalUpdateState state = IncrementUpdateStateMustNotBeRolling(DefinitionGlobalUpdateStateIncrement.Deletion);

        doc.SetDefinitionGlobalUpdateState(this.Key, DefinitionGlobalUpdateStateIncrement.Deletion, state);
      }

      public void OnModified(IDocument doc)
      {
        if (UndoManagerBase.Instance.IsRolling) return;

        DefinitionGlobalUpdateState state = IncrementUpdateStateMustNotBeRolling(DefinitionGlobalUpdateStateIncrement.Any);

        doc.SetDefinitionGlobalUpdateState(this.Key, DefinitionGlobalUpdateStateIncrement.Any, state);
      }

      /// <summary>
      /// Both the old and the new document receive the same stamp.
      /// </summary>
      public void OnDocumentChanged(IDocument oldDoc, IDocument newDoc)
      {
        while (true)
        {
          if (UndoManagerBase.Instance.IsRolling) return;

          DefinitionGlobalUpdateState state = IncrementUpdateStateMustNotBeRolling(DefinitionGlobalUpdateStateIncrement.All);

          if (oldDoc != null)
            oldDoc.SetDefinitionGlobalUpdateState(this.Key, DefinitionGlobalUpdateStateIncrement.All, state);

          if (newDoc != null)
            newDoc.SetDefinitionGlobalUpdateState(this.Key, DefinitionGlobalUpdateStateIncrement.All, state);
          return;
        }
      }

      public void OnIdChanged(IDocument doc)
      {
        if (UndoManagerBase.Instance.IsRolling) return;

        DefinitionGlobalUpdateState state = IncrementUpdateStateMustNotBeRolling(DefinitionGlobalUpdateStateIncrement.All);

        doc.SetDefinitionGlobalUpdateState(this.Key, DefinitionGlobalUpdateStateIncrement.All, state);
      }

      protected virtual void OnUpdateStateIncremented(int newUpdateState, DefinitionGlobalUpdateStateIncrement flags)
      {
      }

      private DefinitionGlobalUpdateState IncrementUpdateStateMustNotBeRolling(DefinitionGlobalUpdateStateIncrement flags)
      {
        while (true)
        {
          using (DocumentRelatedUndoableTable.Instance.Lock())
          {
            // The current values are backed up on the first increment after a mark. While a
            // document is being deleted, no backup is made and the flag is not set.
            if (!DocManager.Instance.IsDeletingDocument)
            {
              if (!isFullyBackedUp)
                DocumentRelatedUndoableTable.Instance.AddUndoAction(new BackupDefinitionGlobackUpdateStateTracker(this));
              isFullyBackedUp = true;
            }

            updateState = CreateUpdateState();
            // Flags containing Creation move the creation stamp and flags containing Deletion move
            // the deletion stamp. For example, OnModified (Any) moves only updateState, and
            // OnAdded (Creation) sets updateState and createUpdateState to the same new value.
            if ((flags & DefinitionGlobalUpdateStateIncrement.Creation) != DefinitionGlobalUpdateStateIncrement.Any)
              createUpdateState = this.updateState;
            if ((flags & DefinitionGlobalUpdateStateIncrement.Deletion) != DefinitionGlobalUpdateStateIncrement.Any)
              deleteUpdateState = this.updateState;

            OnUpdateStateIncremented(updateState, flags);
            return new DefinitionGlobalUpdateState(updateState);
          }
        }
      }

      /// <summary>
      /// A new undo mark means the next increment has to be backed up again.
      /// </summary>
      private void OnCurrentMarkSet(object sender, EventArgs e)
      {
        isFullyBackedUp = false;
      }

      public override string ToString()
      {
        while (true)
        {
          return DebugTypeName() + ", updateState=" + updateState.ToString() + ", isFullyBackedUp=" + isFullyBackedUp.ToString();
        }
      }

      /// <summary>
      /// Snapshots the three stamps at construction; Apply writes them back and leaves
      /// isFullyBackedUp alone.
      /// </summary>
      private class BackupDefinitionGlobackUpdateStateTracker : IUndoAction
      {
        private readonly DefinitionGlobalUpdateStateTracker<TDefinition> tracker;
        private readonly int updateState;
        private readonly int createUpdateState;
        private readonly int deleteUpdateState;

        public BackupDefinitionGlobackUpdateStateTracker(DefinitionGlobalUpdateStateTracker<TDefinition> tracker)
        {
          this.tracker = tracker;
          this.updateState = tracker.updateState;
          this.createUpdateState = tracker.createUpdateState;
          this.deleteUpdateState = tracker.deleteUpdateState;
        }

        public IUndoAction GetRedoAction()
        {
          // The redo action snapshots the tracker's values as they are when this is called.
          return new BackupDefinitionGlobackUpdateStateTracker(tracker);
        }

        public void Apply()
        {
          while (true)
          {
            tracker.updateState = updateState;
            tracker.createUpdateState = this.createUpdateState;
            tracker.deleteUpdateState = this.deleteUpdateState;
            return;
          }
        }

        public override string ToString()
        {
          return string.Format("{0}: updateState={1}, {2}", base.ToString(), updateState.ToString(), tracker);
        }
      }
    }

    /// <summary>
    /// Wraps a list field so that each list access goes to the list of the current instance of the
    /// definition, through the getter delegate.
    /// </summary>
    protected abstract class ListFieldWrapperBase<T, TDefinition> : NotifyListWrapper<T>
      where TDefinition : Definition
    {
      private TDefinition def;
      private IDocument doc;
      protected GetValue<TDefinition, IList<T>> getListFromDefinition;

      protected internal TDefinition Definition
      {
        get
        {
          // A stale definition is re-fetched by id from the document captured at construction. The
          // held instance is kept if no definition is found or it has another runtime type.
          if (def == null || def.IsCurrent)
            return def;
          IDefinition newDef = doc.GetDefinition(def.Id);
          if (newDef == null || newDef.GetType() != def.GetType())
            return def;
          def = (TDefinition)newDef;
          return def;
        }
        private set
        {
          def = value;
          doc = def.Document;
        }
      }

      private IList<T> GetList()
      {
        return this.getListFromDefinition(this.Definition);
      }

      public ListFieldWrapperBase(
        TDefinition def,
        GetValue<TDefinition, IList<T>> getListFromDefinition
        )
      {
        this.Definition = def;
        this.getListFromDefinition = getListFromDefinition;
        base.getList = GetList;
      }
    }

    /// <summary>
    /// Every add, remove or change of a list item records an incremental backup carrying the item
    /// and its index.
    /// </summary>
    protected class VersionedListFieldWrapper<T, TDefinition> : ListFieldWrapperBase<T, TDefinition>
      where TDefinition : Definition
    {
      public VersionedListFieldWrapper(TDefinition def, GetValue<TDefinition, IList<T>> getListFromDefinition)
        : base(def, getListFromDefinition)
      {
        ItemAdded += ListItemAdded;
        ItemRemoved += ListItemRemoved;
        ItemChanged += ListItemChanged;
      }

      void ListItemAdded(object sender, SubjectEventArgs<Pair<T, int>> e)
      {
        // e.Subject pairs the value (First) with its index (Second).
        AddUndoAction(() => new BackupAddListItem(Definition.Document, Definition, getListFromDefinition, e.Subject));
      }

      void ListItemRemoved(object sender, SubjectEventArgs<Pair<T, int>> e)
      {
        AddUndoAction(() => new BackupRemoveListItem(Definition.Document, Definition, getListFromDefinition, e.Subject));
      }

      void ListItemChanged(object sender, ValueChangedEventArgs<Pair<T, int>> e)
      {
        // A replacement is recorded as removal of the old pair followed by addition of the new
        // one.
        ListItemRemoved(sender, new SubjectEventArgs<Pair<T, int>>(e.OldValue));
        ListItemAdded(sender, new SubjectEventArgs<Pair<T, int>>(e.NewValue));
      }

      void AddUndoAction(Func<BackupDefinition<TDefinition>> undoAction)
      {
        Definition.BackupIncremental(undoAction);
      }

      /// undo a removed list item
      private class BackupRemoveListItem : BackupDefinition<TDefinition>
      {
        /// <summary>
        /// Undo of a removal: Apply reinserts the value at its recorded index, and redo is the
        /// matching add action.
        /// </summary>
        GetValue<TDefinition, IList<T>> getListFromDefinition;
        Pair<T, int> item;

        public BackupRemoveListItem(IDocument doc, TDefinition def, GetValue<TDefinition, IList<T>> getListFromDefinition, Pair<T, int> item)
          : base(doc, def)
        {
          this.getListFromDefinition = getListFromDefinition;
          this.item = item;
        }

        public override IUndoAction GetRedoAction()
        {
          return new BackupAddListItem(Document, Definition, getListFromDefinition, item);
        }

        public override void Apply()
        {
          while (true)
          {
            base.Apply();
            getListFromDefinition(Definition).Insert(item.Second, item.First);
            return;
          }
        }
      }

      /// undo a added list item
      private class BackupAddListItem : BackupDefinition<TDefinition>
      {
        /// <summary>
        /// Undo of an addition: Apply removes by recorded index, not by value.
        /// </summary>
        GetValue<TDefinition, IList<T>> getListFromDefinition;
        Pair<T, int> item;

        public BackupAddListItem(IDocument doc, TDefinition def, GetValue<TDefinition, IList<T>> getListFromDefinition, Pair<T, int> item)
          : base(doc, def)
        {
          this.getListFromDefinition = getListFromDefinition;
          this.item = item;
        }

        public override IUndoAction GetRedoAction()
        {
          return new BackupRemoveListItem(Document, Definition, getListFromDefinition, item);
        }

        public override void Apply()
        {
          base.Apply();
          getListFromDefinition(Definition).RemoveAt(item.Second);
        }
      }
    }

    /// <summary>
    /// Captures the update state and change state when built. Apply restores both on the current
    /// definition and marks it changed; subclasses call base.Apply first and then restore their own
    /// field.
    /// </summary>
    protected abstract class BackupDefinition<TDefinition> : BackupDefinitionBase<TDefinition>, IUndoAction
      where TDefinition : Definition
    {
      private readonly ObjectId updateState;
      private readonly ChangeState currentChange;

      public abstract IUndoAction GetRedoAction();

      protected BackupDefinition(IDocument doc, TDefinition def)
        : base(doc, def)
      {
        this.updateState = def.updateState;
        this.currentChange = def.ChangeState;
      }

      public virtual void Apply()
      {
        while (true)
        {
          TDefinition def = Definition;
          def.updateState = updateState;
          def.ChangeState = currentChange;
          Document.ChangedDefinitions.Add(def);
          return;
        }
      }
    }

    /// <summary>
    /// Holds a definition for undo in merges. If the definition is no longer current, the
    /// document's definition with the same id is used, which may be null.
    /// </summary>
    public class MergeableBackupDefinitionBase<TDefinition>
      where TDefinition : class, IDefinition
    {
      private readonly IDocument doc;

      private readonly TDefinition def;

      protected MergeableBackupDefinitionBase(IDocument doc, TDefinition def)
      {
        this.doc = doc;
        this.def = def;
      }

      protected TSomeDefinition GetCurrentDefinition<TSomeDefinition>(TSomeDefinition def)
        where TSomeDefinition : class, IDefinition
      {
        if (def == null) return def;
        if (!def.IsCurrent) return (TSomeDefinition) doc.GetDefinition(def.Id);
        return def;
      }

      protected TDefinition Definition
      {
        get { return this.GetCurrentDefinition(def); }
      }

      protected TDefinition DefinitionOrOriginalDefinition
      {
        // Falls back to the stored instance when the current lookup yields null.
        get { return Definition ?? def; }
      }

      public int DebugId
      {
        get { return 0; }
      }

      protected IDocument Document
      {
        get { return doc; }
      }

      public override string ToString()
      {
        return string.Format("{0} (def={1})", GetType().Name, Definition);
      }
    }

    /// <summary>
    /// Like BackupDefinition, but Apply does nothing when the definition no longer resolves, and it
    /// does not add to ChangedDefinitions.
    /// </summary>
    protected abstract class MergeableBackupDefinition<TDefinition> : MergeableBackupDefinitionBase<TDefinition>, IUndoAction
      where TDefinition : Definition
    {
      private readonly ObjectId updateState;
      private readonly ChangeState currentChange;

      public abstract IUndoAction GetRedoAction();

      protected MergeableBackupDefinition(TDefinition def)
        : this(def.Document, def)
      {
      }

      protected MergeableBackupDefinition(IDocument doc, TDefinition def)
        : base(doc, def)
      {
        this.updateState = def.updateState;
        this.currentChange = def.ChangeState;
      }

      public virtual void Apply()
      {
        TDefinition def = Definition;
        if (def != null)
        {
          def.updateState = updateState;
          def.ChangeState = currentChange;
        }
      }
    }

    /// <summary>
    /// Restores only the update state and change state, which the base already handles.
    /// </summary>
    private class BackupSetModified : BackupDefinition<Definition>
    {
      public BackupSetModified(IDocument doc, Definition def)
        : base(doc, def) { }

      public override IUndoAction GetRedoAction()
      {
        return new BackupSetModified(this.Document, this.Definition);
      }
    }

    /// <summary>
    /// Apply restores the family, which makes IsDeleted false again; redo is UndoRecover, which
    /// clears it.
    /// </summary>
    private class UndoDelete : BackupDefinition<Definition>
    {
      private readonly Family family;

      public UndoDelete(Family family, Definition def)
        : base(family.Document, def)
      {
        this.family = family;
      }

      public override IUndoAction GetRedoAction()
      {
        return new UndoRecover(family, Definition);
      }

      public override void Apply()
      {
        base.Apply();
        Definition.family = family;
      }
    }

    /// <summary>
    /// Inverse of UndoDelete: Apply clears the family again, so the recovered definition counts as
    /// deleted.
    /// </summary>
    private class UndoRecover : BackupDefinition<Definition>
    {
      private readonly Family family;

      public UndoRecover(Family family, Definition def)
        : base(family.Document, def)
      {
        this.family = family;
      }

      public override IUndoAction GetRedoAction()
      {
        return new UndoDelete(family, Definition);
      }

      public override void Apply()
      {
        base.Apply();
        Definition.family = null;
      }
    }

    /// <summary>
    /// Restores parentId only. The parents' child lists are restored by their own child actions.
    /// </summary>
    private class BackupParent : BackupDefinition<Definition>
    {
      private readonly ObjectId parentId;

      public BackupParent(IDocument doc, Definition def)
        : base(doc, def)
      {
        this.parentId = def.parentId;
      }

      public override IUndoAction GetRedoAction()
      {
        return new BackupParent(Document, Definition);
      }

      public override void Apply()
      {
        base.Apply();
        Definition.parentId = parentId;
      }

      public override string ToString()
      {
        try
        {
          return String.Format("{0}, parentId={1}", base.ToString(), parentId);
        }
        catch (Exception)
        {
          return GetType().Name;
        }
      }
    }

    private class BackupAddChild : BackupDefinition<Definition>
    {
      /// <summary>
      /// Apply removes at the recorded index. The redo action reads the id at that index at the
      /// moment it is built.
      /// </summary>
      private readonly int index;

      public BackupAddChild(IDocument doc, Definition def, int index)
        : base(doc, def)
      {
        this.index = index;
      }

      public override IUndoAction GetRedoAction()
      {
        Definition def = Definition;
        return new BackupRemoveChild(Document, def, index, def.childIds[index]);
      }

      public override void Apply()
      {
        base.Apply();
        Definition.childIds.RemoveAt(index);
      }
    }

    private class BackupRemoveChild : BackupDefinition<Definition>
    {
      /// <summary>
      /// Apply reinserts the recorded id at the recorded index.
      /// </summary>
      private readonly int index;
      private readonly ObjectId childId;

      public BackupRemoveChild(IDocument doc, Definition def, int index, ObjectId childId)
        : base(doc, def)
      {
        this.index = index;
        this.childId = childId;
      }

      public override IUndoAction GetRedoAction()
      {
        return new BackupAddChild(Document, Definition, index);
      }

      public override void Apply()
      {
        base.Apply();
        Definition.childIds.Insert(index, childId);
      }

      public override string ToString()
      {
        try
        {
          return String.Format("{0}, childId={1}, index={2}", base.ToString(), childId, index);
        }
        catch (Exception)
        {
          return GetType().Name;
        }
      }
    }

    private class BackupReorderChildren : BackupDefinition<Definition>
    {
      /// <summary>
      /// A copy taken at construction. Apply installs this copy itself as the definition's list.
      /// </summary>
      private readonly LazyList<ObjectId> childIds;

      public BackupReorderChildren(IDocument doc, Definition def)
        : base(doc, def)
      {
        this.childIds = def.childIds.Clone();
      }

      public override IUndoAction GetRedoAction()
      {
        return new BackupReorderChildren(this.Document, this.Definition);
      }

      public override void Apply()
      {
        base.Apply();
        this.Definition.childIds = this.childIds;
      }
    }

    /// <summary>
    /// Apply moves the definition back to oldId without new backups, restoring the captured update
    /// state and saved ids. Redo swaps old and new ids and extends the saved list.
    /// </summary>
    private class BackupAssumeId : BackupDefinition<Definition>
    {
      private readonly ObjectId oldId;
      private readonly ObjectId newId;
      private readonly SaveIdList saveIdList;
      private readonly ObjectId updateState;

      public BackupAssumeId(IDocument doc, Definition def, ObjectId oldId, ObjectId newId, SaveIdList saveIdList)
        : base(doc, def)
      {
        this.oldId = oldId;
        this.newId = newId;
        this.saveIdList = saveIdList;
        this.updateState = def.updateState;
      }

      public override IUndoAction GetRedoAction()
      {
        Definition def = Definition;
        return new BackupAssumeId(Document, def, newId, oldId, SaveIdList.Create(saveIdList, def, OriginalDefinition));
      }

      public override void Apply()
      {
        base.Apply();

        // doBackup false keeps replay from recording another undo entry.
        this.Definition.AssumeId(oldId, false, saveIdList, updateState);
      }

      public override string ToString()
      {
        try
        {
          return String.Format("{0}, oldId={1}, newId={2}", base.ToString(), oldId, newId);
        }
        catch (Exception)
        {
          return GetType().Name;
        }
      }
    }

    /// <summary>
    /// Maps definitions to ids and writes those ids straight back into the id fields, with no
    /// document re-registration.
    /// </summary>
    private class SaveIdList : LittleDictionary<Definition, ObjectId>
    {
      public static SaveIdList Create(params Definition[] defs)
      {
        SaveIdList result = new SaveIdList();
        if (defs != null)
        {
          foreach (Definition def in defs)
            result.Add(def);
        }
        return result;
      }

      /// <summary>
      /// Entries copied from other are re-added with each definition's current id, not the id other
      /// stored. For example, if other held A with 5 and A now has 9, the result holds A with 9.
      /// </summary>
      public static SaveIdList Create(SaveIdList other, params Definition[] defs)
      {
        while (true)
        {
          SaveIdList result = new SaveIdList();
          if (other != null)
          {
            foreach (Definition def in other.Keys)
              result.Add(def);
          }
          if (defs != null)
          {
            foreach (Definition def in defs)
              result.Add(def);
          }
          return result;
        }
      }

      public void Add(Definition def)
      {
        // Null definitions are ignored, and adding the same definition again overwrites its id.
        if (def != null)
          this[def] = def.Id;
      }

      public void Apply()
      {
        while (true)
        {
          foreach (KeyValuePair<Definition, ObjectId> item in this)
          {
            item.Key.id = item.Value;
          }
          return;
        }
      }
    }

    /// <summary>
    /// Apply reruns AssumeIdentity on the current target and source without backups, using the
    /// target update state captured at construction. Its redo is a new UndoAssumeIdentity.
    /// </summary>
    private class RedoAssumeIdentity : BackupDefinition<Definition>
    {
      private readonly Definition target;
      private readonly Definition source;
      private readonly ObjectId targetUpdateState;
      private readonly SaveIdList saveIdList;

      private Definition CurrentTarget
      {
        get { return GetCurrentDefinition(target); }
      }

      private Definition CurrentSource
      {
        get { return GetCurrentDefinition(source); }
      }

      public RedoAssumeIdentity(IDocument doc, Definition target, Definition source, SaveIdList saveIdList)
        : base(doc, target)
      {
        this.target = target;
        this.source = source;
        this.saveIdList = saveIdList;
        this.targetUpdateState = target.updateState;
      }

      public override IUndoAction GetRedoAction()
      {
        while (true)
        {
          return new UndoAssumeIdentity(Document, CurrentTarget, CurrentSource,
            SaveIdList.Create(saveIdList, CurrentTarget, CurrentSource, target, source));
        }
      }

      public override void Apply()
      {
        base.Apply();

        CurrentTarget.AssumeIdentity(CurrentSource, false, saveIdList, targetUpdateState);
      }
    }

    /// <summary>
    /// Snapshots the id, update state, child list copy and parent id of both target and source at
    /// construction.
    /// </summary>
    private class UndoAssumeIdentity : BackupDefinition<Definition>
    {
      private readonly Definition originalTarget;
      private readonly ObjectId targetId;
      private readonly ObjectId targetUpdateState;
      private readonly LazyList<ObjectId> targetChildIds;
      private readonly ObjectId targetParentId;
      private readonly Definition source;
      private readonly ObjectId sourceId;
      private readonly ObjectId sourceUpdateState;
      private readonly LazyList<ObjectId> sourceChildIds;
      private readonly ObjectId sourceParentId;
      private readonly SaveIdList saveIdList;

      public UndoAssumeIdentity(IDocument doc, Definition target, Definition source, SaveIdList saveIdList)
        : base(doc, target)
      {
        this.originalTarget = target;
        this.targetId = target.id;
        this.targetUpdateState = target.updateState;
        this.targetChildIds = target.childIds.Clone();
        this.targetParentId = target.parentId;
        this.source = source;
        this.sourceId = source.id;
        this.sourceUpdateState = source.updateState;
        this.sourceChildIds = source.childIds.Clone();
        this.sourceParentId = source.parentId;
        this.saveIdList = saveIdList;
      }

      private Definition CurrentTarget
      {
        get { return GetCurrentDefinition(originalTarget); }
      }

      public override IUndoAction GetRedoAction()
      {
        while (true)
        {
          return new RedoAssumeIdentity(Document, CurrentTarget, source,
            SaveIdList.Create(saveIdList, originalTarget, GetCurrentDefinition(originalTarget), source));
        }
      }

      public override void Apply()
      {
        while (true)
        {
          base.Apply();

          Definition target = CurrentTarget;
          Document doc = (Document) Document;

          // The target's current registration is dropped before both definitions are re-registered
          // under their original ids.
          doc.RemoveDefinition(target, false);

          target.parentId = this.targetParentId;
          target.childIds = this.targetChildIds;
          ObjectId oldTargetId = target.id;
          target.id = this.targetId;

          source.parentId = this.sourceParentId;
          source.childIds = this.sourceChildIds;
          ObjectId oldSourceId = source.Id;
          source.id = this.sourceId;

          doc.RecordDefinition(target, targetId, false);
          doc.RecordDefinition(source, sourceId, false);

          target.updateState = this.targetUpdateState;
          source.updateState = this.sourceUpdateState;

          // Giving the source the target's family undoes the deletion that AssumeIdentity
          // performed on it.
          source.family = target.family;

          if (saveIdList != null)
            saveIdList.Apply();

          // The original target instance may differ from the current one, so its id is reset as
          // well.
          originalTarget.id = this.targetId;

          // Notifications fire after all fields and registrations are restored, source first and
          // then target.
          source.OnIdChanged(oldSourceId, source.id);
          target.OnIdChanged(oldTargetId, target.id);

          return;
        }
      }

      public override string ToString()
      {
        try
        {
          return String.Format("{0}, targetId={1}, source={2}, sourceId={3}, sourceParentId={4}", base.ToString(), targetId, source, sourceId, sourceParentId);
        }
        catch (Exception)
        {
          return base.ToString();
        }
      }
    }

    private class BackupChildren : BackupDefinition<Definition>
    {
      /// <summary>
      /// Array snapshot. Apply refills the existing list in place, so the list object is kept.
      /// </summary>
      private readonly ObjectId[] childIds;

      public BackupChildren(IDocument doc, Definition def)
        : base(doc, def)
      {
        this.childIds = def.childIds.ToArray();
      }

      public override IUndoAction GetRedoAction()
      {
        return new BackupChildren(this.Document, this.Definition);
      }

      public override void Apply()
      {
        base.Apply();
        Definition def = this.Definition;
        def.childIds.Clear();
        def.childIds.AddRange(this.childIds);
      }
    }

    /// <summary>
    /// Dictionary counterpart of ListFieldWrapperBase, with the same stale-instance re-fetch rule.
    /// </summary>
    protected abstract class DictionaryFieldWrapperBase<TKey, TValue, TDefinition> : NotificationDictionaryWrapper<TKey, TValue>
      where TDefinition : Definition
    {
      private TDefinition def;
      private IDocument doc;
      protected GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition;

      protected internal TDefinition Definition
      {
        get
        {
          if (def == null || def.IsCurrent)
            return def;
          IDefinition newDef = doc.GetDefinition(def.Id);
          if (newDef == null || newDef.GetType() != def.GetType())
            return def;
          def = (TDefinition)newDef;
          return def;
        }
        private set
        {
          def = value;
          doc = def.Document;
        }
      }

      private IDictionary<TKey, TValue> GetDictionary()
      {
        return this.getDictionaryFromDefinition(this.Definition);
      }

      public DictionaryFieldWrapperBase(
        TDefinition def, 
        GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition
        )
      {
        this.Definition = def;
        this.getDictionaryFromDefinition = getDictionaryFromDefinition;
        base.getDictionary = GetDictionary;
      }
    }

    protected class VersionedDictionaryFieldWrapper<TKey, TValue, TDefinition> : DictionaryFieldWrapperBase<TKey, TValue, TDefinition>
      where TDefinition : Definition
    {
      public VersionedDictionaryFieldWrapper(TDefinition def, GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition)
        : base(def, getDictionaryFromDefinition)
      {
        ItemAdded += DictionaryItemAdded;
        ItemRemoved += DictionaryItemRemoved;
        ItemChanged += DictionaryItemChanged;
      }

      void DictionaryItemAdded(object sender, SubjectEventArgs<KeyValuePair<TKey, TValue>> e)
      {
        AddUndoAction(() => new BackupAddDictionaryItem(Definition.Document, Definition, getDictionaryFromDefinition, e.Subject));
      }

      void DictionaryItemRemoved(object sender, SubjectEventArgs<KeyValuePair<TKey, TValue>> e)
      {
        AddUndoAction(() => new BackupRemoveDictionaryItem(Definition.Document, Definition, getDictionaryFromDefinition, e.Subject));
      }

      void DictionaryItemChanged(object sender, ValueChangedEventArgs<KeyValuePair<TKey, TValue>> e)
      {
        // A changed value is recorded as removal of the old pair followed by addition of the new
        // one.
        DictionaryItemRemoved(sender, new SubjectEventArgs<KeyValuePair<TKey, TValue>>(e.OldValue));
        DictionaryItemAdded(sender, new SubjectEventArgs<KeyValuePair<TKey, TValue>>(e.NewValue));
      }

      void AddUndoAction(Func<BackupDefinition<TDefinition>> undoAction)
      {
        Definition.BackupIncremental(undoAction);
      }

      /// undo a removed dictionary item
      private class BackupRemoveDictionaryItem : BackupDefinition<TDefinition>
      {
        /// <summary>
        /// Undo of a removal: Apply sets the key back to its old value through the indexer.
        /// </summary>
        GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition;
        KeyValuePair<TKey, TValue> item;

        public BackupRemoveDictionaryItem(IDocument doc, TDefinition def, GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition, KeyValuePair<TKey, TValue> item)
          : base(doc, def)
        {
          this.getDictionaryFromDefinition = getDictionaryFromDefinition;
          this.item = item;
        }

        public override IUndoAction GetRedoAction()
        {
          return new BackupAddDictionaryItem(Document, Definition, getDictionaryFromDefinition, item);
        }

        public override void Apply()
        {
          while (true)
          {
            base.Apply();
            getDictionaryFromDefinition(Definition)[item.Key] = item.Value;
            return;
          }
        }
      }

      /// undo a added dictionary item
      private class BackupAddDictionaryItem : BackupDefinition<TDefinition>
      {
        /// <summary>
        /// Undo of an addition: Apply removes the key whatever its current value.
        /// </summary>
        GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition;
        KeyValuePair<TKey, TValue> item;

        public BackupAddDictionaryItem(IDocument doc, TDefinition def, GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition, KeyValuePair<TKey, TValue> item)
          : base(doc, def)
        {
          this.getDictionaryFromDefinition = getDictionaryFromDefinition;
          this.item = item;
        }

        public override IUndoAction GetRedoAction()
        {
          return new BackupRemoveDictionaryItem(Document, Definition, getDictionaryFromDefinition, item);
        }

        public override void Apply()
        {
          base.Apply();
          getDictionaryFromDefinition(Definition).Remove(item.Key);
        }
      }
    }

    /// <summary>
    /// Subscribes to no item events, so its edits record no backups.
    /// </summary>
    protected class UnversionedDictionaryFieldWrapper<TKey, TValue, TDefinition> : DictionaryFieldWrapperBase<TKey, TValue, TDefinition>
      where TDefinition : Definition
    {
      public UnversionedDictionaryFieldWrapper(
        TDefinition def,
        GetValue<TDefinition, IDictionary<TKey, TValue>> getDictionaryFromDefinition
        )
        : base(def, getDictionaryFromDefinition)
      {
      }
    }

    /// <summary>
    /// Association counterpart of the list and dictionary wrappers, with the same stale-instance
    /// re-fetch rule.
    /// </summary>
    protected abstract class AssociationFieldWrapperBase<TKey, TValue, TDefinition> : NotificationAssociationWrapper<TKey, TValue>
      where TDefinition : Definition
    {
      private TDefinition def;
      private IDocument doc;
      protected GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition;

      protected internal TDefinition Definition
      {
        get
        {
          if (def == null || def.IsCurrent)
            return def;
          IDefinition newDef = doc.GetDefinition(def.Id);
          if (newDef == null || newDef.GetType() != def.GetType())
            return def;
          def = (TDefinition)newDef;
          return def;
        }
        private set
        {
          def = value;
          doc = def.Document;
        }
      }

      private IAssociation<TKey, TValue> GetAssociation()
      {
        return this.getAssociationFromDefinition(this.Definition);
      }

      public AssociationFieldWrapperBase(
        TDefinition def,
        GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition
        )
      {
        this.Definition = def;
        this.getAssociationFromDefinition = getAssociationFromDefinition;
        base.getAssociation = GetAssociation;
      }
    }

    protected class VersionedAssociationFieldWrapper<TKey, TValue, TDefinition> : AssociationFieldWrapperBase<TKey, TValue, TDefinition>
      where TDefinition : Definition
    {
      public VersionedAssociationFieldWrapper(TDefinition def, GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition)
        : base(def, getAssociationFromDefinition)
      {
        // Only additions and removals are backed up; no change handler is attached.
        ItemAdded += AssociationItemAdded;
        ItemRemoved += AssociationItemRemoved;
      }

      void AssociationItemAdded(object sender, SubjectEventArgs<KeyValuePair<TKey, TValue>> e)
      {
        AddUndoAction(() => new BackupAddAssociationItem(Definition.Document, Definition, getAssociationFromDefinition, e.Subject));
      }

      void AssociationItemRemoved(object sender, SubjectEventArgs<KeyValuePair<TKey, TValue>> e)
      {
        AddUndoAction(() => new BackupRemoveAssociationItem(Definition.Document, Definition, getAssociationFromDefinition, e.Subject));
      }

      void AddUndoAction(Func<BackupDefinition<TDefinition>> undoAction)
      {
        Definition.BackupIncremental(undoAction);
      }

      /// undo a removed association item
      private class BackupRemoveAssociationItem : BackupDefinition<TDefinition>
      {
        /// <summary>
        /// Undo of a removal: Apply adds the key and value pair back.
        /// </summary>
        GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition;
        KeyValuePair<TKey, TValue> item;

        public BackupRemoveAssociationItem(IDocument doc, TDefinition def, GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition, KeyValuePair<TKey, TValue> item)
          : base(doc, def)
        {
          this.getAssociationFromDefinition = getAssociationFromDefinition;
          this.item = item;
        }

        public override IUndoAction GetRedoAction()
        {
          return new BackupAddAssociationItem(Document, Definition, getAssociationFromDefinition, item);
        }

        public override void Apply()
        {
          while (true)
          {
            base.Apply();
            getAssociationFromDefinition(Definition).Add(item.Key, item.Value);
            return;
          }
        }
      }

      /// undo a added association item
      private class BackupAddAssociationItem : BackupDefinition<TDefinition>
      {
        /// <summary>
        /// Undo of an addition: Apply removes the pair by key.
        /// </summary>
        GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition;
        KeyValuePair<TKey, TValue> item;

        public BackupAddAssociationItem(IDocument doc, TDefinition def, GetValue<TDefinition, IAssociation<TKey, TValue>> getAssociationFromDefinition, KeyValuePair<TKey, TValue> item)
          : base(doc, def)
        {
          this.getAssociationFromDefinition = getAssociationFromDefinition;
          this.item = item;
        }

        public override IUndoAction GetRedoAction()
        {
          return new BackupRemoveAssociationItem(Document, Definition, getAssociationFromDefinition, item);
        }

        public override void Apply()
        {
          base.Apply();
          getAssociationFromDefinition(Definition).RemoveKey(item.Key);
        }
      }
    }

    private class BackupFamily : BackupDefinition<Definition>
    {
      /// <summary>
      /// Restores which family object the definition points to, not that family's own state.
      /// </summary>
      private readonly Family family;

      public BackupFamily(IDocument doc, Definition def)
        : base(doc, def)
      {
        this.family = def.family;
      }

      public override IUndoAction GetRedoAction()
      {
        return new BackupFamily(this.Document, this.Definition);
      }

      public override void Apply()
      {
        base.Apply();
        this.Definition.family = this.family;
      }
    }

    #region DefUpdateFlags enum

    /// <summary>
    /// One byte of bits: BeingUpdated is independent of the two status bits, and DefUpdateStatus
    /// keeps at most one status bit set.
    /// </summary>
    [Flags]
    private enum DefUpdateFlags : byte
    {
      None = 0,
      BeingUpdated = 0x1,  
      SelfUpdated = 0x2,
      SelfAndParentUpdated = 0x4,
    }

    #endregion
  }
}
