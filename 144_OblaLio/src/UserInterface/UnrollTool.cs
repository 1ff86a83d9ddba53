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
        /// Unroll is offered only in the flipped section mode.
        /// </summary>
        public override SectionMode SupportedModes { get { return SectionMode.Flipped; } }
    }
}
