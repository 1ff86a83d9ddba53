/*
 * A masked text-entry control that wraps a child TextBox, checks every typed, pasted, deleted or
 * assigned character against a parsed mask, and paints the unfilled part of the mask, or a prompt
 * when the box is empty, behind the text. Setting Mask runs ParseMask, which builds one
 * MaskPosition per slot plus a display string. Insert, Replace and Remove then edit the shared
 * _output builder against those slots, shifting existing characters across literals, and write
 * through SetText and SetChar. The nested EditTextBox copies its Text into _output, calls those
 * methods from key, clipboard and undo handlers, and writes the result back. OnPaintBackground
 * draws into a cached bitmap, and turns it into a GDI pattern brush that WndProc returns for
 * WM_CTLCOLORSTATIC.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing.Design;

namespace ZaltaVex.Licensing.v4 {
	/// <summary>
	/// Outer control: it holds the mask state and painting, while the child _textBox holds the
	/// actual text, selection, border and colors that most properties pass through to.
	/// </summary>
	[Serializable]
	internal class PromptMaskedEdit : Control {
		/// <summary>
		/// Cached off-screen image of the whole control. It is built lazily in OnPaintBackground
		/// and set to null on resize, so the next paint recreates it at the new size.
		/// </summary>
		Bitmap _back;
		/// <summary>
		/// GDI pattern brush made from _back after every background paint. WndProc hands it out for
		/// WM_CTLCOLORSTATIC; zero means no brush is available yet.
		/// </summary>
		IntPtr _backBrush;

		// runtime cache
		StringBuilder _output;

		// child control
		EditTextBox _textBox;

		/// <summary>
		/// Base disposal runs first, then the bitmap and the native brush are released; the brush
		/// is an unmanaged handle, so the GC would not free it.
		/// </summary>
		protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
			if (_back != null)
				_back.Dispose();
			SafeNativeMethods.DeleteObject(_backBrush);
		}

		// overrides

		public override Color BackColor {
			get { return base.BackColor; }
			// Empty is mapped to the window color so that ShouldSerializeBackColor always compares
			// against a concrete default.
			set {
				if (value == Color.Empty)
					value = SystemColors.Window;
				base.BackColor = value;
			}
		}
		/// <summary>
		/// Designer Reset/ShouldSerialize pair. Clearing the child's color to Empty drops its
		/// explicit value instead of copying the window color into it.
		/// </summary>
		private void ResetBackColor() {
			BackColor = SystemColors.Window;
			_textBox.BackColor = Color.Empty;
		}
		private bool ShouldSerializeBackColor() {
			return BackColor != SystemColors.Window;
		}

		public override Color ForeColor {
			get { return base.ForeColor; }
			// The child draws the typed text, so the color is copied to it; the base value still
			// feeds the default prompt and mask hint colors during painting.
			set {
				if (value == Color.Empty)
					value = SystemColors.ControlText;
				base.ForeColor = value;
				_textBox.ForeColor = value;
			}
		}
		private void ResetForeColor() {
			ForeColor = SystemColors.ControlText;
			_textBox.ForeColor = Color.Empty;
		}
		private bool ShouldSerializeForeColor() {
			return ForeColor != SystemColors.ControlText;
		}

		/// <summary>
		/// When neither Empty nor Transparent, a vertical gradient from transparent to this color
		/// is painted over the background before the prompt or mask.
		/// </summary>
		Color _backFadeColor = Color.Empty;
		[Category("Appearance"), NotifyParentProperty(true)]
		[Description("The BackFadeColor value.")]
		public Color BackFadeColor {
			get { return _backFadeColor; }
			set { _backFadeColor = value; InvalidateControl(); }
		}
		private bool ShouldSerializeBackFadeColor() {
			return _backFadeColor != Color.Empty;
		}
		private void ResetBackFadeColor() {
			_backFadeColor = Color.Empty;
			InvalidateControl();
		}

		[Category("Appearance"), NotifyParentProperty(true)]
		[Description("The BorderStyle value.")]
		public BorderStyle BorderStyle {
			// Stored on the child, not on this control. OnPaintBackground also reads it to offset
			// the prompt and mask text.
			get { return _textBox.BorderStyle; }
			set { _textBox.BorderStyle = value; InvalidateControl(); }
		}
		private bool ShouldSerializeBorderStyle() {
			return _textBox.BorderStyle != BorderStyle.Fixed3D;
		}
		private void ResetBorderStyle() {
			_textBox.BorderStyle = BorderStyle.Fixed3D;
			InvalidateControl();
		}

		/// <summary>
		/// ClassName is forced to null, so the handle is created with the standard WinForms window
		/// class instead of any named system class.
		/// </summary>
		protected override CreateParams CreateParams {
			[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
			get {
				CreateParams cp = base.CreateParams;
				cp.ClassName = null;
				return cp;
			}
		}

		/// <summary>
		/// Copied to the child so that its PreferredHeight, which fixes this control's height, and
		/// the GDI font used to draw the mask hint both follow the same font.
		/// </summary>
		public override Font Font {
			get { return base.Font; }
			set {
				base.Font = value;
				_textBox.Font = value;
			}
		}

		/// <summary>
		/// Reads always come from the child. Writes without a mask go straight through; with a mask
		/// the value is validated from slot 0 and rebuilt with literals.
		/// </summary>
		public override string Text {
			get { return _textBox.Text; }
			set {
				if (value == null)
					value = "";
				if (_mask == null || _mask.Length == 0) {
					_textBox.Text = value;
					return;
				}
				// _output is reused as scratch space. It exists whenever _mask is set, because the
				// Mask setter creates it after a successful parse.
				_output.Length = 0;
				_output.Append(value);

				int lastPosition;
				if (value == null)
					value = "";
				// Any character that fits no slot, or text longer than the mask, throws. For
				// example, "12345" against "##-##" runs past the last slot.
				if (!IsValidString(_output, value, 0, out lastPosition))
					throw new ArgumentOutOfRangeException("Text", value, null);

				// For mask "##-##" and value "1234", SetText writes '1' and '2', finds that '3'
				// does not match literal '-', writes '-' into slot 2, then '3' and '4', giving
				// "12-34".
				SetText(_output, value, 0);

				_textBox.Text = _output.ToString();
				// The caret is moved to the end with no selection, and the undo snapshot is
				// dropped, so Undo cannot bring back text from before this assignment.
				_textBox.SelectionLength = 0;
				_textBox.SelectionStart = _textBox.Text.Length;

				InvalidateControl();
				_textBox.ClearUndoList();
			}
		}

		// new properties

		string _prompt;
		/// <summary>
		/// Holds an explicit prompt font only; the PromptFont getter falls back when this is null.
		/// </summary>
		Font _promptFont;
		Color _promptColor;
		string _mask;
		/// <summary>
		/// One character per mask slot: the literal itself, or the prompt character for an edit
		/// slot. The painter draws the part beyond the typed text.
		/// </summary>
		string _displayMask;
		/// <summary>
		/// One entry per slot of the mask. The editing and search methods index it directly, so
		/// they require a parsed mask.
		/// </summary>
		MaskPosition[] _parsedMask;
		/// <summary>
		/// Fill character for edit slots in _displayMask; an '&amp;' in the mask overrides it for
		/// the slots that follow.
		/// </summary>
		char _defaultPromptChar;
		Color _maskColor;
		bool _hideMaskOnleave;
		/// <summary>
		/// When set, IsValidChar accepts a space in any edit slot before consulting that slot's
		/// check delegate.
		/// </summary>
		bool _allowSpace;
		bool _beepOnError;

		[Category("Appearance")]
		public string Prompt {
			get { return _prompt; }
			set { _prompt = value; InvalidateControl(); }
		}
		[Category("Appearance")]
		public Font PromptFont {
			// Fallback order: explicit font, then parent font, then the ambient font from the
			// design-time site, then this control's own Font.
			get {
				Font font = _promptFont;
				if (font != null)
					return font;
				font = Parent != null ? Parent.Font : null;
				if (font != null)
					return font;
				if (Site != null) {
				    AmbientProperties a = Site.GetService(typeof(AmbientProperties)) as AmbientProperties;
				    if (a != null && a.Font != null)
				        return a.Font;
				}
				return Font;
			}
			set {
				_promptFont = value;
				InvalidateControl();
			}
		}
		private void ResetPromptFont() {
			_promptFont = null;
			InvalidateControl();
		}
		private bool ShouldSerializePromptFont() {
			return _promptFont != null;
		}
		[Category("Appearance"), Description("The PromptColor value.")]
		public Color PromptColor {
			get { return _promptColor; }
			set { _promptColor = value; InvalidateControl(); }
		}
		private bool ShouldSerializePromptColor() {
			return _promptColor != Color.Empty;
		}
		private void ResetPromptColor() {
			_promptColor = Color.Empty;
			InvalidateControl();
		}
		/// <summary>
		/// A whitespace-only mask counts as none. If parsing fails, _mask, _parsedMask and
		/// _displayMask are all cleared, so the control behaves as a plain TextBox.
		/// </summary>
		[Category("Appearance")]
		public string Mask {
			get { return _mask; }
			set {
				if (value != null && value.Trim().Length == 0)
					value = null;
				_mask = value;
				if (value != null && ParseMask(value)) {
					// The builder is allocated once with the slot count as its capacity, and is
					// reused for later masks.
					if (_output == null)
						_output = new StringBuilder(_parsedMask.Length);
				} else {
					_parsedMask = null;
					_displayMask = null;
					_mask = null;
				}
				InvalidateControl();
			}
		}
		/// <summary>
		/// With no mask the length is reported as int.MaxValue, meaning no slot limit applies.
		/// </summary>
		[Browsable(false)]
		public int MaskLength {
			get {
				if (_parsedMask != null)
					return _parsedMask.Length;
				return int.MaxValue;
			}
		}
		[Category("Appearance")]
		[Description("The character to display to indicate a value is needed.")]
		[DefaultValue('X')]
		[NotifyParentProperty(true)]
		public char DefaultPromptCharacter {
			get { return _defaultPromptChar; }
			// The mask is parsed again so that _displayMask picks up the new fill character; the
			// slots themselves do not change.
			set {
				_defaultPromptChar = value;
				if (_mask != null) {
					ParseMask(_mask);
				}
				InvalidateControl();
			}
		}
		[Category("Appearance"), Description("The MaskColor value.")]
		public Color MaskColor {
			get { return _maskColor; }
			set { _maskColor = value; InvalidateControl(); }
		}
		private bool ShouldSerializeMaskColor() {
			return _maskColor != Color.Empty;
		}
		private void ResetMaskColor() {
			_maskColor = Color.Empty;
			InvalidateControl();
		}
		[Category("Behavior"), DefaultValue(false)]
		public bool HideMaskOnLeave {
			get { return _hideMaskOnleave; }
			set { _hideMaskOnleave = value; InvalidateControl(); }
		}

		/// <summary>
		/// Pass-through selection members. ShouldSerialize returning false keeps this runtime state
		/// out of designer-generated code.
		/// </summary>
		[Browsable(false)]
		public int SelectionStart {
			get { return _textBox.SelectionStart; }
			set { _textBox.SelectionStart = value; }
		}
		private bool ShouldSerializeSelectionStart() {
			return false;
		}
		[Browsable(false)]
		public int SelectionLength {
			get { return _textBox.SelectionLength; }
			set { _textBox.SelectionLength = value; }
		}
		private bool ShouldSerializeSelectionLength() {
			return false;
		}
		[Browsable(false)]
		public string SelectedText {
			get { return _textBox.SelectedText; }
			// With a mask the value goes through PasteInternal, so it is trimmed, validated and
			// shifted like a paste. Both undo stores are then cleared.
			set {
				if (_mask == null || _mask.Length == 0)
					_textBox.SelectedText = value;
				else
					_textBox.PasteInternal(value);
				_textBox.ClearUndo();
				_textBox.ClearUndoList();
			}
		}
		private bool ShouldSerializeSelectedText() {
			return false;
		}
		[Category("Behavior"), DefaultValue(false)]
		public bool ReadOnly {
			get { return _textBox.ReadOnly; }
			set { _textBox.ReadOnly = value; InvalidateControl(); }
		}
		/// <summary>
		/// Read by IsValidChar only; it does not repaint.
		/// </summary>
		[Description("Indicates if space characters are always accepted as valid characters.")]
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool AllowSpace {
			get { return _allowSpace; }
			set { _allowSpace = value; }
		}
		[Description("Indicates if an audible alert should be played when an invalid operation is attempted.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool BeepOnError {
			get { return _beepOnError; }
			set { _beepOnError = value; }
		}
		/// <summary>
		/// While this is non-zero, OnPaintBackground skips drawing the mask hint.
		/// </summary>
		[Category("Behavior")]
		public char PasswordChar {
			get { return _textBox.PasswordChar; }
			set { _textBox.PasswordChar = value; InvalidateControl(); }
		}
		private void ResetPasswordChar() {
			_textBox.PasswordChar = '\0';
			InvalidateControl();
		}
		private bool ShouldSerializePasswordChar() {
			return _textBox.PasswordChar != '\0';
		}
		[Category("Behavior"), DefaultValue(false)]
		public bool UseSystemPasswordChar {
			get { return _textBox.UseSystemPasswordChar; }
			set { _textBox.UseSystemPasswordChar = value; }
		}
		[Category("Behavior"), DefaultValue(CharacterCasing.Normal)]
		public CharacterCasing CharacterCasing {
			get { return _textBox.CharacterCasing; }
			set { _textBox.CharacterCasing = value; }
		}

		// message handling

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m) {
			// Focus given to this control moves to the child, which owns the caret.
			switch (m.Msg) {
			case 7://WM_SETFOCUS:
				_textBox.Focus();
				m.Result = new IntPtr(1);
				break;
			// Sent by the child edit control when it paints as static (read-only or disabled).
			// Returning the cached pattern brush with a transparent background mode makes the
			// child paint over the same image this control shows. Before the first paint the brush
			// is zero and default handling applies.
			case 307://WM_CTLCOLORSTATIC:
				if (_backBrush != IntPtr.Zero) {
					SafeNativeMethods.SelectObject(m.WParam, _backBrush);
					SafeNativeMethods.SetBkMode(m.WParam, 1);//TRANSPARENT
					m.Result = _backBrush;
					break;
				}
				base.WndProc(ref m);
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}

		/// <summary>
		/// The cached bitmap and brush are released. _backBrush is zeroed so WndProc cannot hand
		/// out a deleted handle before the next paint rebuilds it.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			if (_back != null)
				_back.Dispose();
			SafeNativeMethods.DeleteObject(_backBrush);
			_backBrush = IntPtr.Zero;
			_back = null;
		}

		protected override void OnGotFocus(EventArgs e) {
			_textBox.Focus();
		}

		/// <summary>
		/// Height is always forced to the child's preferred height; only position and width come
		/// from the caller.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			height = _textBox.PreferredHeight;
			base.SetBoundsCore(x, y, width, height, specified);
		}

		public override string ToString() {
			return _textBox.ToString();
		}

		/// <summary>
		/// Order of work: base background into the bitmap, optional fade, then either the prompt or
		/// the mask hint, then a fresh pattern brush, and finally a copy to the screen.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent) {
			if (Width <= 0 || Height <= 0)
				return;

			if (_back == null)
				_back = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);

			// Only FixedSingle shifts the prompt. The prompt is drawn at (offset - 1, offset + 1),
			// so at (0, 2) for FixedSingle and (-1, 1) otherwise.
			int offset;
			if (_textBox.BorderStyle == BorderStyle.Fixed3D)
				offset = 0;
			else if (_textBox.BorderStyle == BorderStyle.FixedSingle)
				offset = 1;
			else
				offset = 0;
			
			string content = _textBox.Text;

			using (Graphics g = Graphics.FromImage(_back)) {
				StringFormat fmt = new StringFormat(StringFormat.GenericTypographic);
				fmt.Trimming = StringTrimming.None;
				fmt.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
				// Event arguments built on the bitmap's Graphics make the base paint into _back
				// instead of onto the screen.
				PaintEventArgs pe = new PaintEventArgs(g, ClientRectangle);
				
				// paint background
				base.OnPaintBackground(pe);
				
				// paint control area
				if (BackFadeColor != Color.Transparent && BackFadeColor != Color.Empty) {
					// fade upwards across control
					using (LinearGradientBrush b = new LinearGradientBrush(ClientRectangle, Color.Transparent, BackFadeColor, -90, true))
						g.FillRectangle(b, ClientRectangle);
				}

				// paint prompt mask
				if (_prompt != null && _prompt.Length > 0 && content.Length == 0 && !_textBox.Focused) {
					// The default prompt color is ForeColor at alpha 128, so the prompt shows half
					// transparent over the background.
					Color c = _promptColor;
					if (c == Color.Empty)
						c = Color.FromArgb(128, ForeColor);
					using (Brush drawBrush = new SolidBrush(c))
						g.DrawString(_prompt, PromptFont, drawBrush, offset - 1, offset + 1);
				} else if (_mask != null && this.PasswordChar == (char)0) {
					// The hint stays visible while focused, or always when HideMaskOnLeave is
					// false.
					if (_textBox.Focused || !_hideMaskOnleave) {
						// Only the tail of the display mask beyond the typed characters is drawn.
						// For mask "##-##" with prompt 'X' and text "12", that tail is "-XX".
						if (content.Length < _displayMask.Length) { // text doesn't fill itself out
							// use GDI to draw the portion of the mask not covered by the textbox
							IntPtr hFont = Font.ToHfont();
							IntPtr hdc = g.GetHdc();

							// GDI text origin by border style: FixedSingle gives 2,2, None gives
							// 0,0, and Fixed3D keeps 1,1.
							if (hFont != new IntPtr(-1) && hdc != new IntPtr(-1)) {
								int textLeft = 1;
								int textTop = 1;
								switch (BorderStyle) {
								case BorderStyle.FixedSingle:
									textTop++;
									textLeft++;
									break;
								case BorderStyle.None:
									textLeft = 0;
									textTop = 0;
									break;
								}

								// initialize mask with background
								IntPtr hMaskBits = _back.GetHbitmap();
								IntPtr hBitmap = SafeNativeMethods.CreatePatternBrush(hMaskBits);
								SafeNativeMethods.DeleteObject(hMaskBits);
								if (hBitmap != new IntPtr(-1)) {
									// A RECT is four 32-bit integers: left, top, right, bottom.
									// Bytes 0-7 stay zero, and Width and Height fill right and
									// bottom.
									byte [] rect = new byte[16]; // win32 RECT struct (used for FillRect)
									Array.Copy(BitConverter.GetBytes(this.Width), 0, rect, 8, 4);
									Array.Copy(BitConverter.GetBytes(this.Height), 0, rect, 12, 4);
									SafeNativeMethods.FillRect(hdc, rect, hBitmap);
									SafeNativeMethods.DeleteObject(hBitmap);
								}

								// paint hint color
								Color clr = _maskColor;
								if (clr == Color.Empty) {
									Color b = this.BackColor;
									Color f = this.ForeColor;
									clr = Color.FromArgb(
										(b.R + b.R + b.R + b.R + f.R) / 5,
										(b.G + b.G + b.G + b.G + f.G) / 5,
										(b.B + b.B + b.B + b.B + f.B) / 5
									);
								}
								// COLORREF is RGB written backwards
								SafeNativeMethods.SetTextColor(hdc, (int)clr.B << 16 | (int)clr.G << 8 | (int)clr.R);

								// select font to use
								SafeNativeMethods.SelectObject(hdc, hFont);
								SafeNativeMethods.SetBkMode(hdc, 1);//TRANSPARENT

								// measure x position of next char
								byte [] sizeBytes = new byte[8]; // win32 SIZE struct (used with GetTextExtentPoint32)
								// The first four bytes of SIZE hold cx, the pixel width of the
								// typed text in this font. The mask tail starts at that x plus
								// textLeft.
								SafeNativeMethods.GetTextExtentPoint32(hdc, content, content.Length, sizeBytes);
								int textWidth = BitConverter.ToInt32(sizeBytes, 0);

								SafeNativeMethods.TextOut(hdc, textWidth + textLeft, textTop, 
									_displayMask.Substring(content.Length),
									_displayMask.Length - content.Length);
								
								// clean up
								SafeNativeMethods.DeleteObject(hFont);
								// Releasing the device context returns the GDI drawing into _back.
								g.ReleaseHdc(hdc);
							}
						}
					}
				}
			}
			
			// set the background colors
			if (_backBrush != IntPtr.Zero)
				SafeNativeMethods.DeleteObject(_backBrush);
			// The brush is rebuilt from the finished image every time, so WM_CTLCOLORSTATIC
			// matches what was last painted.
			IntPtr hBackBits = _back.GetHbitmap();
			_backBrush = SafeNativeMethods.CreatePatternBrush(hBackBits);
			SafeNativeMethods.DeleteObject(hBackBits);

			// and copy the image onto the control
			pevent.Graphics.DrawImage(_back, 0, 0);
		}

		// Core logic

		/// <summary>Inserts characters, shifting others to the right.</summary>
		/// <param name="output">The output to append with.</param>
		/// <param name="text">The text that should be inserted.</param>
		/// <param name="position">The position where the text should begin.</param>
		/// <returns>True on success, false on failure.</returns>
		bool Insert(StringBuilder output, string text, int position, out int lastPosition) {
			if (text == null)
				throw new ArgumentNullException("text");

			// Set before any check, so early failures report the requested position.
			lastPosition = position;
			if (position < 0 || position >= _parsedMask.Length)
				return false;

			if (text.Length == 0)
				return true;

			if (!IsValidString(output, text, position, out lastPosition))
				return false;

			int editPos = FindEditPosition(output, position, true);
			// True when any assigned edit slot lies between the first edit slot and lastPosition,
			// which means existing characters must shift.
			bool checkLiterals = FindEditPosition(output, editPos, lastPosition, true, FindType.Assigned) != -1;
			// Last assigned edit slot, found by searching backwards over the whole output; -1 when
			// nothing is assigned.
			int lastEdit = FindEditPosition(output, 0, output.Length, false, FindType.Assigned);

			// The inserted text ends on the final slot, yet characters need to shift, so there is
			// nowhere left to move them.
			if (checkLiterals && lastPosition == _parsedMask.Length - 1) {
				lastPosition = _parsedMask.Length;
				return false;
			}
			// First edit slot after the inserted span, where the first displaced character would
			// go.
			int checkPos = FindEditPosition(output, lastPosition + 1, true);
			if (checkLiterals) {
				// ensure such an insert would cause no text to be deleted, otherwise caller should perform a replace explicitly
				do {
					if (checkPos == -1) {
						lastPosition = _parsedMask.Length;
						return false;
					}
					// The reference points into a fresh array copy, so any case change here does
					// not touch output; only the validity test counts.
					if (output.Length > editPos && !IsValidChar(ref output.ToString().ToCharArray()[editPos], checkPos)) {
						lastPosition = checkPos;
						return false;
					}
					// Stop once the last assigned character has been checked.
					if (editPos == lastEdit)
						break;
					editPos = FindEditPosition(output, editPos + 1, true);
					checkPos = FindEditPosition(output, checkPos + 1, true);
				} while (true);
			}

			if (checkLiterals) {
				// Moving from the highest slot down means each source character is copied before
				// its own slot is overwritten.
				while (editPos >= position) {
					if (!_parsedMask[editPos].IsLiteral && output.Length > editPos) {
						SetChar(output, output.ToString().ToCharArray()[editPos], checkPos);
					}
					checkPos = FindEditPosition(output, 0, checkPos - 1, false, FindType.Edit);
					editPos = FindEditPosition(output, 0, editPos - 1, false, FindType.Edit);
				} 
			}
			SetText(output, text, position);

			return true;
		}

		/// <summary>Replaces one section of characters with another - use start == -1 and end == -1 to test of a full replace is valid without performing it.</summary>
		/// <param name="output">The output to append with.</param>
		/// <param name="text">The text that should be inserted.</param>
		/// <param name="start">The position where removals should begin.</param>
		/// <param name="end">The position where removals should end.</param>
		/// <returns>True on success, false on failure.</returns>
		bool Replace(StringBuilder output, string text, int start, int end, out int lastPosition) {
			if (output == null)
				throw new ArgumentNullException("output");
			if (text == null)
				throw new ArgumentNullException("text");

			if (end == -1) {
				if (!IsValidString(output, text, start, out lastPosition))
					return false;
				SetText(output, text, start);
				return true;
			}
			lastPosition = start;
			// A range past the mask fails and reports end as the stop point.
			if (end > _parsedMask.Length) {
				lastPosition = end;
				return false;
			}
			if (start < 0 || start > end)
				return false;

			if (text.Length == 0)
				return Remove(output, start, end, out lastPosition, false);

			if (!IsValidString(output, text, start, out lastPosition))
				return false;

			// if there's extra text on the end, delete it
			if (lastPosition < end) {
				int stopDelete;
				if (!Remove(output, lastPosition + 1, end, out stopDelete, false)) {
					lastPosition = stopDelete;
					return false;
				}
			} else if (lastPosition > end) { // and if there's characters that must be made valid, shove them right
				// Here checkPos walks source slots after the old range and editPos walks
				// destination slots after the new text. Every move is checked first, then
				// performed from the top down.
				int lastEdit = FindEditPosition(output, 0, output.Length, false, FindType.Assigned);
				int editPos = lastPosition + 1;
				int checkPos = end + 1;
				while (lastEdit != -1 && output.Length > checkPos) {
					checkPos = FindEditPosition(output, checkPos, true);
					editPos = FindEditPosition(output, editPos, true);
					if (editPos == -1)
						break;

					// ensure such an insert would cause no text to be deleted
					if (!IsValidChar(ref output.ToString().ToCharArray()[checkPos], editPos)) {							
						lastPosition = editPos;
						return false;
					}
					if (checkPos == lastEdit)
						break;
					checkPos++;
					editPos++;
				}

				// Copying runs backwards so that no source character is overwritten before it has
				// been moved.
				while (lastEdit > -1 && editPos > lastPosition) {
					if (output.Length > checkPos)
						SetChar(output, output.ToString().ToCharArray()[checkPos], editPos);
					checkPos = FindEditPosition(output, 0, checkPos - 1, false, FindType.Edit);
					editPos = FindEditPosition(output, 0, editPos - 1, false, FindType.Edit);
				}
			}
			SetText(output, text, start);

			return true;
		}

		/// <summary>Removes a series of chars; prepares the control for inserting additional chars.</summary>
		/// <param name="output">The output to remove from.</param>
		/// <param name="start">The starting position of the deletion.</param>
		/// <param name="end">The ending position of the deletion.</param>
		/// <returns>True on success, false on failure.</returns>
		bool Remove(StringBuilder output, int start, int end, out int lastPosition, bool testOnly) {
			if (output == null)
				throw new ArgumentNullException("output");

			lastPosition = start;
			if (end > _parsedMask.Length) {
				lastPosition = end;
				return false;
			}
			if (start < 0 || start > end)
				return false;

			// lastEdit is the last assigned edit slot; firstAssigned is the first edit slot inside
			// the range.
			int lastEdit = FindEditPosition(output, 0, output.Length, false, FindType.Assigned);
			int firstAssigned = FindEditPosition(output, start, end, true, FindType.Edit);

			// No edit slot in range, or none before the last assigned one, so nothing needs
			// shifting. The output is cut at start and the cut tail is laid out again from start.
			if (firstAssigned == -1 || firstAssigned >= lastEdit) {
				// nothing to replace within given bounds, truncate unadressed string
				if (output.Length > start) {
					output.Remove(start, Math.Min(end, output.Length - start));
					SetText(output, output.ToString(start, output.Length - start), start);
					lastPosition = FindEditPosition(output, end, true);
				}

				return true;
			}

			// Each assigned character after end must be valid one edit slot lower; the first that
			// is not stops the removal at its destination slot.
			if (end <= lastEdit) {
				// check if all other characters can be deleted
				int checkEditPos = FindEditPosition(output, end + 1, true);
				int lastCheckEdit = checkEditPos;
				int checkPos = start = firstAssigned;
				while (checkEditPos != -1) {
					if (output.Length > checkEditPos) {
						if (!IsValidChar(ref output.ToString().ToCharArray()[checkEditPos], checkPos)) {							
							lastPosition = checkPos;
							return false;
						}
					}
					if (checkEditPos == lastEdit)
						break;
					checkEditPos = FindEditPosition(output, checkEditPos + 1, true);
					checkPos = FindEditPosition(output, checkPos + 1, true);
				}

				// In test mode, success is reported before output is changed.
				if (testOnly)
					return true;

				// shift the remaining chars to the left
				checkEditPos = lastCheckEdit;
				checkPos = start;
				while (checkEditPos >= 0 && output.Length > checkEditPos) {
					SetChar(output, output.ToString().ToCharArray()[checkEditPos], checkPos);
					if (checkEditPos == lastEdit)
						break;
					checkEditPos = FindEditPosition(output, checkEditPos + 1, true);
					checkPos = FindEditPosition(output, checkPos + 1, true);
				}

				// ...and remove the remainder
				if (end != lastEdit)
					start = checkPos + 1;
				output.Length = Math.Min(lastEdit, start);
				lastPosition = output.Length;
			}

			// Reached with the original start when the range covers the tail, where truncating at
			// start is enough.
			if (start <= end)
				output.Length = Math.Min(output.Length, start);

			return true;
		}

		/// <summary>Replaces a series of chars, appending if necessary.</summary>
		/// <param name="output">The output to append to.</param>
		/// <param name="position">The position to append at.</param>
		void SetText(StringBuilder output, string text, int position) {
			foreach (char c in text) {
				char newChar = c;
				if (!IsValidChar(ref newChar, position)) {
					// add dividers as necessary
					int editPos = FindEditPosition(output, position, true);
					while (position < editPos) {
						if (output.Length > position)
							output[position] = _parsedMask[position++].Char;
						else
							output.Append(_parsedMask[position++].Char);
					}
					IsValidChar(ref newChar, position);
				}
				if (output.Length > position)
					output[position] = newChar;
				else
					output.Append(newChar);
				position++;
			}
		}

		/// <summary>Replaces (or places) a character within output.</summary>
		/// <param name="output">The output to append to.</param>
		/// <param name="position">The position to append at.</param>
		void SetChar(StringBuilder output, char c, int position) {
			// verify that the character is valid and fit it to case
			if (output.Length > position) {
				IsValidChar(ref c, position);
				output[position] = c;
				return;
			}
			
			// add dividers as necessary
			while (output.Length < position) {
				if (_parsedMask[output.Length].IsLiteral)
					output.Append(_parsedMask[output.Length].Char);
				else
					output.Append(' ');
			}
			
			IsValidChar(ref c, position);
			output.Append(c);
		}

		/// <summary>Finds the next edit position in the specified range.</summary>
		/// <param name="start">The position to match (in the direction of the search).</param>
		/// <param name="end">The ending search point.</param>
		/// <param name="direction">If true, the search will start from start and be forward.</param>
		/// <param name="findType">The item to find.</param>
		/// <returns>The found position.</returns>
		int FindEditPosition(StringBuilder output, int start, int end, bool direction, FindType findType) {
			if (start == -1 || end == -1)
				return -1;

			if (end >= _parsedMask.Length)
				end = _parsedMask.Length - 1;
			if (start > end)
				return -1;

			int i = direction ? start : end;
			do {
				switch (findType) {
				case FindType.Literal:
					if (_parsedMask[i].IsLiteral)
						return i;
					break;
				case FindType.Edit:
					if (!_parsedMask[i].IsLiteral)
						return i;
					break;
				case FindType.Available:
					if (!_parsedMask[i].IsLiteral) {
						if (((output == null) ? _textBox.Text.Length : output.Length) <= i)
							return i;
					}
					break;
				case FindType.Assigned:
					if (!_parsedMask[i].IsLiteral) {
						if (((output == null) ? _textBox.Text.Length : output.Length) > i)
							return i;
					}
					break;
				}
				if (direction)
					i++;
				else
					i--;
			} while (i >= start && i <= end);
			return -1;
		}

		/// <summary>Finds the next edit position.</summary>
		/// <param name="start">The position to match (in the direction of the search).</param>
		/// <param name="direction">If true, the search will start from start and be forward.</param>
		/// <returns>The found position.</returns>
		public int FindEditPosition(StringBuilder output, int start, bool direction) {
			return FindEditPosition(output, start, _parsedMask.Length, direction, FindType.Edit);
		}

		// local masking
		
		bool ParseMask(string characterMask) {
			if (characterMask == null || characterMask.Length == 0)
				return false;

			ArrayList positions = new ArrayList();

			StringBuilder displayMask = new StringBuilder(characterMask.Length);
			// Local copy, so an '&' affects only the rest of this parse and leaves
			// _defaultPromptChar unchanged.
			char currentDefaultPromptChar = _defaultPromptChar;

			for (int charPos = 0; charPos < characterMask.Length; charPos++) {
				char c = characterMask[charPos];
				// literal stays true only for edit slots; when true, the current fill character is
				// appended to the display mask.
				bool literal = true;
				IsValidCharDelegate del;
				switch (c) {
				case '&':
					charPos++;
					if (charPos < characterMask.Length)
						currentDefaultPromptChar = characterMask[charPos];
					literal = false;
					break;
				case '\\':
					charPos++;
					if (charPos < characterMask.Length) {
						positions.Add(new MaskPosition(characterMask[charPos], true, CharacterCasing.Normal));
						displayMask.Append(characterMask[charPos]); // append literals
					}
					literal = false;
					break;
				case 'X': positions.Add(new MaskPosition(c, false, CharacterCasing.Upper, AnyLetterOrDigitDelegate)); break;
				case 'x': positions.Add(new MaskPosition(c, false, CharacterCasing.Normal, AnyLetterOrDigitDelegate)); break;
				case '?': positions.Add(new MaskPosition(c, false, CharacterCasing.Upper, AnyCharacterDelegate)); break;
				case '*': positions.Add(new MaskPosition(c, false, CharacterCasing.Normal, AnyCharacterDelegate)); break;
				case '#': positions.Add(new MaskPosition(c, false, CharacterCasing.Normal, AnyDigitDelegate)); break;
				case '.': positions.Add(new MaskPosition(c, false, CharacterCasing.Normal, AnyDigitOrNumberCharacterDelegate)); break;

				default:
					del = ParseMaskCharacter(c, charPos);
					if (del != null)
						positions.Add(new MaskPosition(c, false, char.IsUpper(c) ? CharacterCasing.Upper : CharacterCasing.Normal, del));
					else {
						// An unrecognised character becomes a literal slot and appears as-is in
						// the display mask.
						positions.Add(new MaskPosition(c, true, CharacterCasing.Normal));
						displayMask.Append(c); // append literals
						literal = false;
					}
					break;
				}

				if (literal)
					displayMask.Append(currentDefaultPromptChar);
			}
			_parsedMask = positions.ToArray(typeof(MaskPosition)) as MaskPosition[];
			_displayMask = displayMask.ToString();

			return true;
		}
		
		/// <summary>
		/// Check delegates report validity and may rewrite the character's case through the
		/// reference; AnyDigit and AnyDigitOrNumberCharacter ignore casing.
		/// </summary>
		static bool AnyLetterOrDigit(ref char c, CharacterCasing casing) {
			if (!char.IsLetterOrDigit(c))
				return false;
			switch (casing) {
			case CharacterCasing.Upper:
				c = char.ToUpper(c);
				break;
			case CharacterCasing.Lower:
				c = char.ToLower(c);
				break;
			}
			return true;
		}
		
		static bool AnyCharacter(ref char c, CharacterCasing casing) {
			switch (casing) {
			case CharacterCasing.Upper:
				c = char.ToUpper(c);
				break;
			case CharacterCasing.Lower:
				c = char.ToLower(c);
				break;
			}
			return true;
		}
		
		static bool AnyDigit(ref char c, CharacterCasing casing) {
			return char.IsDigit(c);
		}

		static bool AnyDigitOrNumberCharacter(ref char c, CharacterCasing casing) {
			if (char.IsDigit(c)) return true;
			switch (c) {
			case '+':
			case '-':
			case '.':
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Shared by all instances, and stored in each edit slot's CheckMethod.
		/// </summary>
		static IsValidCharDelegate AnyLetterOrDigitDelegate = new IsValidCharDelegate(AnyLetterOrDigit);
		static IsValidCharDelegate AnyCharacterDelegate = new IsValidCharDelegate(AnyCharacter);
		static IsValidCharDelegate AnyDigitDelegate = new IsValidCharDelegate(AnyDigit);
		static IsValidCharDelegate AnyDigitOrNumberCharacterDelegate = new IsValidCharDelegate(AnyDigitOrNumberCharacter);

		/// <summary>
		/// Beyond the mask it always fails. For a literal slot the input is upper- or lower-cased
		/// to match the literal's case and then compared, so 'a' against literal 'A' passes and
		/// becomes 'A', and '-' matches '-'. For edit slots, AllowSpace, then the check delegate,
		/// then exact equality decide.
		/// </summary>
		protected bool IsValidChar(ref char value, int position) {
			if (position >= _parsedMask.Length)
				return false;

			MaskPosition mask = _parsedMask[position];

			if (mask.IsLiteral) {
				char c;
				if (char.IsUpper(mask.Char))
				{
					c = char.ToUpper(value);
					if (c == mask.Char)
					{
						value = c;
						return true;
					}
				}
				else
				{
					c = char.ToLower(value);
					if (c == mask.Char)
					{
						value = c;
						return true;
					}
				}
				return false;
			}
			if (_allowSpace && value == ' ')
				return true;

			if (mask.CheckMethod != null)
				return mask.CheckMethod(ref value, mask.Casing);

			return mask.Char == value;
		}

		protected bool IsLiteral(int position) {
			if (position >= _parsedMask.Length)
				return false;
			return _parsedMask[position].IsLiteral;
		}

		/// <summary>Verifies the string as text.</summary>
		/// <param name="output">A string that will receive processed output - may be null.</param>
		/// <param name="text">Text to do a string replacement on.</param>
		/// <param name="position">Position to perform the replacement at.</param>
		/// <param name="lastPosition">Receives the last available position, or -1 if none exists.</param>
		/// <returns>True if string replacement is valid and succeeded.</returns>
		public bool IsValidString(StringBuilder output, string text, int position, out int lastPosition) {
			lastPosition = position;

			if (text != null && text.Length > 0) {
				foreach (char value in text) {
					if (lastPosition >= _parsedMask.Length)
						return false;
					char valueCopy = value;
					if (IsLiteral(lastPosition) && !IsValidChar(ref valueCopy, lastPosition)) {
						if (output == null) {
							output = new StringBuilder(position);
							output.Append(' ', position);
							output.Append(text);
						}
						lastPosition = FindEditPosition(output, lastPosition, true);
						if (lastPosition == -1) {
							lastPosition = _parsedMask.Length;
							return false;
						}
					}
					if (!IsValidChar(ref valueCopy, lastPosition))
						return false;
					lastPosition++;
				}
				lastPosition--;
			}
			return true;
		}

		/// <summary>
		/// The reference parameter lets a check rewrite the character's case as well as accept or
		/// reject it.
		/// </summary>
		internal delegate bool IsValidCharDelegate(ref char c, CharacterCasing casing);
			
		/// <summary>
		/// Hook for extra mask codes. Returning a delegate makes the character an edit slot,
		/// upper-cased when the mask character is upper case; the default null makes it a literal.
		/// </summary>
		internal virtual IsValidCharDelegate ParseMaskCharacter(char c, int position) {
			return null;
		}

		void AttachTextBoxEvents() {
			_textBox.Resize += new EventHandler(_textBox_Resize);
		}

		/// <summary>
		/// This control's size follows the child's, which together with SetBoundsCore keeps both at
		/// the child's preferred height.
		/// </summary>
		private void _textBox_Resize(object sender, EventArgs e) {
			this.Size = _textBox.Size;
			InvalidateControl();
		}
		/// <summary>
		/// Both repaint, because the mask hint lives in this control's bitmap and the child paints
		/// from the brush made of it.
		/// </summary>
		void InvalidateControl() {
			Invalidate();
			_textBox.Invalidate();
		}

		#region EditTextBox
		
		/// <summary>
		/// Child edit box. It turns keys, clipboard messages and undo into mask operations on the
		/// owner's _output, and writes the results back to Text.
		/// </summary>
		sealed class EditTextBox : TextBox {
			PromptMaskedEdit _edit;
			/// <summary>
			/// Toggled by the Insert key; when set, PlaceChar overwrites instead of inserting.
			/// </summary>
			bool _isOverwrite;
			/// <summary>
			/// When false, the next KeyPress is let through unprocessed once, after Return, Escape
			/// or a Ctrl+letter other than Ctrl+H.
			/// </summary>
			bool _handleKeyPress;
			int _caret;
			string _undo; // clipboard on wndproc is full text - use this for pre- and post- OnTextChanged
			int _undoStart; // when Undo is called, must set selection
			int _undoLength;

			/// <summary>
			/// PlaceChar checkpoints undo only when this is false, and Delete only when it is true;
			/// each then flips it. A snapshot is therefore taken whenever editing switches between
			/// typing and deleting.
			/// </summary>
			bool _direction; // how text inserted or deleted with Wm messages

			/// <summary>Replaces a series of chars.</summary>
			/// <param name="c">The character to place at the current caret position.</param>
			/// <param name="start">The point where the character should be placed.</param>
			/// <param name="length">Length of selection.</param>
			/// <param name="overwrite">Whether the control is in overwrite mode.</param>
			/// <returns>True on success, false on failure.</returns>
			bool PlaceChar(char c, int start, int length, bool overwrite) {
				_caret = start;
				if (start < _edit._parsedMask.Length) {
					_edit._output.Length = 0;
					_edit._output.Append(Text);
					if (length > 0) {
						int replaceEnd = start + length - 1;
						if (!_edit.Replace(_edit._output, c.ToString(), start, replaceEnd, out _caret)) {
							return false;
						}
					} else if (overwrite) {
						if (!_edit.Replace(_edit._output, c.ToString(), start, -1, out _caret)) {
							return false;
						}
					} else if (!_edit.Insert(_edit._output, c.ToString(), start, out _caret)) {
						return false;
					}
					
					// append the literals that follow the last typed char
					if (_caret + 1 == _edit._output.Length) {
						_caret++;
						while (_caret < _edit._parsedMask.Length && _edit._parsedMask[_caret].IsLiteral)
							_edit._output.Append(_edit._parsedMask[_caret++].Char);
					}

					if (!_direction)
						SetOutputToText(_edit._output.ToString(), false);
					else
						Text = _edit._output.ToString();
					_direction = true;

					return true;
				}
				// A start at or past the last slot is rejected, which makes the caller beep.
				return false;
			}

			/// <summary>Removes a series of chars; prepares the control for inserting additional chars.</summary>
			/// <param name="length">Length of selection.</param>
			/// <param name="start">The starting position of the deletion.</param>
			/// <returns>True on success, false on failure.</returns>
			bool Delete(Keys keyCode, int start, int length, bool makeUndo) {
				_caret = start;
				int caret;
				_edit._output.Length = 0;
				_edit._output.Append(Text);
				if (length == 0) {
					if (keyCode == Keys.Back) {
						if (start == 0)
							return true;
						caret = _edit.FindEditPosition(_edit._output, 0, start - 1, false, FindType.Edit);
						if (caret == -1) {
							// No edit slot before the caret, so the range widens to run from 0
							// through the old start.
							length += start + 1;
							start = 0;
						} else {
							start = caret;
							if (start == 0 && _edit.FindEditPosition(_edit._output, 1, _edit._output.Length, true, FindType.Assigned) == -1)
								length = 2;
						}
					} else if (start + length == _edit._parsedMask.Length) {
						return true;
					}
				}
				// The range is inclusive, so no selection removes just the single slot at start.
				int greatestPoint = length > 0 ? start + length - 1 : start;
				if (_edit.Remove(_edit._output, start, greatestPoint, out caret, false)) {
					// Unchanged text means only literals were selected, or nothing movable was
					// there; then only the caret moves.
					if (_edit._output.ToString() != Text) {
						if (_direction || makeUndo) {
							SetOutputToText(_edit._output.ToString(), false);
							_direction = false; // as OnTextChanged doesn't get called
						} else 
							Text = _edit._output.ToString(); // flushes undo buffer
						
						_caret = start;
					} else if (length > 0) { // selection is all useless characters, ignore it
						_caret = caret;
					} else if (keyCode == Keys.Delete) {
						_caret = _edit.FindEditPosition(_edit._output, start, true);
					} else if (keyCode == Keys.Back) {
						_caret = _edit.FindEditPosition(_edit._output, 0, start, false, FindType.Edit);
					}
					if (_caret == -1)
						_caret = _edit.FindEditPosition(_edit._output, start, true);
				} else {
					return false;
				}
				// The caret snaps forward to an edit slot, so it rests on a literal only when no
				// edit slot follows.
				if (_caret != -1) {
					int editPoint = _edit.FindEditPosition(_edit._output, _caret, true);
					if (editPoint == -1)
						this.Select(_caret, 0);
					else
						this.Select(editPoint, 0);
				}

				_edit.InvalidateControl();
				return true;
			}
		
			/// <summary>
			/// Trimmed text goes through Replace over the selection or Insert at the caret; empty
			/// text acts as Delete with an undo snapshot. The caret goes to the edit slot after the
			/// last placed character, with -1 clamped to 0.
			/// </summary>
			internal bool PasteInternal(string text) {
				int selectionStart = this.SelectionStart;
				int selectionLength = this.SelectionLength;
				try {
					if (text != null)
						text = text.Trim();
					if (text == null || text.Length == 0) {
						if (!Delete(Keys.Delete, selectionStart, selectionLength, true))
							return false;
					} else {
						_edit._output.Length = 0;
						_edit._output.Append(Text);
						int position;
						if (!(selectionLength > 0 ? _edit.Replace(_edit._output, text, selectionStart, selectionStart + selectionLength - 1, out position) : _edit.Insert(_edit._output, text, selectionStart, out position)))
							return false;

						SetOutputToText(_edit._output.ToString(), false);
						Text = _edit._output.ToString();
						SelectionStart = Math.Max(0, _edit.FindEditPosition(_edit._output, position + 1, true));
						SelectionLength = 0;
					}
					_edit.InvalidateControl();
				} finally {
					// Runs on every exit, so typing right after a paste does not take another
					// snapshot.
					_direction = true;
				}
				return true;
			}

			/// <summary>
			/// With no mask the box acts as a plain TextBox. Otherwise deletion keys are done here
			/// and suppressed, so the TextBox never removes characters itself.
			/// </summary>
			protected override void OnKeyDown(KeyEventArgs e) {
				base.OnKeyDown(e);
				if (_edit._mask == null || _edit._mask.Length == 0)
					return;
				Keys k = e.KeyCode;
				switch (k) {
				case Keys.Return:
				case Keys.Escape:
					_handleKeyPress = false;
					break;
				}
				if (k == Keys.Insert && e.Modifiers == 0) {
					_isOverwrite = !_isOverwrite;
					return;
				}
				// Letter key codes equal their upper-case character codes, so this detects
				// Ctrl+letter. Ctrl+H acts as Backspace; other combinations let the following
				// KeyPress through.
				if (e.Control && char.IsLetter((char)k)) {
					switch (k) {
					case Keys.H:
						k = Keys.Back;
						break;
					default:
						_handleKeyPress = false;
						return;
					}
				}
				if (k == Keys.Delete || k == Keys.Back) {
					if (!this.ReadOnly) {
						int selectionStart = this.SelectionStart;
						int selectionLength = this.SelectionLength;
						// Shift+Delete acts as Backspace. Ctrl+Delete with no selection removes
						// from the caret to the end of the mask. Ctrl+Backspace removes from 0
						// through the caret: caret 3 gives start 0, length 4.
						switch (e.Modifiers) {
						case (Keys.Shift):
							if (k == Keys.Delete)
								k = Keys.Back;
							break;
						case (Keys.Control):
							if ((selectionLength == 0)) {
								if (k == Keys.Delete)
									selectionLength = _edit._parsedMask.Length - selectionStart;
								else {
									selectionLength = (selectionStart == _edit._parsedMask.Length ? selectionStart : selectionStart + 1);
									selectionStart = 0;
								}
							}
							break;
						}
						// The key press is suppressed, so the flag is reset here for the next key.
						if (!_handleKeyPress)
							_handleKeyPress = true;
						if (!Delete(k, selectionStart, selectionLength, false)) {
							this.PlayBeep();
						}
						e.SuppressKeyPress = true;
					}
				}
			}
		
			/// <summary>
			/// Typed characters are placed through PlaceChar. Handled is set even on failure, so an
			/// invalid character is never inserted by the TextBox; it only beeps.
			/// </summary>
			protected override void OnKeyPress(KeyPressEventArgs e) {
				base.OnKeyPress( e );
				if (_edit._mask == null || _edit._mask.Length == 0)
					return;
				if (!_handleKeyPress) {
					_handleKeyPress = true;
					return;
				}

				if (!this.ReadOnly) {
					int selectionStart = this.SelectionStart;
					int selectionLength = this.SelectionLength;

					if (PlaceChar(e.KeyChar, selectionStart, selectionLength, _isOverwrite)) {
						this.SelectionStart = _caret + 1;
						if (selectionLength > 0)
							this.SelectionLength = 0;
					} else {
						this.PlayBeep();
					}
					e.Handled = true;
					_edit.InvalidateControl();
				}
			}
		
			/// <summary>
			/// Return is not an input key, so it is left to dialog-key processing such as a form's
			/// accept button.
			/// </summary>
			protected override bool IsInputKey(Keys keyData) {
				if ((keyData & Keys.KeyCode) == Keys.Return)
					return false;
				return base.IsInputKey(keyData);
			}
		
			/// <summary>
			/// Raises the owner's TextChanged too, so subscribers to the outer control see edits
			/// made in the child.
			/// </summary>
			protected override void OnTextChanged(EventArgs e) {
				base.OnTextChanged (e);
				_edit.OnTextChanged(e);
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
				bool rt = base.ProcessCmdKey(ref msg, keyData);
				// Ctrl+A selects everything when no other handler has taken the key.
				if (!rt && keyData == (Keys.A | Keys.Control)) {
					SelectAll();
					rt = true;
				}
				return rt;
			}

			/// <summary>
			/// A snapshot on focus lets Undo return to the text as it was on entry; the repaint
			/// updates prompt and mask visibility, which depend on focus.
			/// </summary>
			protected override void OnGotFocus(EventArgs e) {
				base.OnGotFocus(e);
				this.UndoCheckpoint();
				_edit.InvalidateControl();
			}
		
			protected override void OnLostFocus(EventArgs e) {
				base.OnLostFocus(e);
				_edit.InvalidateControl();
			}

			/// <summary>
			/// Handles copy, paste and clear commands during wndproc.
			/// </summary>
			/// <param name="m"></param>
			protected override void WndProc(ref Message m) {
				if (_edit._mask != null) { // operate as a standard textbox if mask is clear
					const int EM_UNDO = 199;
					const int WM_UNDO = 772;
					const int WM_CLEAR = 771;
					const int WM_PASTE = 770;
					const int WM_COPY = 769;
					const int WM_CUT = 768;
					const int EM_LIMITTEXT = 197;
					const int EM_SCROLLCARET = 183;
					switch (m.Msg) {
					case EM_LIMITTEXT:
					case EM_SCROLLCARET:
						return;
					case EM_UNDO: // undo operation is hard to keep straight otherwise...
					case WM_UNDO:
						// Restores the snapshot with its selection. SetOutputToText snapshots the
						// current text first, so a second undo reverts the first.
						SetOutputToText(_undo, true);
						return;
					case WM_CUT:
						if (!this.ReadOnly && WmCopy()) {
							if (!WmClear())
								PlayBeep();
						} else
							PlayBeep();
						return;
					case WM_COPY:
						WmCopy();
						return;
					case WM_PASTE:
						if (!WmPaste())
							PlayBeep();
						return;
					case WM_CLEAR:
						if (!WmClear())
							PlayBeep();
						return;
					}
				}
				base.WndProc(ref m);
			}

			bool WmClear() {
				if (!this.ReadOnly) {
					int selectionStart = this.SelectionStart;
					int selectionLength = this.SelectionLength;
					return Delete(Keys.Delete, selectionStart, selectionLength, false);
				}
				return false;
			}

			bool WmCopy() {
				string s = SelectedText;
				// An empty selection passes null to the clipboard helper; either way it returns
				// true, so a cut goes on to clear.
				if (s.Length == 0) {
					SharedToolbox.SetClipboard(DataFormats.Text, null);
				} else {
					SharedToolbox.SetClipboard(DataFormats.Text, s);
				}
				return true;
			}
			
			bool WmPaste() {
				// After a paste, Undo restores the text from before the paste and selects as many
				// characters as were pasted, starting at where the selection was.
				if (!this.ReadOnly && SharedToolbox.GetClipboard(DataFormats.Text) is string s && PasteInternal(s)) {
					_undoLength = s == null ? 0 : s.Length;
					return true;
				}
				return false;
			}

			/// <summary>
			/// Beeps only when the owner's BeepOnError is set.
			/// </summary>
			void PlayBeep() {
				if (_edit.BeepOnError)
					SafeNativeMethods.MessageBeep(-1);
			}

// support for undo - wndproc doesn't give text until after undo so we save it here
			internal void ClearUndoList() {
				_undo = null;
			}

			/// <summary>
			/// The previous selection values are read before UndoCheckpoint overwrites them, so
			/// select restores the selection that was saved with the text being restored.
			/// </summary>
			void SetOutputToText(string newOutput, bool select) {
				int undoStart = _undoStart;
				int undoLength = _undoLength;
				UndoCheckpoint();
				this.Text = newOutput;
				if (select) {
					this.SelectionStart = undoStart;
					this.SelectionLength = undoLength;
				}
				_edit.InvalidateControl();
			}

			/// <summary>
			/// Snapshot of text and selection used by WM_UNDO.
			/// </summary>
			void UndoCheckpoint() {
				_undo = Text;
				_undoStart = SelectionStart;
				_undoLength = SelectionLength;
			}
		}
		#endregion
		
		/// <summary>
		/// One mask slot. Char is the literal text or the mask code, and CheckMethod is null for
		/// literal slots. Casing is passed to CheckMethod.
		/// </summary>
		struct MaskPosition {
			public char Char;
			public bool IsLiteral;
			public CharacterCasing Casing;
			public IsValidCharDelegate CheckMethod;

			public MaskPosition(char c, bool isLiteral, CharacterCasing casing) {
				Char = c;
				IsLiteral = isLiteral;
				Casing = casing;
				CheckMethod = null;
			}
			
			public MaskPosition(char c, bool isLiteral, CharacterCasing casing, IsValidCharDelegate checkMethod)
				: this(c, isLiteral, casing) {
				CheckMethod = checkMethod;
			}
		}

		/// <summary>
		/// Search targets for FindEditPosition: a literal slot, any edit slot, an edit slot at or
		/// past the output length, or an edit slot already filled.
		/// </summary>
		enum FindType {
			Literal,
			Edit,
			Available,
			Assigned
		};
	}
}
