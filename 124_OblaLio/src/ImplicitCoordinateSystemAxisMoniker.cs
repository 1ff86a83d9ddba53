/*
 * Identifies one axis of a coordinate system by the coordinate system's moniker plus an AxisId, so
 * the axis is located through its parent rather than held directly. GetObjectFromParent turns a
 * resolved parent and index into the axis through GetAxis.
 */
using System;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [AllowInStoredSelection(false)]
    internal class ImplicitCoordinateSystemAxisMoniker<TEvaluation> : ImplicitEvalMonikerBase<ICoordinateSystem, AxisId, TEvaluation>
                                                         where TEvaluation : class, IEvaluation
    {
        // Must have parameterless constructor for serialization.
        public ImplicitCoordinateSystemAxisMoniker() : base() { }

        public ImplicitCoordinateSystemAxisMoniker(ImplicitCoordinateSystemAxis eval)
            : base(eval)
        {
        }

        public ImplicitCoordinateSystemAxisMoniker(IMoniker<ICoordinateSystem> parentMoniker, AxisId index)
            : base(parentMoniker, index)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {            
            // Keeps the same parent moniker and axis index, and changes only the evaluation type
            // the moniker is typed as.
            return new ImplicitCoordinateSystemAxisMoniker<TOtherEvaluation>(ParentMoniker, Index);
        }

        protected override IEvaluation GetObjectFromParent(ICoordinateSystem parent, AxisId index)
        {
            // For an ImplicitCoordinateSystem parent, an index other than X, Y or Z throws
            // ArgumentOutOfRangeException.
            return parent.GetAxis(index);
        }
    }
}
