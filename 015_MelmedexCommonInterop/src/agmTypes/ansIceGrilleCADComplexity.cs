/*
 * Grille CAD detail: 0 simple, 1 exact; simple is the default value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceGrilleCADComplexity
    {
        ANS_ICEGRILLE_SIMPLE = 0,
        ANS_ICEGRILLE_EXACT = 1,
    }
}
