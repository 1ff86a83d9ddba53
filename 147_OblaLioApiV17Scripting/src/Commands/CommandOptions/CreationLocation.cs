using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// ActiveComponent is 0 and is therefore the default value when no location is given.
    /// </summary>
    public enum CreationLocation
    {
        ActiveComponent,
        SameComponent,
    }
}
