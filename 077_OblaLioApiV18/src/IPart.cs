namespace OblaLio.Api.V18
{
    /// <summary>
    /// A part, master or occurrence, as the V18 scripting's commands take and return it (a beam
    /// profile, the content of a component).
    /// </summary>
    public interface IPart : IDocObject
    {
        /// <summary>
        /// The master of the part (the part itself if it is a master).
        /// </summary>
        IPart Master { get; }
    }
}
