using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// A face of a modeler body, as V23's (wrapping it), with the member the V22 callers use.
    /// </summary>
    public class Face
    {
        internal readonly V23.Modeler.Face Inner;

        internal Face(V23.Modeler.Face inner)
        {
            Inner = inner;
        }

        public ICollection<Loop> Loops
        {
            get { return Inner.Loops.Select(loop => new Loop(loop)).ToList(); }
        }

        public override bool Equals(object obj)
        {
            Face other = obj as Face;
            return other != null && Inner == other.Inner;
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }
    }
}
