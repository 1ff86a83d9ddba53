using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V20.Scripting.Selection
{
    /// <summary>
    /// A script selection of bodies, as ConvertToBodies gives it.
    /// </summary>
    public class BodySelection : Selection
    {
        internal BodySelection(IEnumerable<IDesignBody> bodies)
            : base(bodies.Cast<IDocObject>())
        {
            Bodies = bodies.ToList();
        }

        public ICollection<IDesignBody> Bodies { get; }
    }
}
