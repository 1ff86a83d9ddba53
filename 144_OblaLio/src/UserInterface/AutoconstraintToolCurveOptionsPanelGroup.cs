/*
 * Builds the tool-options panel group titled with the curve-options resource text. The handler
 * argument is taken but never stored, and only the header comes from here.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class AutoconstraintToolCurveOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public AutoconstraintToolCurveOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
        }

        protected override string HeaderText
        {
            get
            {
                return Resources.AdvSkAutoconstraintCurveOptionsPanelName;
            }
        }
    }
}
