using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Gives the faceting of a nominal body; the graphics layer registers itself through
    /// <see cref="NominalBody.SetBodyFacetingProxy"/>.
    /// </summary>
    public interface IBodyFacetingProxy
    {
        IBodyFaceting GetBodyFaceting(INominalBody nomBody);
    }
}
