/*
 * A typed curve selection over sketch items that advances through its list by an index cursor,
 * where Tail moves the cursor one step on. The design-curve constructor wraps each curve in a
 * SketchItem, and Constraints merges the constraints of every item.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class SketchCurveSelection : TypedCurveSelection<ISketchItem, ISketchCurveSelection>, ISketchCurveSelection
    {
        internal SketchCurveSelection(IList<ISketchItem> items, int index) : base(items, index)
        {
            
        }

        /// <summary>
        /// Set only by the design-curve constructor.
        /// </summary>
        public ICollection<IDesignCurve> SketchCurves { get; }

        public ICollection<IConstraintItem> Constraints
        {
            get
            {
                List<IConstraintItem> result = new List<IConstraintItem>();
                foreach (ISketchItem item in this.list)
                {
                    // The AddUnique helper is used, rather than a plain AddRange, to merge each
                    // item's constraints into the result.
                    result.AddUnique(item.Constraints);
                }
                return result;
            }
        }

        /// <summary>
        /// Each curve is unwrapped and wrapped again as a doc object; when that wrapper is not a
        /// trimmed curve, the item's Object is null.
        /// </summary>
        internal SketchCurveSelection(ICollection<IDesignCurve> sketchCurves) : base(sketchCurves.Select(f => (ISketchItem)(new SketchItem(f, DocObjectGeneral.Wrap(WrapperHelper.RemoveWrapper(f)) as OblaLio.Api.V23.Geometry.IHasTrimmedCurve))).ToList(), 0)
        {
            SketchCurves = sketchCurves;
        }

        public override ISketchCurveSelection Tail
        {
            get
            {
                // For a list of three items at index 1, Tail starts at index 2; at index 2 it
                // returns null, which marks the last item.
                if (this.list.Count > this.index + 1)
                    return new SketchCurveSelection(this.list, this.index + 1);
                return null;
            }
        }
    }
}
