using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master face (one that is no occurrence), as V19's is written. Unwrap takes any
    /// IDesignFace, a master's or an occurrence's wrapper, as the V17 scripting passes either.
    /// </summary>
    public class DesignFace : DocObject, IDesignFace
    {
        internal DesignFace(INominalFace subject)
            : base(subject)
        {
        }

        public Modeler.Face Shape
        {
            get { return Modeler.Face.Wrap(Unwrap("this", this).ModelerFace); }
        }

        public ICollection<IDesignEdge> Edges
        {
            get { return DesignEdgeGeneral.Wrap(Unwrap("this", this).Edges); }
        }

        public new IDesignBody Parent
        {
            get { return (IDesignBody)base.Parent; }
        }

        internal static INominalFace Unwrap(string argName, IDesignFace wrapper)
        {
            return (INominalFace)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<INominalFace> Unwrap(string argName, IList<IDesignFace> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
