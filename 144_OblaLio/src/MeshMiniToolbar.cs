namespace OblaLio
{
    using OblaLio.UserInterface;

    /// <summary>
    /// For mesh selections (a point, edge or face of a mesh), the mini toolbar is populated with the
    /// commands that change how the mesh looks: its colour and its style, as for bodies.
    /// </summary>
    internal class MeshMiniToolbar : DynamicMiniToolbar
    {
        /// <summary>
        /// Only a mesh selection gets the buttons; any other object an empty toolbar.
        /// </summary>
        public MeshMiniToolbar(IEvaluation eval)
        {
            if (!(eval is IMeshPoint))
                return;
            this.ItemContainer.AddColorButton();
            this.ItemContainer.AddStyleButton();
        }
    }
}
