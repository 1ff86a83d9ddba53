namespace OblaLio.UserInterface
{
    /// <summary>
    /// Types with an overlay help element implement this.
    /// </summary>
    public interface IOverlayHelpId
    {
        /// <summary>
        /// if this option is visible, it will display an overlay help element to the left.
        /// switchboard.xml provides the properties of this in the switchboard template for it
        /// Default is: <see cref="Scripting.Tools.SharedToolResources.DefaultOverlayHelpId"/> )
        /// this way it shows no overlay help.
        /// </summary>
        string OverlayHelpId { get; set; }
    }
}
