using ScriptFoundation.Source;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Inward is 0 and is the default direction.
    /// </summary>
    public enum ThickenDirection
    {    
        Inward,
        Outward,
        Both
    }
}
