/*
 * Lets a weld's ISO staggered secondary longitudinal dimension text act as a handle. The
 * constructor passes that dimension string to the base class. On the first read of Origin, the
 * text is placed near the secondary symbol of this reference line's handle, and an edit produces a
 * weld with only this value replaced. The X position comes from the secondary symbol's box, while
 * Y comes from the whole reference-line symbol's box, on whichever side has a weld. The moniker
 * stores the same type and value so the handle can be rebuilt elsewhere.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    public class IsoStaggeredSecondaryLongitudinalWeldDimensionHandle : WeldDimensionHandle
    {
        public IsoStaggeredSecondaryLongitudinalWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld)
            : base(parent, referenceLine, weld, WeldDimensionType.IsoStaggeredSecondaryLongitudinal, weld.Dimensions.IsoStaggeredSecondaryLongitudinal)
        {
        }

        public override bool Equals(object obj)
        {
            // The exact type must match before the base comparison, so handles for different
            // dimensions of one weld stay distinct.
            if (!(obj is IsoStaggeredSecondaryLongitudinalWeldDimensionHandle)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld,
                WeldDimensionType.IsoStaggeredSecondaryLongitudinal, Weld.Dimensions.IsoStaggeredSecondaryLongitudinal);
        }

        private Point3D? origin;
        public override Point3D Origin
        {
            get
            {
                if (!origin.HasValue)
                {
                    IReferenceLineHandle referenceLineHandle;
                    // The reference line handle found here supplies both boxes used below: the
                    // secondary symbol box for X and the full symbol box for Y.
                    Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(ReferenceLine, out referenceLineHandle);
                    // 4/5ths of the way through the sign
                    double shiftRight = referenceLineHandle.Symbol.SecondarySymbol.BoundingBox.Size.X * 4 / 5;
                    // StandardGap is read once and used as the vertical clearance from the
                    // reference line symbol.
                    double gap = StandardGap;
                    IWeldHandle arrowSideWeldHandle, otherSideWeldHandle;
                    GetWeldHandles(out arrowSideWeldHandle, out otherSideWeldHandle);
                    // On the arrow side the text sits below the symbol with its top a gap away; on
                    // the other side it sits above, lowered by the first line's descent. Example:
                    // secondary box Min.X 5 and width 2.5 give shiftRight 2 and X 7; with symbol
                    // Min.Y 0, Height 1 and gap 0.2, the arrow-side Y is -1.2.
                    if (arrowSideWeldHandle != null)
                        origin = new Point3D(referenceLineHandle.Symbol.SecondarySymbol.BoundingBox.Min.X + shiftRight, referenceLineHandle.Symbol.BoundingBox.Min.Y - Height - gap, 0);
                    else if (otherSideWeldHandle != null)
                        origin = new Point3D(referenceLineHandle.Symbol.SecondarySymbol.BoundingBox.Min.X + shiftRight, referenceLineHandle.Symbol.BoundingBox.Max.Y + gap - Text.Paragraphs[0].Lines[0].Descent, 0);
                    else
                        origin = Point3D.Origin;
                    // The text origin is updated together with the cached value so the drawn text
                    // and the handle position agree.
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
            get { return WeldingSymbolElementHandle.GetToolTip(Resources.ToolTipStaggeredISODimension); }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // An unchanged value returns false with newWeld null, so no new weld is built.
            if (Weld.Dimensions.IsoStaggeredSecondaryLongitudinal.Equals(dimension)) return false;
            // Only the ISO staggered secondary longitudinal value is named in the dimensions copy;
            // every other dimension carries over.
            newWeld = new Weld(Weld, location: null, weldSymbol: null, contour: null,
                dimensions: new WeldDimensions(Weld.Dimensions, isoStaggeredSecondaryLongitudinal: dimension));
            return true;
        }
    }
}
