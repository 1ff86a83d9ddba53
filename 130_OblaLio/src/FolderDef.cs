/*
 * Defines a named folder in a presentation whose members are monikers referring to evaluations,
 * and whose evaluation is a Folder built from this definition. Changes to the name or to the
 * member list call Backup before any state is altered. Update prunes members that no longer
 * resolve in the owning document. Serialization writes the name and members and redirects
 * deserialization to the FolderDef_v1 type, whose data is copied back through SetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
  [Serializable]
  public class FolderDef : DefinitionWithUpdate, IDefinitionWithUpdate, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, IFolderDef, IHasName, ISerializable
  {
    /// <summary>Indicates if any folders have been allocated this session.</summary>
    /// <remarks>
    /// Used as an optimization when it can be assumed that an initial document doesn't
    /// contain any folders.
    /// </remarks>
    public static bool AnyFoldersAllocatedThisSession { get; private set; }

    private string name;
    private List<IMoniker<IEvaluation>> members = new List<IMoniker<IEvaluation>>();

    public FolderDef(IPresentationDef parent, string name) : base(parent)
    {
      // Every constructor sets this flag and nothing shown clears it, so once any folder is
      // created it stays true for the rest of the session.
      AnyFoldersAllocatedThisSession = true;

      this.name = name;
    }

    protected FolderDef(FolderDef other) : base(other)
    {
      AnyFoldersAllocatedThisSession = true;

      name = other.name;
      // The clone gets its own list holding the same moniker references, so adding or removing
      // members on one folder does not affect the other.
      members.AddRange(other.members);
    }

    protected IFolderDef IFolderDef { get { return this; } }

    IFolder IFolderDef.GetEvaluation(IEvalContext context)
    {
      return (IFolder)IDefinition.GetEvaluation(context);
    }

    IPresentationDef IFolderDef.Parent
    {
      get { return (IPresentationDef)IDefinition.Parent; }
    }

    ICollection<IMoniker<IEvaluation>> IFolderDef.Members
    {
      // A new wrapper is built on each access, but it wraps the live members list rather than a
      // copy, with this definition passed as the owner.
      get { return new DefinitionCollection<IMoniker<IEvaluation>>(this, members); }
    }

    string IHasName.Name
    {
      get { return name; }
      set
      {
        // Assigning the current name returns before Backup, so a no-op rename records nothing.
        if (value == name) return;

        Backup();
        name = value;
      }
    }

    public sealed override IDefinition Clone()
    {
      return new FolderDef(this);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new Folder(context, this);
    }

    static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
    {
      return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
    }

    public override DefinitionUpdateWorkerKey UpdateWorkerKey
    {
      get { return definitionUpdateWorkerKey; }
    }

    public override bool Update()
    {
      // If the base update reports failure, members are left unchecked and false is returned.
      if (!base.Update())
        return false;

      // Unresolvable members are gathered first and removed afterwards, because removing from a
      // List while a foreach enumerates it throws InvalidOperationException.
      var invalid = new List<IMoniker<IEvaluation>>(members.Count);

      IDocument document = IDefinition.Document;
      foreach (var member in members)
      {
        if (!member.IsResolvable(document, this))
          invalid.Add(member);
      }

      // If any invalid items are found, remove them from the backing
      // store.
      if (invalid.Count > 0)
      {
        // Back up if necessary.
        Backup();

        foreach (var m in invalid)
          members.Remove(m);
      }

      // Returns true whether or not members were removed; false only comes from the base update.
      return true;
    }

    #region Serialization

    // ISerializable constructor -> see proxy
    protected internal FolderDef(IDeserializationProxy proxy) : base(proxy)
    {
      // The deserialization path also sets the flag, so loading a document that contains folders
      // counts as allocating them.
      AnyFoldersAllocatedThisSession = true;
    }

    // ISerializable.GetObjectData
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("name", name);
      // Members are written as an array snapshot rather than as the List itself.
      info.AddValue("members", members.ToArray());

      // Hook the folder def into to the serialization proxy v19.0 for backwards compatibility
      DeserializationProxy.SetType(info, typeof(FolderDef_v1));
    }

    internal void SetObjectData(FolderDef_v1 data)
    {
      name = data.name;
      // Appends to the list; on an object built by the proxy constructor the field initializer has
      // left it empty, so the result is exactly the stored members.
      members.AddRange(data.members);
    }

    #endregion
  }
}
