/*
 * SubSketchCurveIndex names a fragment by the index of its untrimmed segment and a fragment index
 * within it, and sorts by segment first, then by fragment. SubSketchCurveMoniker stores its parent
 * curve's moniker together with such an index. It resolves by asking the resolved parent for the
 * sub sketch curve at that index.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    [Serializable]

    public struct SubSketchCurveIndex : IComparable, IComparable<SubSketchCurveIndex>
    {
        public int UntrimmedSegmentIndex;
        public int FragmentIndex;
        public SubSketchCurveIndex(int untrimmedSegmentIndex, int fragmentIndex)
        {
            this.UntrimmedSegmentIndex = untrimmedSegmentIndex;
            this.FragmentIndex = fragmentIndex;
        }
        /// <summary>
        /// Any argument that is not a SubSketchCurveIndex, including null, throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SubSketchCurveIndex)
                return this.CompareTo((SubSketchCurveIndex)obj);
            throw new ArgumentException();
        }

        /// <summary>
        /// For example, (1, 5) sorts before (2, 0), and (2, 0) before (2, 3).
        /// </summary>
        public int CompareTo(SubSketchCurveIndex other)
        {
            var firstCompare = this.UntrimmedSegmentIndex.CompareTo(other.UntrimmedSegmentIndex);
            if (firstCompare != 0)
                return firstCompare;
            return this.FragmentIndex.CompareTo(other.FragmentIndex);
        }
    }
    [Serializable]
    internal class SubSketchCurveMoniker<TEvaluation> : ImplicitEvalMonikerBase<ISketchCurve, SubSketchCurveIndex, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public SubSketchCurveMoniker()
        {
        }
        public SubSketchCurveMoniker(SubSketchCurve curve)
            : base(curve)
        {
        }
        protected SubSketchCurveMoniker(IMoniker<ISketchCurve> parentMoniker, SubSketchCurveIndex index)
            : base(parentMoniker, index)
        {
        }
        /// <summary>
        /// The moniker counts as resolvable whenever its parent moniker is.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return this.ParentMoniker.IsResolvable(doc, def);
        }
        /// <summary>
        /// The converted moniker keeps the same parent moniker and index.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new SubSketchCurveMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
        }
        protected override IEvaluation GetObjectFromParent(ISketchCurve parent, SubSketchCurveIndex index)
        {
            return parent.GetSubSketchCurve(index);
        }
    }
}
