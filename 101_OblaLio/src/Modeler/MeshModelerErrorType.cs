/*
 * Mesh modeling error codes; None is the default zero, and the suffixes 1 and 2 tell two bodies
 * apart.
 */
namespace OblaLio.Modeler
{
    public enum MeshModelerErrorType
    {
        None,
        Interrupt,
        Unknown,
        InvalidSimplificationTolerance,
        EqualPosition,
        InvalidPosition,
        InvalidFrame,
        OpenBody1,
        OpenBody2,
        SelfIntersectingBody1,
        SelfIntersectingBody2,
    }
}
