using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a face occurrence, as V19's is written.
    /// </summary>
    internal class DesignFaceGeneral : DocObjectGeneral, IDesignFace
    {
        internal DesignFaceGeneral(INominalFace subject)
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

        internal static IDesignFace Wrap(INominalFace subject)
        {
            return (IDesignFace)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignFace> Wrap(ICollection<INominalFace> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IDesignFace> Wrap(IList<INominalFace> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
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
