namespace OblaLio
{
    /// <summary>
    /// A master smart variable made for an object that a recorded command created (the feature
    /// factory wraps it); it carries the id of that command so that it can be found again for it.
    /// </summary>
    public interface IFeatureSmartVariable : IMasterSmartVariable
    {
        System.Guid CommandObjectId { get; set; }
    }
}
