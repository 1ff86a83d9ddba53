namespace OblaLio.Api.V22
{
    /// <summary>
    /// The context in which an appearance (colour) is set, as V23's; the V22 callers pass null
    /// (the object's own appearance).
    /// </summary>
    public interface IAppearanceContext
    {
    }
}
