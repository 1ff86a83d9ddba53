using System.Collections.Generic;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// A part or part occurrence, as V16's and V23's, with the members the V21 callers use. V21
    /// has no body or curve types of its own, so its bodies and curves are plain doc objects.
    /// </summary>
    public interface IPart : IDocObject
    {
        string Name { get; }

        ICollection<IDocObject> Bodies { get; }

        ICollection<IDocObject> Curves { get; }

        ICollection<IComponent> Components { get; }
    }
}
