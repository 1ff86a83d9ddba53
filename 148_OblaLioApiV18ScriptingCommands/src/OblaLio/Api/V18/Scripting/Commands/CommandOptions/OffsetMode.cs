using ScriptFoundation.Source;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// IgnoreRelationships is 0 and is the default mode.
    /// </summary>
    public enum OffsetMode
    {    
        IgnoreRelationships,
        MoveFacesTogether,
        MoveFacesApart
    }
}
