/*
 * Five resolutions numbered 0 to 4; System, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum StlResolutionType
    {    
        System, 
        Coarse, 
        Medium,
        Fine, 
        Custom
    }
}
