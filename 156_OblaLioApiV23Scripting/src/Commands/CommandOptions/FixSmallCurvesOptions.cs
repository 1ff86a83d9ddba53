/*
 * Options for fixing small curves, with one length limit, derived from CommandOptionsBase.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FixSmallCurvesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Every constructor call copies this value into MaxCurveLength, so each instance starts at
        /// 1e-4 and can be changed on its own.
        /// </summary>
        [ValueParameter("DefaultMaxCurveLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxCurveLength")]
        internal static readonly double DefaultMaxCurveLength = 1e-4;

        public FixSmallCurvesOptions()
        {
            MaxCurveLength = DefaultMaxCurveLength;
        }

        [ValueParameter("MaxCurveLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxCurveLength")]
        public double MaxCurveLength { get; set; }

    }
}
