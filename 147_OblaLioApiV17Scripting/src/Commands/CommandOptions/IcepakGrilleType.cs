using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Rectangular is 0 and is the default value; Automatic is last at 4.
    /// </summary>
    public enum IcepakGrilleType
    {    
        Rectangular,
        Circular,
        Polygonal,
        InclinedRectangular,
        Automatic,
        // The Icepak script generator's spelling of the rectangular grille.
        Rectangle = Rectangular
    }
}
