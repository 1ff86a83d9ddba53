namespace OblaLio.Api.V17
{
    /// <summary>
    /// A part, master or occurrence, as the V17 scripting's commands take and return it (the
    /// content of a component, the profile of beams, the target part of a command).
    /// </summary>
    public interface IPart : IDocObject
    {
        /// <summary>
        /// The master part (the part itself if it is no occurrence).
        /// </summary>
        Part Master { get; }
    }
}
