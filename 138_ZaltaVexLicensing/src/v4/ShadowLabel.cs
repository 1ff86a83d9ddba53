/*
 * A WinForms label that paints its own text through ImageEffects.PaintText with a drop shadow, and
 * acts as a clickable link once Url holds a non-empty string. Setting Url switches the cursor to a
 * hand, makes OnPaint draw with an underlined font, and lets OnClick raise LinkClicked. The
 * DropShadow property subscribes to the shadow's Changed event so shadow edits repaint the label.
 * GetOffsetRectangle shrinks the text area to leave room for the shadow. GetPreferredSize measures
 * the text with the same StringFormat from MakeStringFormat, then adds that room back.
 */
#pragma warning disable 1591 // disable "missing XML comment" warning

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Security.Permissions;

namespace ZaltaVex.Licensing.v4 {
		[Serializable]
		internal sealed class ShadowLabel : Label {
				
				#region Class Declarations

				/// <summary>
				/// Backing delegate for LinkClicked, replaced as a whole by the lock-free accessors
				/// below rather than edited in place.
				/// </summary>
				private EventHandler _linkClicked;
				private string[] _themeColor;
				private bool _useMediumFont;
				private DropShadow _dropShadow;
				private string _url;

				#endregion

				#region Events

				[Category("Action")]
				public event EventHandler LinkClicked {
						add {
								EventHandler eventHandler = this._linkClicked;
								EventHandler comparand;
								// Retries until CompareExchange finds the field unchanged since it
								// was read, so a handler added concurrently on another thread is
								// not overwritten.
								do {
										comparand = eventHandler;
										EventHandler value2 = (EventHandler) Delegate.Combine (comparand, value);
										eventHandler = System.Threading.Interlocked.CompareExchange (ref this._linkClicked, value2, comparand);
								} while (eventHandler != comparand);
						}
						remove {
								EventHandler eventHandler = this._linkClicked;
								EventHandler comparand;
								do {
										comparand = eventHandler;
										EventHandler value2 = (EventHandler) Delegate.Remove (comparand, value);
										eventHandler = System.Threading.Interlocked.CompareExchange (ref this._linkClicked, value2, comparand);
								} while (eventHandler != comparand);
						}
				}

				private void OnLinkClicked (EventArgs e) {
						// A null delegate means no subscribers, so nothing is raised.
						if (this._linkClicked != null) {
								this._linkClicked (this, e);
						}
				}

				#endregion

				#region Event Overrides

				protected override void OnClick (EventArgs e) {
						base.OnClick (e);
						// Click is always raised by the base call; LinkClicked is raised only when
						// a link is set.
						if (_url != null) {
								OnLinkClicked (e);
						}
				}

				#endregion

				#region Event Handlers

				private void _dropShadow_Changed (object sender, EventArgs e) {
						this.Invalidate ();
				}

				#endregion

				#region Properties

				[DefaultValue(null)]
				public string[] ThemeColor {
						get { return _themeColor; }
						set { _themeColor = value; }
				}

				public bool UseMediumFont {
						get { return _useMediumFont; }
						set { _useMediumFont = value; }
				}

				[Category("Appearance")]
				public DropShadow DropShadow {
						get { return _dropShadow; }
						set {
								// Detaches from the previous shadow so its changes stop
								// invalidating this label.
								if (_dropShadow != null)
										_dropShadow.Changed -= new EventHandler (_dropShadow_Changed);
								// A null assignment becomes a fresh DropShadow, so after any set
								// the field is non-null.
								if (value == null)
										value = new DropShadow ();
								_dropShadow = value;
								_dropShadow.Changed += new EventHandler (_dropShadow_Changed);
								this.Invalidate ();
						}
				}
				/// <summary>
				/// Designer hooks found by name: ShouldSerializeDropShadow decides whether the
				/// value is written out, and ResetDropShadow restores it, both delegating to the
				/// shadow object.
				/// </summary>
				private bool ShouldSerializeDropShadow () {
						return _dropShadow.ShouldSerialize ();
				}
				private void ResetDropShadow () {
						_dropShadow.Reset ();
				}

				[Category("Behavior")]
				public string Url {
						get { return _url; }
						set {
								// An empty string counts as no link, so Url is either null or
								// non-empty and the hand cursor shows only for a real link.
								if (value != null && value.Length == 0)
										value = null;
								_url = value;
								this.Cursor = value == null ? Cursors.Default : Cursors.Hand;
						}
				}

				#endregion

				#region Protected Properties

				protected override CreateParams CreateParams {
						[SecurityPermissionAttribute (SecurityAction.LinkDemand, UnmanagedCode = true)]
						get {
								CreateParams cp = base.CreateParams;
								// Clears any window class name the base label sets, so the handle
								// uses the default WinForms class and drawing is left to OnPaint.
								cp.ClassName = null;
								return cp;
						}
				}

				#endregion

				#region Painting and Measurement Methods

				protected override void OnPaint (PaintEventArgs e) {
						// The background is painted first because the text and shadow are drawn
						// over it.
						OnPaintBackground (e);
						Rectangle bounds = GetOffsetRectangle (this.Size);
						using (StringFormat sf = MakeStringFormat ()) {
								if (_url != null) {
										// An underlined copy of the control's font is used for
										// links and disposed after painting; this.Font itself is
										// never changed.
										using (Font font = new Font (this.Font, this.Font.Style | FontStyle.Underline)) {
												using (Brush brush = new SolidBrush (this.ForeColor)) {
														ImageEffects.PaintText (e.Graphics, this.Text, this.ForeColor, font, TextAlign, 0, 0, Image, false, _dropShadow, bounds, AutoSize);
												}
										}
								} else {
										using (Brush brush = new SolidBrush (this.ForeColor)) {
												ImageEffects.PaintText (e.Graphics, this.Text, this.ForeColor, this.Font, TextAlign, 0, 0, Image, false, _dropShadow, bounds, AutoSize);
										}
								}
						}
				}

				private Rectangle GetOffsetRectangle (Size proposedSize) {
						Rectangle rect = new Rectangle (0, 0, proposedSize.Width, proposedSize.Height);
						float proportionalAscentAboveBaseline;
						if ((TextAlign == ContentAlignment.BottomCenter) || (TextAlign == ContentAlignment.BottomLeft) || (TextAlign == ContentAlignment.BottomRight)) {
								// Cell ascent over em height, e.g. 1854 / 2048 ≈ 0.905, whose
								// ceiling is 1, so bottom-aligned text loses one pixel of height.
								proportionalAscentAboveBaseline = (float)this.Font.FontFamily.GetCellAscent (this.Font.Style) / (float)this.Font.FontFamily.GetEmHeight (this.Font.Style);
								rect.Height -= (int) Math.Ceiling (proportionalAscentAboveBaseline);
						}
						// ContentAlignment values are bit flags, so masking tests for any of the
						// three middle or center alignments.
						bool centeringVert = ((TextAlign & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0);
						bool centeringHoriz = ((TextAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0);
						// Margins are reserved only on axes where the text is not centered.
						if (_dropShadow.Visible) {
								if (!centeringHoriz) {
										if (_dropShadow.OffsetX < 0)
												rect.X -= _dropShadow.OffsetX;
										// With Size 4 and OffsetX -3, X becomes 3 then 3 + max(0,
										// 2 + 3) = 8 and Width shrinks by 8; with OffsetX 3, X
										// stays 0 and Width shrinks by max(0, 2 + 3) = 5.
										rect.X += Math.Max (0, _dropShadow.Size / 2 - _dropShadow.OffsetX);
										rect.Width -= rect.X;
										rect.Width -= Math.Max (0, _dropShadow.Size / 2 + _dropShadow.OffsetX);
								}
								if (!centeringVert) {
										if (_dropShadow.OffsetY < 0)
												rect.Y -= _dropShadow.OffsetY;
										rect.Y += Math.Max (0, _dropShadow.Size / 2 - _dropShadow.OffsetY);
										rect.Height -= rect.Y;
										rect.Height -= Math.Max (0, _dropShadow.Size / 2 + _dropShadow.OffsetY);
								}
						}
						return rect;
				}

				public override System.Drawing.Size GetPreferredSize (System.Drawing.Size proposedSize) {
						if (this.Text == null || this.Text.Length == 0)
								return base.GetPreferredSize (proposedSize);

						// The result is discarded; the call only runs the base logic, as its
						// comment notes.
						base.GetPreferredSize (proposedSize);   // display properties might have modified
						// A very wide probe width keeps the offset calculation from hitting zero,
						// so the width it removes can be read back by subtraction.
						Rectangle rect = GetOffsetRectangle (new Size (int.MaxValue >> 1, proposedSize.Height));
						using (StringFormat sf = MakeStringFormat ()) {
								using (Bitmap image = new Bitmap (1, 1, PixelFormat.Format32bppArgb)) {
										using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage (image)) {
												SizeF size = g.MeasureString (this.Text, this.Font, int.MaxValue, sf);
												// The probe width minus the offset width is the
												// horizontal room GetOffsetRectangle reserved for
												// the shadow.
												size.Width += Math.Max (0, (int.MaxValue >> 1) - rect.Width);
												size.Height += Math.Max (0, proposedSize.Height - rect.Height);
												size.Width += rect.X;
												rect.Height += rect.Y;
												// The image is counted beside the text: its width
												// adds on, and its height only matters if it is
												// taller.
												if (this.Image != null) {
														size.Width += this.Image.Width;
														size.Height = Math.Max (size.Height, this.Image.Height);
												}
												// Rounded up so fractional measurements never clip
												// the last pixel.
												return new Size ((int) Math.Ceiling (size.Width), (int) Math.Ceiling (size.Height));
										}
								}
						}
				}

				/// <summary>
				/// Shared by painting and measuring so both lay out the text with identical flags.
				/// </summary>
				private StringFormat MakeStringFormat () {
						StringFormat sf = ImageEffects.AdjustFormatToAlignment (StringFormat.GenericTypographic, TextAlign);
						sf.HotkeyPrefix = UseMnemonic ? HotkeyPrefix.Show : HotkeyPrefix.None;
						sf.FormatFlags &= ~(StringFormatFlags.LineLimit | StringFormatFlags.NoWrap);
						sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
						sf.Trimming = StringTrimming.None;
						// AutoSize is checked first, so AutoEllipsis has no effect while AutoSize
						// is on; auto-sized text stays on one unwrapped line anchored at the top.
						if (this.AutoSize) {
								sf.LineAlignment = StringAlignment.Near;
								sf.FormatFlags |= StringFormatFlags.NoWrap;
						} else if (AutoEllipsis) {
								sf.FormatFlags &= ~StringFormatFlags.NoClip;
								sf.Trimming = StringTrimming.EllipsisCharacter;
						}
						return sf;
				}

				#endregion

		}
}
