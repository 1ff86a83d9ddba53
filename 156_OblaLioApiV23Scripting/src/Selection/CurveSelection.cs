using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Used to select trimmed curves.
    /// </summary>
    public class CurveSelection : TypedCurveSelection<ICurveItem, ICurveSelection>, ICurveSelection
    {
        /// <summary>
        /// Creates a selection from a collection of trimmed curves.
        /// </summary>
        /// <param name="curves">The collection of trimmed curves from which to create the selection</param>
        internal CurveSelection(ICollection<IHasTrimmedCurve> curves) : base(curves.Select(f => new CurveItem(f) as ICurveItem).ToList(), 0)
        {
        }

        internal CurveSelection(IList<ICurveItem> items, int index) : base(items, index)
        {
        }

        public override ICurveSelection Tail
        {
            get
            {
                return list.Count > index + 1 ? new CurveSelection(list, index + 1) : null;
            }
        }
    }
}
