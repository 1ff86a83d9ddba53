using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A sketch script generator that also names sketches, writes the datum plane a sketch starts from and
    /// checks recorded scripts for surface solidification.
    /// </summary>
    public interface ISketchScriptGenerator : ISketchScriptGeneratorBase
    {
        /// <summary>
        /// The script name of the sketch the curve belongs to, or null.
        /// </summary>
        string GetSketchName(ISketchCurve curve);

        string GenerateScriptForCreateDatum(string name);

        /// <summary>
        /// The initializer's script with the surface solidification check added.
        /// </summary>
        string ModifyScriptForSurfaceSolidificationCheck(IScripter initializer);
    }
}
