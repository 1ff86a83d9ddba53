/*
 * Builds the tool-options panel group titled with the constraint-options resource text. The
 * handler argument is accepted but not stored, and this class supplies only the header.
 */
using OblaLio.Properties;
 
namespace OblaLio.UserInterface
{
    internal class AutoconstraintToolConstraintOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public AutoconstraintToolConstraintOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
        }

        protected override string HeaderText
        {
            get
            {
                return Resources.AdvSkAutoconstraintConstraintOptionsPanelName;
            }
        }
    }
}
