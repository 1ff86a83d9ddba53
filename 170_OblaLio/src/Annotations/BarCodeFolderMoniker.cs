/*
 * A serializable moniker that identifies a barcode folder only through its parent's moniker,
 * because each parent has exactly one folder. Resolvability is delegated to the parent moniker,
 * and retyping keeps the same parent moniker. Resolution recreates the folder through
 * BarCodeFolder.Create from the resolved parent, which returns the cached instance.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable, AllowInStoredSelection(false)]
    class BarCodeFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvaluation, IBarCodeFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public BarCodeFolderMoniker()
        {
        }

        public BarCodeFolderMoniker(IBarCodeFolder eval)
            : base(eval)
        {
        }

        public BarCodeFolderMoniker(IMoniker<IEvaluation> parentMoniker)
            : base(parentMoniker)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new BarCodeFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IEvaluation parent)
        {
            // Going through Create means a resolved moniker yields the same cached folder as
            // direct access does.
            return BarCodeFolder.Create(parent);
        }
    }
}
