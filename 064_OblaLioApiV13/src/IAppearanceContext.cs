namespace OblaLio.Api.V13
{
    /// <summary>
    /// A document object in which appearance overrides (color, visibility) of other objects are
    /// set and read, such as a drawing sheet. The helpers unwrap it as a DocObject whose subject
    /// holds the overrides; its implementers (DrawingSheet) are document objects.
    /// </summary>
    public interface IAppearanceContext
    {
    }
}
