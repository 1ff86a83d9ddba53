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
        // The mid-surface command's spelling of the location of the original body, as the
        // program's CreateMidsurfaceCommand.CreationLocation reads it: SameComponent.
        OriginalBody = SameComponent,
    }
}
