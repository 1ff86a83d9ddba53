namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master component (one that is no occurrence), as Part is of a master part;
    /// DocObjectHelper makes it for every such component, a ComponentGeneral for an occurrence.
    /// </summary>
    public class Component : DocObject, IComponent
    {
        internal Component(OblaLio.IComponent subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The occurrence of the component's part under the component.
        /// </summary>
        public IPart Content
        {
            get { return PartGeneral.Wrap(Unwrap("this", this).SourceOccurrence); }
        }

        /// <summary>
        /// The part the component places.
        /// </summary>
        public Part Template
        {
            get { return (Part)DocObjectHelper.CreateWrapper(Unwrap("this", this).Source); }
        }

        /// <summary>
        /// The occurrence of this component under the same instance path as the companion.
        /// </summary>
        public IComponent GetOccurrence(IDocObject companionOcc)
        {
            return (IComponent)DocObjectHelper.CreateWrapper(Occurrence.GetEquivalentOccurrence(DocObjectGeneral.Unwrap("companionOcc", companionOcc), Unwrap("this", this)));
        }

        /// <summary>
        /// Places the template part as a new component of the parent part (as V19's
        /// Component.Create).
        /// </summary>
        public static Component Create(Part parent, Part template)
        {
            if (parent == null)
                throw new System.ArgumentNullException("parent");
            if (template == null)
                throw new System.ArgumentNullException("template");
            return Wrap(OblaLio.Component.Create(PartGeneral.Unwrap("parent", parent), PartGeneral.Unwrap("template", template)));
        }

        /// <summary>
        /// The wrapper of the component as a master Component.
        /// </summary>
        internal static Component Wrap(OblaLio.IComponent subject)
        {
            return DocObjectHelper.CreateWrapper<Component>(subject, created => new Component((OblaLio.IComponent)created));
        }

        internal static OblaLio.IComponent Unwrap(string argName, IComponent wrapper)
        {
            return ComponentGeneral.Unwrap(argName, wrapper);
        }
    }
}
