namespace OblaLio.Api.V22
{
    /// <summary>
    /// A component (an instance of a template part in a parent part), as V23's (reached through
    /// it), with the members the V22 callers use.
    /// </summary>
    public class Component : DocObject
    {
        private Component(V23.Component inner)
            : base(inner)
        {
        }

        internal new V23.Component Inner
        {
            get { return (V23.Component)base.Inner; }
        }

        /// <summary>
        /// Creates a component of template in parent.
        /// </summary>
        public static Component Create(Part parent, Part template)
        {
            if (parent == null)
                throw new System.ArgumentNullException("parent");
            if (template == null)
                throw new System.ArgumentNullException("template");
            V23.Component inner = V23.Component.Create(parent.Inner, template.Inner);
            return inner == null ? null : new Component(inner);
        }

        public string Name
        {
            get { return Inner.Name; }
            set { Inner.Name = value; }
        }

        /// <summary>
        /// Moves the component by the transformation.
        /// </summary>
        public void Transform(Geometry.Matrix trans)
        {
            Inner.Transform(trans.Inner);
        }
    }
}
