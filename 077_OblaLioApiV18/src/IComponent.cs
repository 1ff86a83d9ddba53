namespace OblaLio.Api.V18
{
    /// <summary>
    /// A component (a placement of a part in another), as the V18 scripting's commands take and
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
