namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific topology.
    /// </summary>
    public abstract class ForeignTopology : ForeignObject
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual string Id
        {
            get
            {
                // By default topology has no id; subclasses override to supply one.
                return null;
            }
        }
    }
}
