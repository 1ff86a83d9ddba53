/*
 * Enclosure scope: 0 for a partial model, 1 for the full model.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansEnclosureModel
    {
        ANS_ENCLOSURE_PARTIAL_MODEL = 0,
        ANS_ENCLOSURE_FULL_MODEL = 1,
    }
}
