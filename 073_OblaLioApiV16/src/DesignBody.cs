using System.Collections.Generic;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master body (as DesignFace is for faces): what IDesignBody.Master gives, with
    /// the body's name and its mid-surface aspect.
    /// </summary>
    public class DesignBody : DocObject, IDesignBody
    {
        internal DesignBody(INominalBody subject)
            : base(subject)
        {
        }

        /// <summary>
        /// A master body is its own master.
        /// </summary>
        public DesignBody Master
        {
            get { return this; }
        }

        /// <summary>
        /// The body's name in the design.
        /// </summary>
        public string Name
        {
            get { return NominalHelper.GetName(Unwrap("this", this)); }
            set
            {
                INominalBody subject = Unwrap("this", this);
                NominalHelper.SetName(subject, NominalHelper.GetName(subject), value);
            }
        }

        /// <summary>
        /// The mid-surface aspect of the body; null for a body that is no mid-surface body.
        /// </summary>
        public MidSurfaceAspect MidSurface
        {
            get { return MidSurfaceAspect.GetAspect(Unwrap("this", this)); }
        }

        /// <summary>
        /// The modeler body that defines this body.
        /// </summary>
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

        /// <summary>
        /// Makes a design body of the given name in the part from a modeler body (as V23's
        /// DesignBody.Create).
        /// </summary>
        public static DesignBody Create(Part parent, string name, Modeler.Body modelerBody)
        {
            if (parent == null)
                throw new System.ArgumentNullException("parent");
            if (string.IsNullOrEmpty(name) || name.Trim() != name)
                throw new System.ArgumentException("The name must be non-empty and have no leading or trailing spaces.", "name");
            if (modelerBody == null)
                throw new System.ArgumentNullException("modelerBody");
            var body = (OblaLio.Modeler.ISolidBody)Modeler.Body.Unwrap("modelerBody", modelerBody);
            return Wrap(NominalBody.CreateComplete(Part.Unwrap("parent", parent), body, name));
        }

        /// <summary>
        /// The wrapper of the body as a master DesignBody.
        /// </summary>
        internal static DesignBody Wrap(INominalBody subject)
        {
            return DocObjectHelper.CreateWrapper<DesignBody>(subject, created => new DesignBody((INominalBody)created));
        }

        internal static INominalBody Unwrap(string argName, IDesignBody wrapper)
        {
            return (INominalBody)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
