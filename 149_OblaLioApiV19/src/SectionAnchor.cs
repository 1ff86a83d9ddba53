/*
 * Section anchor: the centroid, the shear center or an explicit location.
 */
namespace OblaLio.Api.V19
{
    public enum SectionAnchor
    {
        Centroid,
        ShearCenter,
        Location
    }
}
