/*
 * A button drawn flat that recolors itself from SpecialResultsStyledControlColors when it is
 * created, when its enabled state changes and when its parent's visibility changes, choosing the
 * normal or the disabled color pair.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
    class SpecialResultsStyledButton : Button
    {    
        public SpecialResultsStyledButton()
            : base()
        {
            this.FlatStyle = FlatStyle.Flat;
            // Turning this off makes the button paint with the BackColor set below instead of the
            // visual-style background.
            this.UseVisualStyleBackColor = false;
            UpdateControlColors();
        }

        protected override void OnParentVisibleChanged(EventArgs e)
        {
            UpdateControlColors();
            base.OnParentVisibleChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Colors are updated before the base call raises EnabledChanged, so handlers already
            // see the new colors.
            UpdateControlColors();
            base.OnEnabledChanged(e);
        }

        private void UpdateControlColors()
        {
            while(true)
            {
                // Enabled picks the color pair; for example, a disabled button gets
                // DisabledControl and DisabledControlText.
                this.BackColor = this.Enabled ? SpecialResultsStyledControlColors.Control : SpecialResultsStyledControlColors.DisabledControl;
                this.ForeColor = this.Enabled ? SpecialResultsStyledControlColors.ControlText : SpecialResultsStyledControlColors.DisabledControlText;
                break;
            }
        }
    }
}
