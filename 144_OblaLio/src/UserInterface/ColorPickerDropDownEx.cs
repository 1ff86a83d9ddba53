/*
 * Adds a button for using the default colour to the colour picker's drop-down the first time the
 * popup opens; clicking it raises OnDefaultButtonClick and closes the popup.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    public class ColorPickerDropDownEx : ColorPickerDropDown
    {
        /// <summary>
        /// Cleared once the button is added, so later openings reuse the same sub-item instead of
        /// adding another.
        /// </summary>
        private bool addDefaultButton = true;
        override protected
        void OnPopupOpen(PopupOpenEventArgs e)
        {
            base.OnPopupOpen(e);
            if (addDefaultButton)
            {
                ButtonItem defaultColorButton = new ButtonItem("defaultColorButton",Resources.AnalysisNormalToolOptionsUseDefaultColor);
                defaultColorButton.CanCustomize = false;
                defaultColorButton.Image = Properties.ImageResources.Automatic16;

                defaultColorButton.Click += DefaultButtonClick;
                defaultColorButton.BeginGroup = true;
                SubItems.Add(defaultColorButton);
                addDefaultButton = false;
            }

        }
        public event EventHandler OnDefaultButtonClick;
        protected void DefaultButtonClick(object sender, EventArgs e)
        {
            // Raised with this picker as sender, not the clicked button; the popup closes even
            // when nothing is subscribed.
            if (this.OnDefaultButtonClick != null)
            {
                this.OnDefaultButtonClick(this, EventArgs.Empty);
            }
            this.ClosePopup();
        }
    }
}
