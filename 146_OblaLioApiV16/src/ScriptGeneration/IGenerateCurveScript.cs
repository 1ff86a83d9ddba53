using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// What the V16 sketch commands' script generators read of GenerateCurveScript: the recorded
    /// selections, the command's options and curve table, and the curve changes filled by
    /// GeneratePreScript.
    /// </summary>
    public interface IGenerateCurveScript
    {
        string RecordSelection(IWireCurve curve, out RecordInfo curveInfo, string name = "selection");

        string RecordSelection(ICollection<IWireCurve> curves, out ICollection<RecordInfo> curveInfos, string name = "selection");

        ISketchCurveModifiedOptions Options { get; }

        ModifiedCurveTable Table { get; }

        NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> Start { get; }

        NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> End { get; }

        NullableKeyMultiValueDictionary<IWireCurve, ITrimmedCurve> Changes { get; }

        Dictionary<IWireCurve, RecordInfo> IdMap { get; }
    }
}
