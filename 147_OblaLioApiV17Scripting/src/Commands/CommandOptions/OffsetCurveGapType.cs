/*
 * Three gap fills: Arc is 0 and the default, then Corner and Natural.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum OffsetCurveGapType
    {    
        Arc,
        Corner,
        Natural
    }
}
