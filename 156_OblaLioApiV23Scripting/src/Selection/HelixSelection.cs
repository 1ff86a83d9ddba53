/*
 * Builds a selection of helical curves from trimmed-curve holders, wrapping each as a
 * HelixCurveItem and keeping a map from holder to its Helix geometry for the Helices property.
 * Tail walks the item list one position at a time.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class HelixSelection : TypedCurveSelection<IHelixCurveItem, IHelixSelection>, IHelixSelection
    {
        private readonly Dictionary<IHasTrimmedCurve, Curve> _map = new Dictionary<IHasTrimmedCurve, Curve>();

        internal HelixSelection(IList<IHelixCurveItem> items, int index)
            : base(items, index)
        {
        }

        public ICollection<Helix> Helices => _map.Values.OfType<Helix>().ToList();

        /// <summary>
        /// Every holder becomes an item, but one whose geometry is not a Helix gets a null Helix
        /// and is left out of the map, so Helices can be shorter than the item list.
        /// </summary>
        internal HelixSelection(ICollection<IHasTrimmedCurve> helices)
            : base(helices.Select(f => new HelixCurveItem(f, f.Shape.Geometry as Helix)).ToList<IHelixCurveItem>(), 0)
        {
            foreach (var htc in helices)
            {
                if (htc.Shape.Geometry is Helix line)
                    _map[htc] = line;
            }
        }

        public override IHelixSelection Tail => list.Count > (index + 1) ? new HelixSelection(list, index + 1) : null;

    }

    public class HelixCurveItem : CurveItem, IHelixCurveItem
    {
        internal HelixCurveItem(IHasTrimmedCurve curve, Helix helix) : base(curve)
        {
            Helix = helix;
        }

        public Helix Helix { get; }
        
        public ParamForm Form => Helix.Parameterization.Form;
    }
}
