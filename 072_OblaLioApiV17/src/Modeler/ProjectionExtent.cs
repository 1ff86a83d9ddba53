namespace OblaLio.Api.V17.Modeler
{
    /// <summary>
    /// Which faces a projection reaches: the closest faces only, or every face it crosses.
    /// </summary>
    public enum ProjectionExtent
    {
        ClosestFaces = 0,
        AllFaces = 1
    }
}
