/*
 * Film coefficient taken from a constant (0) or from a file (1).
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFilmCoeffSelection
    {
        FILM_CONSTANT,
        FILM_FILE
    }
}
