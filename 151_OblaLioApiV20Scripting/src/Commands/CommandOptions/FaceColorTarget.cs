using ScriptFoundation.Source;

namespace OblaLio.Api.V20.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Undefined is 0, so an unset target reads as Undefined rather than Face.
    /// </summary>
    public enum FaceColorTarget
    {    
        Undefined, 
        Face, 
        Body
    }
}
