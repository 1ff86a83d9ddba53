namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The type of smoothing to use (as V23's, in the order of the smooth command's SmoothType).
    /// </summary>
    public enum SmoothType
    {
        ApproximateSmoothing,
        Regularize,
        LocalSmoothing,
        BilateralSmoothing,
        Interpolate,
        None,
    }
}
