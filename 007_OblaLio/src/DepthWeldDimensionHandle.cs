/*
 * Lets a weld's depth dimension text act as a handle on a welding symbol. The constructor passes
 * the weld's Depth string to the base class. The Origin getter centres the text on a weld symbol
 * the first time it is read and caches that point. TryMakeWeldWithModifiedDimension turns an edit
 * into a new weld with only the depth replaced. GetMoniker captures the same parent, reference
 * line, weld and depth, so an equivalent handle can be rebuilt in another evaluation context.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    public class DepthWeldDimensionHandle : WeldDimensionHandle
    {
        public DepthWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld)
            : base(parent, referenceLine, weld, WeldDimensionType.Depth, weld.Dimensions.Depth)
        {
        }

        public override bool Equals(object obj)
        {
            // The exact type is checked first, so a depth handle is never equal to another kind of
            // dimension handle on the same weld; hashing simply defers to the base.
            if (!(obj is DepthWeldDimensionHandle)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker carries the Depth type and the current depth so that what it resolves to
            // matches this handle.
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld,
                WeldDimensionType.Depth, Weld.Dimensions.Depth);
        }

        private Point3D? origin;
        public override Point3D Origin
        {
            get
            {
                // Layout runs only until a value is cached; after that, reads return the stored
                // point until the setter replaces it.
                if (!origin.HasValue)
                {
                    IWeldHandle arrowSideWeldHandle, otherSideWeldHandle;
                    GetWeldHandles(out arrowSideWeldHandle, out otherSideWeldHandle);
                    // Put it behind the weld and as close to the center as possible
                    double adjustBecauseOfDescender = Text.Paragraphs[0].Lines[0].Descent;
                    // The arrow side wins when both sides have a weld, and the geometric origin is
                    // used when neither does. Example: a symbol box centred at (10, 4) with text 2
                    // wide, 1 high and a descent of 0.25 gives (10 - 1, 4 - 0.5 - 0.25) = (9,
                    // 3.25).
                    if (arrowSideWeldHandle != null)
                        origin = new Point3D(arrowSideWeldHandle.Symbol.BoundingBox.Center.X - (Width / 2), arrowSideWeldHandle.Symbol.BoundingBox.Center.Y - (Height / 2) - adjustBecauseOfDescender, 0);
                    else if (otherSideWeldHandle != null)
                        origin = new Point3D(otherSideWeldHandle.Symbol.BoundingBox.Center.X - (Width / 2), otherSideWeldHandle.Symbol.BoundingBox.Center.Y - (Height / 2) - adjustBecauseOfDescender, 0);
                    else
                        origin = Point3D.Origin;
                    // The text origin is kept in step with the cached value here and in the
                    // setter, so the drawn text and the reported position agree.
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
            get { return WeldingSymbolElementHandle.GetToolTip(Resources.ToolTipDepthDimension); }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // An edit equal to the current depth returns false with newWeld null, so the caller
            // can skip a no-op change.
            if (Weld.Dimensions.Depth.Equals(dimension)) return false;
            // The dimensions copy names only depth as a new value, which leaves every other
            // dimension as it was.
            newWeld = new Weld(Weld, location: null, weldSymbol: null, contour: null,
                dimensions: new WeldDimensions(Weld.Dimensions, depth: dimension));
            return true;
        }
    }
}
