/*
 * Classifies a profile by its edges; the values are fixed explicitly at 0 to 2.
 */
namespace OblaLio.Modeler
{
    public enum ProfileType
    {
        AllLarminarEdge = 0,
        AllManifoldEdge = 1,
        Unknown = 2,
    }
}
