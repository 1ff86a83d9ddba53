/*
 * Places standard holes on faces through StandardHoleHandler, uses an empty options panel name and
 * applies a legacy-only rule when choosing the starting section mode.
 */
using System.Runtime.CompilerServices;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class StandardHoleTool : BaseFacePlacementTool
    {
        protected override string CompleteCommandNameInternal
        {
            get
            {
                return "ToolGuideStandardHoleComplete";
            }
        }

        public override string OptionsPanelName
        {
            get
            {
                return string.Empty;
            }
        }

        public StandardHoleTool(IInteractionWindow window) : base(window)
        {
            this.Handler = new StandardHoleHandler(base.Window);
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            // Without the legacy behaviour, the base choice is used unchanged. With it, Section
            // starts as Sketch, Creator stays Creator and any other mode falls back to the base.
            if (!LegacyBehavior.IsLegacy(1.267))
            {
                return base.GetInitialMode(sectionMode, changeInfo);
            }
            if (sectionMode == SectionMode.Sketch || sectionMode == SectionMode.Section)
            {
                return SectionMode.Sketch;
            }
            if (sectionMode == SectionMode.Creator)
            {
                return sectionMode;
            }
            return base.GetInitialMode(sectionMode, changeInfo);
        }
    }
}
