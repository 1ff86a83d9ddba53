using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of an occurrence of a body (as V16's): Wrap gives the one wrapper of the subject,
    /// Unwrap its INominalBody (a deleted one throws under the argument name).
    /// </summary>
    internal class DesignBodyGeneral : DocObjectGeneral, IDesignBody
    {
        internal DesignBodyGeneral(INominalBody subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The modeler body that defines this body.
        /// </summary>
        public Modeler.Body Shape
        {
            get { return RemoteObject.Result<Modeler.Body>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Modeler.Body.Wrap(Unwrap("this", this).Form.Body)); }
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
