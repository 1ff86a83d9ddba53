/*
 * Lets a weld's secondary fillet main dimension text act as a handle. The constructor passes that
 * string to the base class, and Origin places the text once, just to the left of the chosen side's
 * weld symbol. An edit produces a weld with only this dimension replaced. The vertical rule
 * mirrors the longitudinal fillet handle, while the horizontal rule puts the text's right edge a
 * gap before the symbol, preferring the arrow side.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    public class SecondaryFilletMainWeldDimensionHandle : WeldDimensionHandle
    {
        public SecondaryFilletMainWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld)
            : base(parent, referenceLine, weld, WeldDimensionType.SecondaryFilletMain, weld.Dimensions.SecondaryFilletMain)
        {
        }

        public override bool Equals(object obj)
        {
            // The exact type check keeps this handle distinct from the weld's other dimension
            // handles.
            if (!(obj is SecondaryFilletMainWeldDimensionHandle)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld,
                WeldDimensionType.SecondaryFilletMain, Weld.Dimensions.SecondaryFilletMain);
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

                    // X = symbol Min.X - Width - StandardGap; for example, Min.X 10, Width 3 and
                    // gap 0.2 give 6.8. The arrow-side Y is Min.Y + .005 - Height + descent, and
                    // the other-side Y is Max.Y - .005 - descent. With no weld handle, the
                    // geometric origin is used.
                    if (arrowSideWeldHandle != null)
                        origin = new Point3D(arrowSideWeldHandle.Symbol.BoundingBox.Min.X - Width - StandardGap, arrowSideWeldHandle.Symbol.BoundingBox.Min.Y + .005 - Height + Text.Paragraphs[0].Lines[0].Descent, 0);
                    else if (otherSideWeldHandle != null)
                        origin = new Point3D(otherSideWeldHandle.Symbol.BoundingBox.Min.X - Width - StandardGap, otherSideWeldHandle.Symbol.BoundingBox.Max.Y - .005 - Text.Paragraphs[0].Lines[0].Descent, 0);
                    else
                        origin = Point3D.Origin;
                    // The text origin is updated with the cache so the drawn text follows the
                    // layout.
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
            get { return WeldingSymbolElementHandle.GetToolTip(Resources.ToolTipMainDimensionAWSFillet); }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // An unchanged value returns false with newWeld null, so the caller can skip the edit.
            if (Weld.Dimensions.SecondaryFilletMain.Equals(dimension)) return false;
            // Only secondaryFilletMain is named in the dimensions copy.
            newWeld = new Weld(Weld, location: null, weldSymbol: null, contour: null,
                dimensions: new WeldDimensions(Weld.Dimensions, secondaryFilletMain: dimension));
            return true;
        }
    }
}
