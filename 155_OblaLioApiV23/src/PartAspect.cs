namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents an aspect of a data object from the API document.
    /// </summary>
    public abstract class PartAspect : Aspect<Part>, IAspect<IPart>
    {
        internal PartAspect(OblaLio.IPart subject)
            : base(subject)
        {
        }

        internal new OblaLio.IPart RawSubject { get { return (OblaLio.IPart)base.RawSubject; } }
        internal new OblaLio.IPart Subject { get { return (OblaLio.IPart)base.Subject; } }

        /// <summary>
        /// Exposes the owner through the interface form used by the general aspect.
        /// </summary>
        IPart IAspect<IPart>.Owner
        {
            get { return Owner; }
        }
    }
}
