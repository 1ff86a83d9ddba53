/*
 * Whether midside nodes are dropped, kept or chosen based on physics.
 */
namespace OblaLio.Api.V19.Analysis
{
    public enum MidsideNodes
    {
        Dropped,
        Kept,
        BasedOnPhysics
    }
}
