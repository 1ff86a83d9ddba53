/*
 * Check box item whose text color follows its enabled state, switching between the shared normal
 * and disabled text colors.
 */
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class SpecialResultStyledCheckBox : CheckBoxItem
    {
        public
        SpecialResultStyledCheckBox()
        {
            // Starts with the normal text color, since the override below recolors only when the
            // enabled state changes.
            TextColor = SpecialResultsStyledControlColors.ControlText;
        }

        protected override void
        OnEnabledChanged()
        {
            TextColor = (Enabled?
                          SpecialResultsStyledControlColors.ControlText
                          :
                          SpecialResultsStyledControlColors.DisabledControlText);

            base.OnEnabledChanged();
        }
    }
}
