/*
 * Looks up, for a given face, the edge that GetOriginalEdge returns as its original.
 */
namespace OblaLio.Modeler
{
    public interface IExtrudeHistory
    {
        IEdge GetOriginalEdge(IFace face);
    }
}
