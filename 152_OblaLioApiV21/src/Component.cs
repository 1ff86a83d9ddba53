namespace OblaLio.Api.V21
{
    /// <summary>
    /// Wrapper of a program component, as V16's.
    /// </summary>
    public class Component : DocObject, IComponent
    {
        internal Component(OblaLio.IComponent subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The occurrence of the component's part that it holds.
        /// </summary>
        public IPart Content
        {
            get
            {
                var subject = (OblaLio.IComponent)Unwrap("this", this);
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => (IPart)Part.Wrap(subject.SourceOccurrence));
            }
        }

        internal static Component Wrap(OblaLio.IComponent subject)
        {
            return subject == null ? null : new Component(subject);
        }
    }
}
