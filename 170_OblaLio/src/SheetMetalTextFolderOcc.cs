/*
 * Represents the sheet-metal text folder as an occurrence under a transform instance. Original and
 * Master return the folder types, the moniker follows this occurrence's context, and SmtNotes maps
 * the original folder's notes to their occurrences in this context.
 */
using OblaLio.SheetMetal;

namespace OblaLio
{
  public class SheetMetalTextFolderOcc : TransformOcc, ISheetMetalTextFolderOcc
  {
    public SheetMetalTextFolderOcc(ITransformInstance instance, ISheetMetalTextFolder eval)
      : base(instance, eval)
    {
    }

    sealed public override IOccurrence CreateOccurrence(IInstance instance)
    {
      // Nesting an instance inside another creates an occurrence of this occurrence.
      return new SheetMetalTextFolderOcc((ITransformInstance)instance, this);
    }

    new public ISheetMetalTextFolder Original
    {
      get
      {
        return (ISheetMetalTextFolder)base.Original;
      }
    }

    new public ISheetMetalTextFolder Master
    {
      get
      {
        return (ISheetMetalTextFolder)base.Master;
      }
    }

    public IMoniker<ISheetMetalTextFolder> Moniker
    {
      get { return this.GetMoniker<ISheetMetalTextFolder>(this.Context); }
    }

    public IMoniker<ISheetMetalTextFolder>  GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<ISheetMetalTextFolder>(sourceContext);
    }
    
    public IPart Parent
    {
      get { return (IPart)base.Parent; }
    }

    public System.Collections.Generic.ICollection<IEvaluation> SmtNotes
    {
      // Takes the notes from the original folder and converts them to occurrences in this
      // occurrence's context.
      get { return this.GetOccurrences<IEvaluation>(this.Original.SmtNotes) ; }
    }
  }
}
