/*
 * A serializable moniker that identifies a datum's curve folder by its parent moniker alone, since
 * each datum has one folder. Resolvability is delegated to the parent moniker, and retyping keeps
 * that moniker. Resolution goes through DatumCurveFolder.Create, so it returns the cached folder.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable, AllowInStoredSelection(false)]
    class DatumCurveFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvaluation, IDatumCurveFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public DatumCurveFolderMoniker()
        {
        }

        public DatumCurveFolderMoniker(IDatumCurveFolder eval)
            : base(eval)
        {
        }

        public DatumCurveFolderMoniker(IMoniker<IEvaluation> parentMoniker)
            : base(parentMoniker)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new DatumCurveFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IEvaluation parent)
        {
            // If the resolved parent is not a datum, the cast throws InvalidCastException.
            return DatumCurveFolder.Create((IDatum)parent);
        }
    }
}
