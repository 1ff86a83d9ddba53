using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Automatic comes first and is 0, so it is the default value of an unset field of this type.
    /// </summary>
    public enum Axis
    {
        Automatic,
        X,
        Y,
        Z,
        // The Icepak script generator's spelling of the default (no axis enforced): Automatic, as
        // V16's Axis.
        None = Automatic,
    }
}
