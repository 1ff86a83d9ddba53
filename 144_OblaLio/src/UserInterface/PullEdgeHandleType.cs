/*
 * Two kinds of pull edge handle: tangent or offset.
 */
namespace OblaLio.UserInterface
{
    internal enum PullEdgeHandleType
    {
        Tangent,
        Offset
    }
}
