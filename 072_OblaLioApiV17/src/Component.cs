namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master component (one that is no occurrence), as V16's Component; an
    /// occurrence gets a ComponentGeneral. It makes components and reads the part a component
    /// places.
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
        public new IComponent GetOccurrence(IDocObject companionOcc)
        {
            return (IComponent)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Places the template part as a new component of the parent part (as V19's
        /// Component.Create).
        /// </summary>
        public static Component Create(Part parent, Part template)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("template", template);
            return RemoteObject.Result<Component>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Wrap(OblaLio.Component.Create(PartGeneral.Unwrap("parent", parent), PartGeneral.Unwrap("template", template))));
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
