/*
 * Extends a bar label so it can widen to fit its text, either whenever the text changes
 * (FitToText) or while the mouse is over it (MouseOver), and shrink back to its first recorded
 * width. Both resize paths need the item to sit in a Bar, whose font measures the text and which
 * is repainted straight after each change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class StatusBarLabelItem : LabelItem
    {
        /// <summary>
        /// -1 means not yet recorded; ResizeToFit stores the width it finds on its first call, and
        /// ResizeToDefault restores it only after that.
        /// </summary>
        int defaultWidth = -1;
        AutoResizeType autoResize = AutoResizeType.None;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.MouseEnter -= labelItem_MouseEnter;
                this.MouseLeave -= labelItem_MouseLeave;
            }

            base.Dispose(disposing);
        }

        public override string Text
        {
            set
            {
                // Setting the same text returns early, so no resize or repaint happens.
                if (value == Text)
                    return;

                base.Text = value;

                if (autoResize == AutoResizeType.FitToText)
                    ResizeToFit();
            }
        }

        [Category("Behavior")]
        [Description("Controls how the control is resized. Default is MouseOver")]
        [DefaultValue(AutoResizeType.MouseOver)]
        public AutoResizeType AutoResize
        {
            get { return autoResize; }
            set { autoResize = value; }
        }

        private void labelItem_MouseEnter(object sender, EventArgs e)
        {
            if (autoResize == AutoResizeType.MouseOver)
                ResizeToFit();
        }

        private void labelItem_MouseLeave(object sender, EventArgs e)
        {
            if (autoResize == AutoResizeType.MouseOver)
                ResizeToDefault();
        }

        void ResizeToFit()
        {
            Bar bar = StatusBar;
            if (bar == null)
                return;

            if (defaultWidth == -1)
                defaultWidth = this.Width;

            SizeF textSize;

            // Update the size of the cell
            using (Graphics g = Graphics.FromHwnd(bar.Handle))
                textSize = g.MeasureString(Text, bar.Font);

            // Example with a recorded width of 80: text measuring 50 keeps 80, while text
            // measuring 120 sets Width to 0 rather than to the measured width.
            if (textSize.Width < defaultWidth)
                this.Width = defaultWidth;
            else
                this.Width = 0;

            // Invalidate followed by Update repaints the bar at once rather than on a later paint
            // message.
            bar.Invalidate();
            bar.Update();
        }

        void ResizeToDefault()
        {
            Bar bar = StatusBar;
            if (bar == null)
                return;

            if (defaultWidth > 0)
                this.Width = defaultWidth;

            bar.Invalidate();
            bar.Update();
        }

        /// <summary>
        /// Null when the item is not hosted in a Bar; both resize methods then do nothing.
        /// </summary>
        Bar StatusBar
        {
            get { return this.ContainerControl as Bar; }
        }

        public enum AutoResizeType
        {
            None,
            MouseOver,
            FitToText
        }
    }
}
