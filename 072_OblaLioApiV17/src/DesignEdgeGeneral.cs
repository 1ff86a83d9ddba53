using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of an occurrence of a edge (as V16's): Wrap gives the one wrapper of the subject,
    /// Unwrap its INominalEdge (a deleted one throws under the argument name).
    /// </summary>
    internal class DesignEdgeGeneral : DocObjectGeneral, IDesignEdge
    {
        internal DesignEdgeGeneral(INominalEdge subject)
            : base(subject)
        {
        }

        public Modeler.Edge Shape
        {
            get { return Modeler.Edge.Wrap(Unwrap("this", this).ModelerEdge); }
        }

        public ICollection<IDesignFace> Faces
        {
            get { return DesignFaceGeneral.Wrap(Unwrap("this", this).Faces); }
        }

        internal static IDesignEdge Wrap(INominalEdge subject)
        {
            return (IDesignEdge)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignEdge> Wrap(ICollection<INominalEdge> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IDesignEdge> Wrap(IList<INominalEdge> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static INominalEdge Unwrap(string argName, IDesignEdge wrapper)
        {
            return (INominalEdge)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<INominalEdge> Unwrap(string argName, IList<IDesignEdge> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
