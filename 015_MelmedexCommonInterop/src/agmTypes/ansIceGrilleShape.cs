/*
 * Grille outline kinds 0 to 4: rectangular, circular, polygonal, inclined, or taken from CAD.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceGrilleShape
    {
        ANS_ICEGRILLE_RECTANGULAR = 0,
        ANS_ICEGRILLE_CIRCULAR = 1,
        ANS_ICEGRILLE_POLYGONAL = 2,
        ANS_ICEGRILLE_INCLINED = 3,
        ANS_ICEGRILLE_CAD = 4,
    }
}
