namespace OblaLio.Api.V17.Analysis
{
    /// <summary>
    /// Whether quadratic midside nodes are dropped, kept or chosen by the physics (as V19's).
    /// </summary>
    public enum MidsideNodes
    {
        Dropped,
        Kept,
        BasedOnPhysics
    }
}
