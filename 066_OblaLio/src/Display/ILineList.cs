using System.Collections.Generic;

namespace OblaLio.Display
{
    /// <summary>
    /// A primitive drawn as separate line segments (the scene graph cache queues them two vertices a segment).
    /// </summary>
    public interface ILineList
    {
        IEnumerable<LineSegment> Segments { get; }
    }
}
