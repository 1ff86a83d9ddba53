/*
 * Tool built on BaseFixTool with FixSplitFacesHandler that is available in the Edit, Sketch and
 * Concept section modes.
 */
namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Geometry;

    internal class FixSplitFacesTool : BaseFixTool<FixSplitFacesHandler>
    {
        public FixSplitFacesTool(IInteractionWindow window)
            : base(window)
        {
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Edit | SectionMode.Sketch | SectionMode.Concept; }
        }
    }
}
