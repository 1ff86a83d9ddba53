/*
 * Interaction tool built on the generic fix-tool base with FixSplitBeamsHandler, offered only in
 * the Cad, PartMeshing and EditGeometry section modes.
 */
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class FixSplitBeamsTool : BaseFixTool<FixSplitBeamsHandler>
    {
        public FixSplitBeamsTool(IInteractionWindow window) : base(window)
        {
        }

        public override SectionMode SupportedModes { get { return SectionMode.Cad | SectionMode.PartMeshing | SectionMode.EditGeometry; } }
    }
}
