using ScriptFoundation.Source;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// None is 0 and is the default value; the Force members follow at 3 to 6.
    /// </summary>
    public enum ExtrudeType
    {    
        None,
        Add,
        Cut,
        ForceAdd,
        ForceCut,
        ForceIndependent,
        ForceNewSurface
    }
}
