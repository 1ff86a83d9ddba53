using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of an occurrence of a face (as V16's): Wrap gives the one wrapper of the subject,
    /// Unwrap its INominalFace (a deleted one throws under the argument name).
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

        public new IDesignBody Parent
        {
            get { return (IDesignBody)base.Parent; }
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
