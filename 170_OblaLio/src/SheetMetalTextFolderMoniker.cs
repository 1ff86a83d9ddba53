/*
 * Identifies a sheet-metal text folder by its parent's moniker, can be serialized, and is excluded
 * from stored selections. It resolves by handing the resolved parent to
 * SheetMetalTextFolder.Create, and converting it to another type keeps the same parent moniker.
 */
using OblaLio.SheetMetal;
using System;

namespace OblaLio
{
  [Serializable]
  [AllowInStoredSelection(false)]
  class SheetMetalTextFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvaluation, ISheetMetalTextFolder, TEvaluation>
 where TEvaluation : class, IEvaluation
  {
    public SheetMetalTextFolderMoniker()
      : base()
    { }

    public SheetMetalTextFolderMoniker(ISheetMetalTextFolder eval)
      : base(eval)
    { }

    public SheetMetalTextFolderMoniker(IMoniker<IEvaluation> parentMoniker)
      : base(parentMoniker)
    { }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      // The folder can be resolved directly exactly when its parent can.
      return ParentMoniker.IsDirectlyResolvable(doc, def);
    }

    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new SheetMetalTextFolderMoniker<TOtherEvaluation>(ParentMoniker);
    }

    protected override IEvaluation GetObjectFromParent(IEvaluation parent)
    {
      return SheetMetalTextFolder.Create(parent);
    }
  }
}
