namespace OblaLio
{
    using OblaLio.UserInterface;

    /// <summary>
    /// For body selections, the mini toolbar is populated with the commands that change how the
    /// body looks: its colour and its style, as for its faces and edges.
    /// </summary>
    internal class BodyMiniToolbar : DynamicMiniToolbar
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BodyMiniToolbar"/> class.
        /// </summary>
        public BodyMiniToolbar()
        {
            this.ItemContainer.AddColorButton();
            this.ItemContainer.AddStyleButton();
        }
    }
}
