/*
 * Vertex kinds numbered 0 to 5 in declared order, Open first.
 */
namespace OblaLio.Modeler
{
    public enum VertexType
    {
        Open,
        Closed,
        Ring,
        Periodic,
        Isolated,
        Arrowhead,
    }
}
