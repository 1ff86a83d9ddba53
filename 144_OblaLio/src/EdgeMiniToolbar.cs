namespace OblaLio
{
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    /// <summary>
    /// For Edge selections, the mini toolbar is populated with commands
    /// typically used for modifying edges.
    /// </summary>
    internal class EdgeMiniToolbar : DynamicMiniToolbar
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeMiniToolbar"/> class.
        /// </summary>
        public EdgeMiniToolbar()
        {
            // Edge selections get only colour and style buttons.
            this.ItemContainer.AddColorButton();
            this.ItemContainer.AddStyleButton();
        }
    }
}
