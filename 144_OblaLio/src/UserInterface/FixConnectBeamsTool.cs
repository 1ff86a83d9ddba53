/*
 * Fix tool driven by FixConnectBeamsHandler, offered in plane, all-face and all-body section
 * modes; the rest comes from BaseFixTool.
 */
namespace OblaLio.UserInterface
{
    internal class FixConnectBeamsTool : BaseFixTool<FixConnectBeamsHandler>
    {
        public FixConnectBeamsTool(IInteractionWindow window) : base(window) { }

        public override SectionMode SupportedModes
        {
            get => SectionMode.Plane | SectionMode.FaceAll | SectionMode.BodyAll;
        }
    }
}
