/*
 * Keeps the label's text color in step with its enabled state, using the shared colors from
 * SpecialResultsStyledControlColors.
 */
namespace OblaLio
{
    using DevComponents.DotNetBar;
    using System;

    internal class SpecialResultsStyledLabel : LabelX
    {
        #region Methods
        #region Constructor

        public SpecialResultsStyledLabel()
        {
            this.ForeColor = SpecialResultsStyledControlColors.ControlText;
        }

        #endregion
        #endregion

        #region Methods
        #region Protected

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Runs after the base handler on every enabled change, so disabling switches to the
            // disabled text color and re-enabling restores the normal color set in the
            // constructor.
            this.ForeColor = this.Enabled ? SpecialResultsStyledControlColors.ControlText : SpecialResultsStyledControlColors.DisabledControlText;
        }

        #endregion
        #endregion
    }
}
