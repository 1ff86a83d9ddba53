/*
 * An AMF facet writer with an id, a facet count and a scaled Write.
 */
namespace OblaLio.UserInterface
{
    public interface IFacetsAmfWriter
    {
        int Id { get; }
        int FacetCount { get; }
        bool Write(double lengthFactor);
    }
}
