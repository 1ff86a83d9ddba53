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
