using ScriptFoundation.Source;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// None is 0 and is the default; the other members follow in declaration order.
    /// </summary>
    public enum BaselineOptions
    {
        None,
        ThisFace,
        OtherFace,
        Center,
    }
}
