namespace OblaLio.UserInterface
{
    /// <summary>
    /// Controls whether or not an option item is selectable in context of another option item. 
    /// </summary>
    public interface IHasIsActive
    {
        /// <summary>
        /// When false, the dependent option item cannot be selected.
        /// </summary>
        bool IsActive { get; }
    }
}
