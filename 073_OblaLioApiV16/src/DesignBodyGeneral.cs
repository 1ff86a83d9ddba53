using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a body occurrence, as V19's is written.
    /// </summary>
    internal class DesignBodyGeneral : DocObjectGeneral, IDesignBody
    {
        internal DesignBodyGeneral(INominalBody subject)
            : base(subject)
        {
        }
        /// <summary>
        /// The wrapper of the master body at the end of the occurrence's chain of originals.
        /// </summary>
        public DesignBody Master
        {
            get { return DesignBody.Wrap(Occurrence.GetMaster(Unwrap("this", this))); }
        }

        public string Name
        {
            get { return NominalHelper.GetName(Unwrap("this", this)); }
        }

        public Modeler.Body Shape
        {
            get { return Modeler.Body.Wrap(Unwrap("this", this).Form.Body); }
        }

        public ICollection<IDesignFace> Faces
        {
            get { return DesignFaceGeneral.Wrap(Unwrap("this", this).Faces); }
        }

        public ICollection<IDesignEdge> Edges
        {
            get { return DesignEdgeGeneral.Wrap(Unwrap("this", this).Edges); }
        }

        internal static IDesignBody Wrap(INominalBody subject)
        {
            return (IDesignBody)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignBody> Wrap(ICollection<INominalBody> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IDesignBody> Wrap(IList<INominalBody> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static INominalBody Unwrap(string argName, IDesignBody wrapper)
        {
            return (INominalBody)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<INominalBody> Unwrap(string argName, IList<IDesignBody> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
