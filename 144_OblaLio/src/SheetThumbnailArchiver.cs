/*
 * Stores a thumbnail image of each sheet of each drawing in the document into the package part;
 * loading does nothing. HasContentsToSave fetches and caches the document's drawings on first
 * call, and Save iterates that cached list, so HasContentsToSave has to run before Save.
 */
using System.Collections.Generic;

using OblaLio.Drawing;

namespace OblaLio
{
  class SheetThumbnailArchiver : PackagePartArchiver
  {
    private ICollection<IDrawing> drawings;

    public SheetThumbnailArchiver(PackagePartArchiverManager manager)
      : base(manager, DocPackagePartId.SheetThumbnail)
    {
    }

    public override bool HasContentsToSave
    {
      get
      {
        if (this.drawings == null)
          this.drawings = Drawing.Drawing.GetDrawings(DocManager.GetEvalContext(this.Manager.Document));
        return this.drawings.Count > 0;
      }
    }

    public override void Save(IDocPackagePart part)
    {
      // Autosaves skip thumbnail generation.
      if (Autosave.Instance.IsAutosave(part.Package.TargetPath, null, AutosaveDirection.Saving))
        return;

      foreach (var drawing in this.drawings) 
      {
        foreach (var sheet in drawing.Sheets) 
        {
          var image = Thumbnails.CreateThumbnail(sheet);
          // Sheets whose thumbnail cannot be created are skipped; each created image is saved and
          // disposed.
          if (image != null)
            new DrawingSheetImage(sheet, image).SaveAndDisposeImage(part);
        }
      }
    }

    public override void Load(IDocPackagePart part)
    {
    }
  }
}
