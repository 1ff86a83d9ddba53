namespace OblaLio.Api.V23
{
    /// <summary>
    /// Objects with an inner bend radius (the joggle and cylindrical bends).
    /// </summary>
    public interface IHasBendRadius
    {
    }
}
