using System.Drawing;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// A design body of a part (its master), as V23's (reached through it), with the members the
    /// V22 callers use.
    /// </summary>
    public class DesignBody : DocObject, IDesignBody
    {
        private DesignBody(V23.DesignBody inner)
            : base(inner)
        {
        }

        internal new V23.DesignBody Inner
        {
            get { return (V23.DesignBody)base.Inner; }
        }

        internal static DesignBody Wrap(V23.DesignBody inner)
        {
            return inner == null ? null : new DesignBody(inner);
        }

        /// <summary>
        /// Creates a design body of the modeler body in the part.
        /// </summary>
        public static DesignBody Create(Part parent, string name, Modeler.Body modelerBody)
        {
            if (parent == null)
                throw new System.ArgumentNullException("parent");
            if (modelerBody == null)
                throw new System.ArgumentNullException("modelerBody");
            return Wrap(V23.DesignBody.Create(parent.Inner, name, modelerBody.Inner));
        }

        /// <summary>
        /// The body as it occurs in the component (the master itself for no component).
        /// </summary>
        public IDesignBody GetOccurrence(Component component)
        {
            if (component == null)
                return this;
            V23.IDesignBody occurrence = Inner.GetOccurrence(component.Inner);
            return occurrence == null ? null : new DesignBodyOccurrence(occurrence);
        }

        /// <summary>
        /// The body's layer.
        /// </summary>
        public Layer Layer
        {
            get { return Layer.Wrap(Inner.Layer); }
            set { Inner.Layer = value == null ? null : value.Inner; }
        }

        /// <summary>
        /// Sets the body's own colour (null: the layer's); only the object's own appearance (a null
        /// context) is set in this version.
        /// </summary>
        public void SetColor(IAppearanceContext context, Color? color)
        {
            Inner.SetColor(null, color);
        }

        public BodyStyle Style
        {
            get { return (BodyStyle)(int)Inner.Style; }
            set { Inner.Style = (V23.BodyStyle)(int)value; }
        }
    }
}
