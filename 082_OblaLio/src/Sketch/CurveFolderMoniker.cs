using System;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Reference to the curve folder through its space's moniker; excluded from stored
    /// selections.
    /// </summary>
    [Serializable, AllowInStoredSelection(false)]
    class CurveFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvalSpace, ICurveFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public CurveFolderMoniker()
        {
        }

        public CurveFolderMoniker(ICurveFolder eval)
            : base(eval)
        {
        }

        public CurveFolderMoniker(IMoniker<IEvalSpace> parentMoniker)
            : base(parentMoniker)
        {
        }

        /// <summary>
        /// Resolvable exactly when the space is, since the folder is rebuilt from it.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new CurveFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IEvalSpace parent)
        {
            return CurveFolder.Create(parent);
        }
    }
}
