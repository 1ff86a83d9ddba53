/*
 * Records, for each sketch curve, the trimmed curves that replace it, held as a multimap that
 * accepts a null key. Alongside it are two multimaps to the curves at the start and end of a
 * connected chain, and a map from each input curve to the mapping of new geometry. The copy
 * constructor builds new containers from the other table's three containers, so the copy does not
 * share them with the original. IsEmpty checks the main keys and the start and end maps but not
 * the point mappings.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
    public class ModifiedCurveTable : NullableKeyMultiValueDictionary<ISketchCurve, ITrimmedCurve>
    {
        //the start/end curves are the curves on the end of the connected curve chain; if the curves
        //are not in a chain, they are equal to the curves themselves
        private readonly NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve> startCurves = new NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve>();
        private readonly NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve> endCurves = new NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve>();

        //mapping from new geoemtry onto an input curve
        private readonly Dictionary<ISketchCurve, IGeometryMapping> pointMappings = new Dictionary<ISketchCurve, IGeometryMapping>();

        public ModifiedCurveTable()
        { }

        public bool IsEmpty
        {
            get
            {
                // A table that holds only point mappings still counts as empty.
                return (KeyCount == 0) && (startCurves.KeyCount == 0) && (endCurves.KeyCount == 0);
            }
        }

        public ModifiedCurveTable(ModifiedCurveTable other)
            : base(other)
        {
            startCurves = new NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve>( other.startCurves );
            endCurves = new NullableKeyMultiValueDictionary<ISketchCurve, ISketchCurve>( other.endCurves );
            pointMappings = new Dictionary<ISketchCurve, IGeometryMapping>( other.pointMappings );
        }

        public IMultiValueDictionary<ISketchCurve, ISketchCurve> StartCurves
        {
            get { return startCurves; }
        }

        public IMultiValueDictionary<ISketchCurve, ISketchCurve> EndCurves
        {
            get { return endCurves; }
        }

        public Dictionary<ISketchCurve, IGeometryMapping> PointMappings
        {
            get { return pointMappings; }
        }
        /// <summary>
        /// A replacement is returned only when the curve has exactly one. With no entry, or with
        /// two or more replacement curves, the curve's own TrimmedCurve is returned.
        /// </summary>
        public ITrimmedCurve GetModifiedTrimmedCurve(ISketchCurve value)
        {
            ITrimmedCurve modified;
            if (ContainsKey(value) && GetValues(value).TryGetSingleMember(out modified))
                return modified;
            else
                return value.TrimmedCurve;
        }


    }
}
