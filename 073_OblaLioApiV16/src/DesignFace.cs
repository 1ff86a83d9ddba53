using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master face (as V17's DesignFace). DocObjectHelper makes it for every face
    /// that is no occurrence; an occurrence gets a DesignFaceGeneral.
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
