using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master body (one that is no occurrence), as V19's is written. Unwrap takes any
    /// IDesignBody, a master's or an occurrence's wrapper, as the V17 scripting passes either.
    /// </summary>
    public class DesignBody : DocObject, IDesignBody
    {
        internal DesignBody(INominalBody subject)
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
