namespace OblaLio
{
    /// <summary>
    /// Kinds of master evaluations, as <see cref="AcceptEvaluationsAttribute"/> names them.
    /// </summary>
    public enum MasterTypes
    {
        CoordinateSystem
    }
}
