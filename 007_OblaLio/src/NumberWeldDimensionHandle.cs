/*
 * Lets a weld's number dimension text act as a handle. The constructor passes the Number string to
 * the base class. On the first read, Origin centres the text horizontally on the chosen side's
 * weld symbol and stacks it beyond that symbol, away from the reference line. Plug and slot welds
 * that carry an angle get the number pushed one extra text line further out. An edit produces a
 * weld with only the number replaced, and the moniker records the same type and value.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    public class NumberWeldDimensionHandle : WeldDimensionHandle
    {
        public NumberWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld)
            : base(parent, referenceLine, weld, WeldDimensionType.Number, weld.Dimensions.Number)
        {
        }

        public override bool Equals(object obj)
        {
            // Requiring the exact type keeps this handle unequal to other dimension handles of the
            // same weld.
            if (!(obj is NumberWeldDimensionHandle)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld,
                WeldDimensionType.Number, Weld.Dimensions.Number);
        }

        private Point3D? origin;
        public override Point3D Origin
        {
            get
            {
                if (!origin.HasValue)
                {
                    IReferenceLineHandle referenceLineHandle;
                    // The reference line handle provides the Y edge of the reference line that the
                    // number is stacked away from.
                    Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(ReferenceLine, out referenceLineHandle);

                    IWeldHandle arrowSideWeldHandle, otherSideWeldHandle;
                    GetWeldHandles(out arrowSideWeldHandle, out otherSideWeldHandle);

                    // The extra offset is zero unless the plug or slot case below applies.
                    double adjustBecauseOfNonPerpendicularSide = 0;
                    // The offset applies only when the symbol is Plug or Slot and Angle is
                    // non-blank; it then equals one text height plus a gap. For example, Height 1
                    // and gap 0.2 give 1.2.
                    if ((Weld.WeldSymbol == WeldSymbol.Plug || Weld.WeldSymbol == WeldSymbol.Slot) && !string.IsNullOrWhiteSpace(Weld.Dimensions.Angle))
                    {
                        // looks better to push the number down below the angle in this case
                        adjustBecauseOfNonPerpendicularSide = Height + StandardGap;
                    }
                    // Arrow side: Y = reference Min.Y - weld symbol height - gap - Height -
                    // offset. For example, with 0, 1.5, 0.2, 1 and 0, Y is -2.7. The other side
                    // starts from Max.Y and adds the same terms except Height. Arrow side is tried
                    // first; with neither side, the geometric origin is used.
                    if (arrowSideWeldHandle != null)
                        origin = new Point3D(arrowSideWeldHandle.Symbol.BoundingBox.Center.X - (Width / 2), referenceLineHandle.Symbol.BoundingBox.Min.Y - arrowSideWeldHandle.Symbol.BoundingBox.Size.Y - StandardGap - Height - adjustBecauseOfNonPerpendicularSide, 0);
                    else if (otherSideWeldHandle != null)
                        origin = new Point3D(otherSideWeldHandle.Symbol.BoundingBox.Center.X - (Width / 2), referenceLineHandle.Symbol.BoundingBox.Max.Y + otherSideWeldHandle.Symbol.BoundingBox.Size.Y + StandardGap + adjustBecauseOfNonPerpendicularSide, 0);
                    else
                        origin = Point3D.Origin;
                    // The text origin is set together with the cache so the drawn text follows the
                    // computed layout.
                    Text.Origin = origin.Value;
                }
                return origin.Value;
            }
            set
            {
                Text.Origin = value;
                origin = value;
            }
        }

        public override string Tooltip
        {
            get { return WeldingSymbolElementHandle.GetToolTip(Resources.ToolTipNumberDimension); }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // A value equal to the current number returns false with newWeld null, so no weld is
            // rebuilt.
            if (Weld.Dimensions.Number.Equals(dimension)) return false;
            // The dimensions copy names only number as the new value.
            newWeld = new Weld(Weld, location: null, weldSymbol: null, contour: null,
                dimensions: new WeldDimensions(Weld.Dimensions, number: dimension));
            return true;
        }
    }
}
