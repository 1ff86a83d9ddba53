using OblaLio.Sketch;

namespace OblaLio.Api.V18.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// What a sketch command's script generator hands the V18 curve writers (SketchCircle's
    /// GenerateScriptCircle): the table of the curves the command made, as V16's, V17's and V23's
    /// generators give it.
    /// </summary>
    public interface IGenerateCurveScript
    {
        /// <summary>
        /// The curves the command created or modified.
        /// </summary>
        ModifiedCurveTable Table { get; }
    }
}
