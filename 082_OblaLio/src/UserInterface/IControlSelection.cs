namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface can specify whether hits behave as if Control is pressed.
    /// </summary>
    public interface IControlSelection
    {
        /// <summary>
        /// Gets whether selection acts as a Control selection; null to use the actual key state.
        /// </summary>
        bool? IsControlSelection { get; }
    }
}
