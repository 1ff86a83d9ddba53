namespace OblaLio.Api.V16
{
    /// <summary>
    /// A component (a placement of a part in another), as the V16 scripting's commands take and
    /// return it.
    /// </summary>
    public interface IComponent : IDocObject
    {
        /// <summary>
        /// The part the component shows, as an occurrence under the component.
        /// </summary>
        IPart Content { get; }
    }
}
