/*
 * Two fill groupings: Together is 0 and the default, Separately is 1.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum FillRelationship
    {    
        Together,
        Separately
    }
}
