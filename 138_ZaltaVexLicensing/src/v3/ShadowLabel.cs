/*
 * A Windows Forms label that paints its own text, optionally with a drop shadow and as a clickable
 * link. A non-empty Url switches the cursor to a hand, underlines the painted text and makes
 * clicks raise LinkClicked. Assigning DropShadow hooks its Changed event so that any change to the
 * shadow repaints the label. GetOffsetRectangle reserves room for the shadow inside the control,
 * and both OnPaint and GetPreferredSize use it, so the measured size and the painted area follow
 * the same margins.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Web.Services;
using ZaltaVex.Licensing.v4;
namespace ZaltaVex.Licensing.v3 {
    [Serializable()]
    internal sealed class ShadowLabel : System.Windows.Forms.Label 
    {
        private string[] _themeColor;
        private bool _useMediumFont;
        private DropShadow _dropShadow;
        private string _url;

        [Category("Action")]
        public event EventHandler LinkClicked;

        private void OnLinkClicked(System.EventArgs e) {
            if (LinkClicked != null) {
                LinkClicked(this, e);
            }
        }

        /// <summary>
        /// Click is always raised by the base call. LinkClicked is raised only while a Url is set,
        /// and it comes after the ordinary Click handlers.
        /// </summary>
        protected override void OnClick(System.EventArgs e) {
            base.OnClick(e);

            if ((_url != null)) {
                OnLinkClicked(e);
            }
        }

        private void _dropShadow_Changed(object sender, System.EventArgs e) 
        {
            this.Invalidate();
        }

        [DefaultValue((string)null)]
        public string[] ThemeColor {
            get { return _themeColor; }
            set { _themeColor = value; }
        }

        public bool UseMediumFont {
            get { return _useMediumFont; }
            set { _useMediumFont = value; }
        }


        /// <summary>
        /// The setter unsubscribes from the previous instance first, so a shadow object that is no
        /// longer used cannot keep invalidating this label. A null value is replaced with a new
        /// default DropShadow, so the field stays non-null once the property has been assigned.
        /// </summary>
        [Category("Appearance")]
        public DropShadow DropShadow {
            get { return _dropShadow; }
            set {
                if ((_dropShadow != null)) {
                    _dropShadow.Changed -= new System.EventHandler(_dropShadow_Changed);
                }

                if ((value == null)) {
                    value = new DropShadow();
                }
                _dropShadow = value;
                _dropShadow.Changed += new System.EventHandler(_dropShadow_Changed);
                this.Invalidate();
            }
        }

        /// <summary>
        /// The Windows Forms designer finds ShouldSerializeDropShadow and ResetDropShadow by name.
        /// Both dereference _dropShadow, so they require the DropShadow setter to have run.
        /// </summary>
        private bool ShouldSerializeDropShadow() 
        {
            return _dropShadow.ShouldSerialize();
        }

        private void ResetDropShadow() 
        {
            _dropShadow.Reset();
        }

        /// <summary>
        /// An empty string is stored as null. That way OnClick, OnPaint and the cursor choice all
        /// treat "" the same as no link.
        /// </summary>
        [Category("Behavior")]
        public string Url {
            get { return _url; }
            set {
                if ((value != null && value.Length == 0)) {
                    value = null;
                }
                _url = value;
                this.Cursor = ((value == null) ? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursors.Hand);
            }
        }

        /// <summary>
        /// Clearing ClassName makes the handle use the default Windows Forms window class instead
        /// of a native class that the base label may request.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams {
            [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            get {
                System.Windows.Forms.CreateParams result = base.CreateParams;
                result.ClassName = null;
                return result;
            }
        }

        /// <summary>
        /// The background is painted explicitly, and then all text drawing is handed to
        /// ImageEffects.PaintText. When a Url is set, that call gets an underlined copy of the
        /// label's font.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
        {
            this.OnPaintBackground(e);
            Rectangle offsetRectangle = GetOffsetRectangle(this.Size);

            using (StringFormat stringFormat = MakeStringFormat()) {
                if ((_url != null)) {
                    // underline the text
                    using (Font underline = new Font(this.Font, this.Font.Style | FontStyle.Underline)) {
                        using (SolidBrush brush = new SolidBrush(this.ForeColor)) {
                            ImageEffects.PaintText(e.Graphics, this.Text, this.ForeColor, underline, this.TextAlign, 0, 0, this.Image, false, _dropShadow, offsetRectangle, this.AutoSize);
                        }
                    }
                }
                else {
                    using (SolidBrush brush = new SolidBrush(this.ForeColor)) {
                        ImageEffects.PaintText(e.Graphics, this.Text, this.ForeColor, this.Font, this.TextAlign, 0, 0, this.Image, false, _dropShadow, offsetRectangle, this.AutoSize);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a rectangle that excludes space for drop shadows and ascents.
        /// </summary>
        private Rectangle GetOffsetRectangle(System.Drawing.Size proposedSize) 
        {
            Rectangle r = new Rectangle(0, 0, proposedSize.Width, proposedSize.Height);

            float blockHeight;
            if (((this.TextAlign == System.Drawing.ContentAlignment.BottomCenter) 
                            || ((this.TextAlign == System.Drawing.ContentAlignment.BottomLeft) 
                            || (this.TextAlign == System.Drawing.ContentAlignment.BottomRight)))) {
                // For bottom alignments the height loses the ascent expressed as a fraction of the
                // em height, rounded up. For example, an ascent of 1854 over an em height of 2048
                // gives 0.905, so one pixel is removed.
                blockHeight = this.Font.FontFamily.GetCellAscent(this.Font.Style);
                blockHeight = (blockHeight / this.Font.FontFamily.GetEmHeight(this.Font.Style));
                r.Height -= (int)Math.Ceiling(blockHeight);
            }

            bool left = (0 == (this.TextAlign & (ContentAlignment.TopCenter | ContentAlignment.BottomCenter | ContentAlignment.MiddleCenter)));
            bool bottom = (0 == (this.TextAlign & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)));
            if (_dropShadow.Visible) {
                if ((left)) {
                    // A negative offset first pushes the origin right by its size. Then half the
                    // shadow size, truncated, is reserved on each side, with the offset subtracted
                    // from one side and added to the other. Example with Size 4 and width 100:
                    // OffsetX 3 leaves X 0 and width 95 (100 - (2+3)). OffsetX -3 gives X = 3 + 5
                    // = 8 and width 92.
                    if ((_dropShadow.OffsetX < 0)) {
                        r.X -= _dropShadow.OffsetX;
                    }
                    r.X += Math.Max(0, (int)(_dropShadow.Size / 2) - _dropShadow.OffsetX);
                    r.Width -= (r.X);
                    r.Width -= Math.Max(0, (int)(_dropShadow.Size / 2) + _dropShadow.OffsetX);
                }
                // The vertical margins use the same arithmetic as the horizontal ones, with
                // OffsetY and Height.
                if ((bottom)) {
                    if ((_dropShadow.OffsetY < 0)) {
                        r.Y -= _dropShadow.OffsetY;
                    }
                    r.Y += Math.Max(0, (int)(_dropShadow.Size / 2) - _dropShadow.OffsetY);
                    r.Height -= (r.Y);
                    r.Height -= Math.Max(0, (int)(_dropShadow.Size / 2) + _dropShadow.OffsetY);
                }
            }
            return r;
        }

        /// <summary>
        /// Empty text falls back to the base size. Otherwise the width passed to GetOffsetRectangle
        /// is 1073741823, so any reduction in the returned width is exactly the shadow margin.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize) 
        {
            if (((this.Text == null) 
                        || (this.Text.Length == 0))) {
                return base.GetPreferredSize(proposedSize);
            }
            base.GetPreferredSize(proposedSize);

            Rectangle offsetRectangle = GetOffsetRectangle(new System.Drawing.Size(1073741823, proposedSize.Height));

            System.Drawing.SizeF calculatedSize;
            using (StringFormat stringFormat = this.MakeStringFormat()) {
                using (Bitmap bitmap = new Bitmap(1, 1, PixelFormat.Format32bppArgb)) {
                    using (Graphics g = Graphics.FromImage(bitmap)) {

                        // The text is measured on a 1x1 bitmap's Graphics with an unbounded width,
                        // using the same StringFormat rules that painting uses.
                        calculatedSize = g.MeasureString(this.Text, this.Font, int.MaxValue, stringFormat);

                        // The margins trimmed by GetOffsetRectangle are added back to the measured
                        // text. For example, a 5-pixel width reduction returns width 1073741818,
                        // so 5 is added. The rectangle's X is then added as well.
                        calculatedSize.Width += Math.Max(0, (1073741823 - offsetRectangle.Width));
                        calculatedSize.Height += Math.Max(0, (proposedSize.Height - offsetRectangle.Height));

                        calculatedSize.Width += (offsetRectangle.X);
                        offsetRectangle.Height += (offsetRectangle.Y);

                        // An image widens the result by its own width, and the height becomes the
                        // larger of the text and the image.
                        if ((this.Image != null)) {
                            calculatedSize.Width += this.Image.Width;
                            calculatedSize.Height = Math.Max(calculatedSize.Height, this.Image.Height);
                        }
                    }
                }
            }

            System.Drawing.Size preferredSize = new System.Drawing.Size((int)(Math.Ceiling(calculatedSize.Width)), (int)(Math.Ceiling(calculatedSize.Height)));
            return preferredSize;
        }

        private StringFormat MakeStringFormat() 
        {
            // The base format is derived from TextAlign. Right-to-left direction, no-wrap and
            // line-limit are then cleared, and trailing spaces are measured so that the measured
            // size matches the drawn text.
            StringFormat stringFormat = ImageEffects.AdjustFormatToAlignment(System.Drawing.StringFormat.GenericTypographic, this.TextAlign);

            stringFormat.HotkeyPrefix = ((this.UseMnemonic) ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None);
            stringFormat.FormatFlags &= ~(System.Drawing.StringFormatFlags.DirectionRightToLeft | System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.LineLimit);
            stringFormat.FormatFlags |= (System.Drawing.StringFormatFlags.MeasureTrailingSpaces | System.Drawing.StringFormatFlags.NoClip);
            stringFormat.Trimming = System.Drawing.StringTrimming.None;

            // AutoSize sizes the control to the text, so lines are never wrapped. Otherwise,
            // AutoEllipsis removes NoClip so that ellipsis trimming can cut off text that
            // overflows.
            if ((this.AutoSize)) {
                // no need to wrap
                stringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
                stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
            }
            else if ((this.AutoEllipsis)) {
                stringFormat.FormatFlags &= ~(System.Drawing.StringFormatFlags.DirectionRightToLeft | System.Drawing.StringFormatFlags.NoClip);
                stringFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            }

            return stringFormat;
        }

    }

}
