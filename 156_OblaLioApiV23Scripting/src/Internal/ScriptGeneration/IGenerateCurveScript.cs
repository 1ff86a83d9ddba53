using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Generates script for modified sketch curves.
    /// </summary>
    public interface IGenerateCurveScript
    {
        /// <summary>
        /// Records the selection of a single curve.
        /// </summary>
        /// <param name="curve">The curve to record.</param>
        /// <param name="curveInfo">The recorded information of the curve.</param>
        /// <param name="name">The name of the selection variable.</param>
        /// <returns>The generated script.</returns>
        string RecordSelection(IWireCurve curve, out RecordInfo curveInfo, string name = "selection");

        /// <summary>
        /// Records the selection of several curves.
        /// </summary>
        /// <param name="curve">The curves to record.</param>
        /// <param name="curveInfo">The recorded information of the curves.</param>
        /// <param name="noRecord">Whether recording is suppressed.</param>
        /// <param name="name">The name of the selection variable.</param>
        /// <returns>The generated script.</returns>
        string RecordSelection(ICollection<IWireCurve> curve, out ICollection<RecordInfo> curveInfo, bool noRecord, string name = "selection");

        /// <summary> Gets the options of the curve modification. </summary>
        ISketchCurveModifiedOptions Options { get; }

        /// <summary> Gets the table of modified curves. </summary>
        ModifiedCurveTable Table { get; }

        /// <summary> Gets the curves connected at the start. </summary>
        NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> Start { get; }

        /// <summary> Gets the curves connected at the end. </summary>
        NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> End { get; }

        /// <summary> Gets the changed geometry per curve. </summary>
        NullableKeyMultiValueDictionary<IWireCurve, ITrimmedCurve> Changes { get; }

        /// <summary> Gets the recorded information per curve. </summary>
        Dictionary<IWireCurve, RecordInfo> IdMap { get; }
    }
}
