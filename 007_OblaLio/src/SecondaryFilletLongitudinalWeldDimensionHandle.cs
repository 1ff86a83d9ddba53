/*
 * Lets a weld's secondary fillet longitudinal dimension text act as a handle. The constructor
 * passes that string to the base class, and Origin places the text once, just to the right of the
 * chosen side's weld symbol. An edit produces a weld with only this dimension replaced. Placement
 * reads only the weld symbol's bounding box and the text's height and descent, preferring the
 * arrow side over the other side.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    public class SecondaryFilletLongitudinalWeldDimensionHandle : WeldDimensionHandle
    {
        public SecondaryFilletLongitudinalWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld)
            : base(parent, referenceLine, weld, WeldDimensionType.SecondaryFilletLongitudinal, weld.Dimensions.SecondaryFilletLongitudinal)
        {
        }

        public override bool Equals(object obj)
        {
            // The exact type is checked before the base comparison so different dimension handles
            // of one weld never compare equal.
            if (!(obj is SecondaryFilletLongitudinalWeldDimensionHandle)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld,
                WeldDimensionType.SecondaryFilletLongitudinal, Weld.Dimensions.SecondaryFilletLongitudinal);
        }

        private Point3D? origin;
        public override Point3D Origin
        {
            get
            {
                if (!origin.HasValue)
                {
                    IWeldHandle arrowSideWeldHandle, otherSideWeldHandle;
                    GetWeldHandles(out arrowSideWeldHandle, out otherSideWeldHandle);

                    // X is the symbol's right edge plus StandardGap. The arrow-side Y is Min.Y +
                    // .005 - Height + descent; for example, Min.Y 2, Height 1 and descent 0.25
                    // give 1.255. The other side uses Max.Y - .005 - descent. With no weld handle,
                    // the geometric origin is used.
                    if (arrowSideWeldHandle != null)
                        origin = new Point3D(arrowSideWeldHandle.Symbol.BoundingBox.Max.X + StandardGap, arrowSideWeldHandle.Symbol.BoundingBox.Min.Y + .005 - Height + Text.Paragraphs[0].Lines[0].Descent, 0);
                    else if (otherSideWeldHandle != null)
                        origin = new Point3D(otherSideWeldHandle.Symbol.BoundingBox.Max.X + StandardGap, otherSideWeldHandle.Symbol.BoundingBox.Max.Y - .005 - Text.Paragraphs[0].Lines[0].Descent, 0);
                    else
                        origin = Point3D.Origin;
                    // The text origin is kept in step with the cache so the drawn text matches the
                    // handle.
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
            get { return WeldingSymbolElementHandle.GetToolTip(Resources.ToolTipLengthDimensionAWSFillet); }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // An unchanged value returns false with newWeld null, so nothing is rebuilt.
            if (Weld.Dimensions.SecondaryFilletLongitudinal.Equals(dimension)) return false;
            // Only secondaryFilletLongitudinal is named in the dimensions copy.
            newWeld = new Weld(Weld, location: null, weldSymbol: null, contour: null,
                dimensions: new WeldDimensions(Weld.Dimensions, secondaryFilletLongitudinal: dimension));
            return true;
        }
    }
}
