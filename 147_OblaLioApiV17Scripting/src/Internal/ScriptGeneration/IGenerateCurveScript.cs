/*
 * Contract for curve script generation: RecordSelection turns one curve or a collection into a
 * string and reports RecordInfo through out parameters, while read-only properties expose options,
 * a ModifiedCurveTable and curve-keyed maps.
 */
using System.Collections.Generic;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public interface IGenerateCurveScript
    {
        string RecordSelection(IWireCurve curve, out RecordInfo curveInfo, string name = "selection");

        /// <summary>
        /// noRecord has no default and comes before name, so a caller can supply name only after
        /// passing noRecord.
        /// </summary>
        string RecordSelection(ICollection<IWireCurve> curve, out ICollection<RecordInfo> curveInfo, bool noRecord, string name = "selection");

        ISketchCurveModifiedOptions Options { get; }
        ModifiedCurveTable Table { get; }

        NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> Start
        {
            get;
        }

        NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> End
        {
            get;
        }

        NullableKeyMultiValueDictionary<IWireCurve, ITrimmedCurve> Changes
        {
            get;
        }

        Dictionary<IWireCurve, RecordInfo> IdMap
        {
            get;
        }
    }
}
