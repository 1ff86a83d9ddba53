/*
 * Paint-stroke selection tool set up for paint mode with partial matching, plus its hint and
 * cursor. It implements the tool-options interface without a panel: initialization does nothing,
 * the panel is null and its name is empty.
 */
using System;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	class PaintPickboxTool : BasePickboxTool, ICustomCursor, IHasToolOptions
	{
		#region Interface

		public PaintPickboxTool(IInteractionWindow window)
			: base(window, PickboxSelectionMode.Paint, PickBox.MatchMethod.Partial)
		{
		}

        public override string Hint
        {
            get { return HintResources.PaintPickboxClickDrag; }
        }

        Cursor ICustomCursor.Cursor
        {
            get { return PickboxPlugin.PaintCursor; }
        }

		#endregion

		#region IHasToolOptions Members

		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged()
		{
			if (PanelChanged != null)
				PanelChanged(this, EventArgs.Empty);
		}

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
		}

		public UserControl OptionsPanel
		{
			get { return null; }
		}

		public string OptionsPanelName
		{
			get { return string.Empty; }
		}

		#endregion

        #region CustomRender

        /// <summary>
        /// Lightweight faces are reported as supported only while the tool is enabled.
        /// </summary>
        public override bool SupportsLightweightFaces
        {
            get { return IsEnabled; }
        }
        #endregion
    }
}
