namespace OblaLio.Api.V18
{
    /// <summary>
    /// An object that holds design curves and curve groups (a part), as the curve group's
    /// Parent gives it.
    /// </summary>
    public interface IDesignCurveParent : IDocObject
    {
    }
}
