namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface can change default selection behavior.
    /// This interface should only be implemented if the default view of select everything but handles is not appropriate for a command.
    /// </summary>
    public interface ICustomSelection
    {

        /// <summary>
        /// Allows the command to specify what kinds of selections are possible by hooking into the hit testing order.
        /// 
        /// If you don't care about any particular selection return null, so other stuff in your command
        /// that doesn't care is still allowed. You can block a selection (and thus the default) by returning false.
        /// 
        /// These are called for every sensed object with every kind of CustomSelectionType.
        /// </summary>
        /// <param name="customSelectionType">Selection type to query</param>
        /// <returns>True if a selection of the specified type can occur, false if not, null if the command doesn't care
        /// either way.</returns>
        bool? IsSelectionAllowed(CustomSelectionType customSelectionType);
    }
}
