/*
 * Supplies the fix tool for duplicate curves, which is offered in repair mode, with everything
 * else inherited from BaseFixTool.
 */
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class FixDuplicateCurvesTool : BaseFixTool<FixDuplicateCurvesHandler>
    {
        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Repair;
            }
        }

        public FixDuplicateCurvesTool(IInteractionWindow window) : base(window)
        {
        }
    }
}
