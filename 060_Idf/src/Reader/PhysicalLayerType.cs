/*
 * Layer kinds conductive, dielectric or silkscreen; an unset value defaults to CONDUCTIVE.
 */
namespace Idf.Reader
{
    public enum PhysicalLayerType
    {
        CONDUCTIVE,
        DIELECTRIC,
        SILKSCREEN
    }
}
