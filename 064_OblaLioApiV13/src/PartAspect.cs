namespace OblaLio.Api.V13
{
    /// <summary>
    /// An aspect of a part: a view of the part's data under one concern (sheet metal).
    /// </summary>
    public abstract class PartAspect : Aspect<Part>, IAspect<IPart>
    {
        internal PartAspect(OblaLio.IPart subject)
            : base(subject)
        {
        }

        internal new OblaLio.IPart Subject
        {
            get { return (OblaLio.IPart)base.Subject; }
        }

        /// <summary>
        /// The owner through the interface form.
        /// </summary>
        IPart IAspect<IPart>.Owner
        {
            get { return Owner; }
        }
    }
}
