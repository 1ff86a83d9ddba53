/*
 * Exposes a dimension leader point as seen through a transform instance. Index, arrow style and
 * validity are read straight from the master, while the parent and the arrowhead display are
 * mapped into the instance: the parent as its equivalent occurrence, the display through the
 * transform from the master.
 */
namespace OblaLio
{
    using System;

    public class DimensionLeaderPointOcc : TransformOcc, IDimensionLeaderPointOcc
    {
        public DimensionLeaderPointOcc(ITransformInstance instance, IDimensionLeaderPoint original)
            : base(instance, original)
        {
        }

        public new IDimensionLeaderPoint Master
        {
            get { return (IDimensionLeaderPoint)base.Master; }
        }

        public new IDimensionLeaderPoint Original
        {
            get { return (IDimensionLeaderPoint)base.Original; }
        }

        public int Index
        {
            get { return Master.Index; }
        }

        public LeaderTerminatorFillStyle ArrowFillStyle
        {
            get { return Master.ArrowFillStyle; }
        }

        public LeaderTerminatorShape ArrowShape
        {
            get { return Master.ArrowShape; }
        }

        public bool IsValid
        {
            get { return ((IValidEvaluation) Master).IsValid; }
        }

        IDimensionGraphics IDimensionLeaderPoint.Parent
        {
            // Returns the counterpart of the master's parent in this occurrence's instance, not
            // the master's parent itself.
            get { return base.GetEquivalentOccurrence<IDimensionGraphics>(Master.Parent); }
            set { throw new NotImplementedException(); }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the original of the new one, so occurrences can be nested
            // inside further instances.
            return new DimensionLeaderPointOcc((ITransformInstance) instance, this);
        }

        public bool TryGetArrowHeadDisplay(out ArrowHeadDisplay display)
        {
            // The out value gets a default first because C# requires it on every path, including
            // the false return.
            display = new ArrowHeadDisplay();
            ArrowHeadDisplay display2;
            if (!Master.TryGetArrowHeadDisplay(out display2))
            {
                return false;
            }
            // The master's arrowhead is in master coordinates, so a copy is moved by the transform
            // from the master into this occurrence's space.
            display = display2.CreateTransformedCopy(base.TransformFromMaster);
            return true;
        }
    }
}
