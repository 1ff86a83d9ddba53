/*
 * Saves and restores the document's graphics windows in a package part. HasContentsToSave fetches
 * and caches the window list on first call and Save writes that cached list, so HasContentsToSave
 * must run before Save. Load acts only on the package whose path matches the constructor's file
 * name.
 */
using System.Collections.Generic;
using System.IO;

namespace OblaLio
{
  class WindowsArchiver : PackagePartArchiver
  {
    private readonly string fileName;
    private IList<UserInterface.GraphicsWindow> windows;

    public WindowsArchiver(PackagePartArchiverManager manager, string fileName) 
      : base(manager, DocPackagePartId.Windows) 
    {
      this.fileName = fileName;
    }

    public override bool HasContentsToSave
    {
      get
      {
        if(this.windows == null)
          this.windows = MainForm.GetDocumentWindows(this.Manager.Document);
        return this.windows.Count > 0;
      }
    }

    public override void Save(IDocPackagePart part)
    {
      using(Stream stream = PackagePartArchiver.OpenForWrite(part))
        if (stream != null)
          MainForm.SaveWindows(this.Manager.Document, stream, this.windows);
    }

    public override void Load(IDocPackagePart part)
    {
      // The path comparison ignores case.
      if (string.Compare(part.Package.Path, this.fileName, true) != 0)
        return;

      using (Stream stream = PackagePartArchiver.OpenForRead(part))
        if(stream != null && stream.Length > 0)
        {
          //there are bugs where the viewports are marked valid and should not be.  This
          //can result in files that will not reload, but is fixed with a regen
          using(var replayPackagePart = part.Package.GetPart(DocPackagePartId.Replay))
          {
            // Regeneration is requested when the package has a replay part that holds at least one
            // storage.
            bool regenerateDoc = replayPackagePart != null && replayPackagePart.StorageNames.Count > 0;
            MainForm.LoadWindows(this.Manager.Document, stream, regenerateDoc);
          }
        }
    }
  }
}
