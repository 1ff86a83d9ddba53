namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface can provide a custom selection type.
    /// </summary>
    public interface ICustomSelectionType
    {
        /// <summary>
        /// Gets the next selection type.
        /// 
        /// Note that there are major performance drawbacks to supplying a new
        /// selection type. Any selection has to be wrapped in additional items.
        /// Any selection query in the model API or through an add-in has to cull out any hits that
        /// do not belong to the selection type being queried.
        /// 
        /// This should only be used as an absolute last resort.
        /// </summary>
        object NextSelectionType { get; }
    }
}
