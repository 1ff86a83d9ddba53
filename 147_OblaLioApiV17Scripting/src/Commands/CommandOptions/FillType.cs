/*
 * Two fill kinds: Patch is 0 and the default, Cap is 1.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum FillType
    {    
        Patch,
        Cap
    }
}
