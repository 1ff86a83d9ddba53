/*
 * Represents the sheet-metal text of a part as an implicit folder evaluation. Create keeps one
 * folder per master evaluation in a static WeakDictionary and returns the occurrence that
 * corresponds to the requested parent. The moniker is built from the parent's moniker, and
 * resolving it calls Create again, so it reaches the same cached folder. The note list is computed
 * from the part on each read; Delete removes the notes, and the deleted state follows the parent.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio
{
  public class SheetMetalTextFolder : ImplicitEvaluation<ISheetMetalTextFolder>, ISheetMetalTextFolder
  {
    /// <summary>
    /// Keyed by master evaluation, so every occurrence of one master shares a single folder object.
    /// </summary>
    static readonly WeakDictionary<IEvaluation, ISheetMetalTextFolder> smtFolders = new WeakDictionary<IEvaluation, ISheetMetalTextFolder>();

    public static ISheetMetalTextFolder Create(IEvaluation parent)
    {
      IEvaluation master = Occurrence.GetMaster(parent);
      ISheetMetalTextFolder folder;
      if (!smtFolders.TryGetValue(master, out folder))
        smtFolders[master] = folder = new SheetMetalTextFolder(master);
      // Maps the shared master folder to its equivalent occurrence under the given parent.
      return Occurrence.GetEquivalentOccurrence<ISheetMetalTextFolder>(parent, folder);
    }

    private SheetMetalTextFolder(IEvaluation parent)
      : base(parent)
    {
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      // The folder's identity depends only on the parent's moniker; see
      // SheetMetalTextFolderMoniker.GetObjectFromParent.
      return new SheetMetalTextFolderMoniker<TEvaluation>(Parent.Moniker.ConvertToTypedMoniker<IEvaluation>());
    }

    public IMoniker<ISheetMetalTextFolder> Moniker
    {
      get { return this.GetMoniker<ISheetMetalTextFolder>(Context); }
    }

    public IMoniker<ISheetMetalTextFolder> GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<ISheetMetalTextFolder>(sourceContext);
    }

    public IPart Parent
    {
      get { return (IPart)base.Parent; }
    }

    public ICollection<IEvaluation> SmtNotes
    {
      // Computed on each read, so the list reflects the part's current sheet-metal text.
      get { return SheetMetalText.GetSheetMetalText(Parent); }
    }

    public void Update()
    {
      base.Update();
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new SheetMetalTextFolderOcc((ITransformInstance)instance, this);
    }

    public override void Delete()
    {
      // Deletes each note; the folder object itself stays in the cache.
      foreach (IEvaluation note in SmtNotes)
        note.Delete();
    }

    public bool IsDeleted
    {
      get { return ((IDeleteStateProvider)Parent).IsDeleted; }
    }

    /// <summary>
    /// The folder is created only when the part has sheet-metal text, and is null otherwise.
    /// Whenever the result differs from the previous folder, including when it appears or
    /// disappears, the caller's children update state is cleared to ObjectId.Empty before the
    /// stored folder is replaced.
    /// </summary>
    public static void GetSheetMetalTextFolder(IPart parent, ref ISheetMetalTextFolder oldSmtFolder, ref ObjectId lastDefUpdateStateForChildren)
    {
      ISheetMetalTextFolder newSmtFolder = null;
      if (SheetMetalText.HasSheetMetalText(parent))
        newSmtFolder = SheetMetalTextFolder.Create(parent);

      if (newSmtFolder != oldSmtFolder)
        lastDefUpdateStateForChildren = ObjectId.Empty;

      oldSmtFolder = newSmtFolder;
    }
  }
}
