namespace OblaLio.UserInterface
{
    class UnrollTool : BaseTool
    {
        public UnrollTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new UnrollHandler(window);
        }

        /// <summary>
        /// Unroll is offered only in the 3D mode.
        /// </summary>
        public override SectionMode SupportedModes { get { return SectionMode.ThreeD; } }
    }
}
