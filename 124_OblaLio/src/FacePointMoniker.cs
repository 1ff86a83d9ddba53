using System;

namespace OblaLio
{
    /// <summary>
    /// Names a face point by its face's moniker alone: a face has at most one face point.
    /// </summary>
    [Serializable]
    internal class FacePointMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<INominalFace, IFacePoint, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public FacePointMoniker()
        {
        }

        public FacePointMoniker(IMoniker<INominalFace> parentMoniker)
            : base(parentMoniker)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new FacePointMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(INominalFace parent)
        {
            return parent.GetFacePoint();
        }
    }
}
