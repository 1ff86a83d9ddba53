namespace OblaLio.Api.V19
{
    /// <summary>
    /// Sheet-metal corner reliefs; the same twelve members, in the same order, as the settings'
    /// SheetMetalSettings.CornerReliefType that CornerReliefTypeHelper maps them to (its Punch has
    /// no public counterpart).
    /// </summary>
    public enum CornerReliefType
    {
        Default,
        Filled,
        Smooth,
        Square,
        Circular,
        Triangular,
        Rectangular,
        Oblong,
        Diagonal,
        LaserEdge,
        LaserSymmetric,
        Watertight
    }
}
