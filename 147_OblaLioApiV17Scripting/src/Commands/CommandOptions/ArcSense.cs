using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Values are numbered from zero in declaration order, so Normal is 0 and Reverse is 1; a
    /// script that stores the number depends on this order.
    /// </summary>
    public enum ArcSense
    {
        Normal,
        Reverse,
        // The tangent arc script generator's spellings: Positive the recorded default sense
        // (Normal), Negative the other one (Reverse).
        Positive = Normal,
        Negative = Reverse,
    }
}
