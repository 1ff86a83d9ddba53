/*
 * Serializable reference to a face control point, stored as the parent face's moniker plus the
 * relative (u, v) index. Resolution goes through FaceControlPoint.GetFaceControlPoint on the
 * resolved face, so it returns null when the index no longer maps to a child. Direct resolvability
 * is decided by the parent moniker alone, and changing the evaluation type keeps the parent and
 * index.
 */
using System;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    [Serializable()]
    class FaceControlPointMoniker<TEvaluation> : ImplicitEvalMonikerBase<INominalFace, Pair<int, int>, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public FaceControlPointMoniker()
        {
        }

        public FaceControlPointMoniker(IFaceControlPoint eval) :
            base(eval)
        {
        }

        public FaceControlPointMoniker(IMoniker<INominalFace> parentMoniker, Pair<int, int> index) :
            base(parentMoniker, index)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new FaceControlPointMoniker<TOtherEvaluation>(ParentMoniker, Index);
        }

        protected override IEvaluation GetObjectFromParent(INominalFace parent, Pair<int, int> index)
        {
            return FaceControlPoint.GetFaceControlPoint(parent, index);
        }
    }
}
