namespace OblaLio.Api.V17
{
    /// <summary>
    /// The document object in whose context a visibility is read or set (as V19's).
    /// </summary>
    public interface IAppearanceContext
    {
    }
}
