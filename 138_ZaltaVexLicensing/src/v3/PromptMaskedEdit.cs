using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3
{
	/// <summary>
	/// Control to allow editing of strings with special formats like social security numbers, and dates.
	/// </summary>
	[Serializable]
	internal class PromptMaskedEdit : Control
	{
		#region Constructors/Destructors
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);

			if (_back != null)
				_back.Dispose();

			// The brush is a raw GDI handle and is released here explicitly.
			SafeNativeMethods.DeleteObject(_backBrush);
		}
		#endregion
		#region Properties
		public override System.Drawing.Color BackColor 
		{
			get { return base.BackColor;}
			set
			{
				// Color.Empty falls back to the window color, matching the default that
				// ShouldSerializeBackColor and ResetBackColor use.
				if (value == Color.Empty)
					value = SystemColors.Window;

				base.BackColor = value;
			}
		}
		private void ResetBackColor()
		{
			BackColor = SystemColors.Window;
			_textBox.BackColor = Color.Empty;
		}
		private bool ShouldSerializeBackColor() {return BackColor != SystemColors.Window;}
		
		public override System.Drawing.Color ForeColor 
		{
			get {return base.ForeColor; }
			set
			{
				if (value == Color.Empty)
					value = SystemColors.ControlText;
				
				base.ForeColor = value; 
				// The fore color is copied to the inner box. The back color is not, because the
				// edit background comes from the pattern brush.
				_textBox.ForeColor = value;
			}
		}
		private void ResetForeColor()
		{
			ForeColor = SystemColors.ControlText;
			_textBox.ForeColor = Color.Empty;
		}
		private bool ShouldSerializeForeColor() {return ForeColor != SystemColors.ControlText;}

		[Category("Appearance"), NotifyParentProperty(true), Description("The BackFadeColor value.")]
		public Color BackFadeColor
		{
			get { return _backFadeColor; }
			set
			{
				_backFadeColor = value;
				InvalidateControl();
			}
		}
		private bool ShouldSerializeBackFadeColor() {return _backFadeColor != Color.Empty;}
		private void ResetBackFadeColor()
		{
			_backFadeColor = Color.Empty;
			InvalidateControl();
		}

		[Category("Appearance"), NotifyParentProperty(true), Description("The BorderStyle value.")]
		public BorderStyle BorderStyle
		{
			get { return _textBox.BorderStyle;}
			set
			{
				_textBox.BorderStyle = value;
				InvalidateControl();
			}
		}
		private bool ShouldSerializeBorderStyle() {return _textBox.BorderStyle != BorderStyle.Fixed3D;}
		private void ResetBorderStyle()
		{
			_textBox.BorderStyle = BorderStyle.Fixed3D;
			InvalidateControl();
		}

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ClassName = null; 
				return cp;
			}
		}

		public override Font Font 
		{
			get { return base.Font; }

			set
			{
				base.Font = value;
				_textBox.Font = value;					
			}
		}

		public override string Text 
		{
			get { return _textBox.Text; }
			set 
			{
				// A null value is stored as empty. Without a mask, any text is accepted.
				if (value == null)
					value = "";

				if (_mask == null || _mask.Length == 0)
				{
					_textBox.Text = value;
				}
				else
				{
					// So updated characters can be evaluated correctly in context of the complete text we make sure the complete text is set firtst and reset the entire
					// text as does the Masked edit control.

					// First try to set the entire output all at once and see if it comes back OK
					_output.Length = 0;
					_output.Append(value);

					if (value == null)
						value = "";

					int test;
					// The whole value must fit the mask, or nothing changes and
					// ArgumentOutOfRangeException is thrown.
					if (!IsValidString(_output, value, 0, out test))
						throw new ArgumentOutOfRangeException("Text", value, null);

					// Now add the characters and set the textbox
					SetText(_output, value, 0);
					_textBox.Text = _output.ToString();

					// After a programmatic set the caret goes to the end, and the undo snapshot is
					// dropped.
					_textBox.SelectionLength = 0;
					_textBox.SelectionStart = _textBox.Text.Length;
					InvalidateControl();
					_textBox.ClearUndoList();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text displayed when the control is empty and does not have the focus.
		/// </summary>
		[Category("Appearance")]
		public string Prompt
		{
			get {return _prompt;}
			set 
			{
				_prompt = value;
				InvalidateControl();
			}
		}

		/// <summary>
		/// Gets or sets the font for the prompting text.
		/// </summary>
		[Category("Appearance")]
		public Font PromptFont 
		{
			get 
			{
				// The fallback order is the explicit font, then the parent's font, then the site's
				// ambient font, then the control's own font.
				if (_promptFont != null)
					return _promptFont;

				Font font = (Parent == null) ? null : Parent.Font;
				if (font != null)
					return font;

				if (Site != null)
				{
					AmbientProperties ambientProperties = Site.GetService(typeof(AmbientProperties)) as AmbientProperties;
					if (ambientProperties != null && ambientProperties.Font != null)
						return ambientProperties.Font;
				}
				return Font;
			}
			set 
			{
				_promptFont = value;
				InvalidateControl();
			}
		}
		private void ResetPromptFont() {_promptFont = null; InvalidateControl();}
		private bool ShouldSerializePromptFont() {return _promptFont != null;}

		[Category("Appearance"), Description("The PromptColor value.")]
		public Color PromptColor
		{
			get {return _promptColor;}
			set
			{
				_promptColor = value;
				InvalidateControl();
			}
		}
		private bool ShouldSerializePromptColor() {return _promptColor != Color.Empty;}
		private void ResetPromptColor()
		{
			_promptColor = Color.Empty;
			InvalidateControl();
		}

		[Category("Appearance")]
		public string Mask
		{
			get {return _mask;}
			set
			{
				// A mask that is empty or only whitespace means free text. A mask that fails to
				// parse clears all mask state.
				if (value != null && value.Trim().Length == 0)
					value = null;

				// The current Text is not checked again against a new mask.
				_mask = value;

				if (value != null && ParseMask(value))
				{
					// One buffer is created and reused by all edits. The first parsed mask length
					// is only its initial capacity.
					if (_output == null)
						_output = new StringBuilder(_parsedMask.Length);
				}
				else
				{
					_parsedMask = null;
					_displayMask = null;
					_mask = null;
				}

				InvalidateControl();
			}
		}

		/// <summary>
		/// Gets the maximum length the parsed mask can handle.  The parsed mask may not match the Mask property since it can contain formatting characters which may not actually appear in the mask.
		/// </summary>
		[Browsable(false)]
		public int MaskLength
		{
			get
			{
				if (_parsedMask != null)
					return _parsedMask.Length;

				// Without a mask the length is unbounded.
				return int.MaxValue;
			}
		}

		[DefaultValue('X')]
		[Category("Appearance"), NotifyParentProperty(true), Description("The character to display to indicate a value is needed.")]
		public char DefaultPromptCharacter
		{
			get {return _defaultPromptChar;}
			set 
			{
				_defaultPromptChar = value;
				// The prompt character is built into the display mask, so the mask is parsed
				// again.
				if (_mask != null)
					ParseMask(_mask);
				InvalidateControl();
			}
		}
		#region MaskColor
		/// <summary>
		/// Gets or sets the foreground color to use when rendering the input mask to the background of the control.
		/// </summary>
		[Category("Appearance"), Description("The MaskColor value.")]
		public Color MaskColor
		{
			get {return _maskColor;}
			set
			{
				_maskColor = value;
				InvalidateControl();
			}
		}
		private bool ShouldSerializeMaskColor() {return _maskColor != Color.Empty;}
		private void ResetMaskColor()
		{
			_maskColor = Color.Empty;
			InvalidateControl();
		}
		#endregion

		[DefaultValue(false)]
		[Category("Behavior")]
		public bool HideMaskOnLeave
		{
			get {return _hideMaskOnleave;}
			set
			{
				_hideMaskOnleave = value;
				InvalidateControl();
			}
		}

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[Browsable(false)]
		public int SelectionStart
		{
			get {return _textBox.SelectionStart;}
			set {_textBox.SelectionStart = value;}
		}
		private bool ShouldSerializeSelectionStart() {return false;}

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[Browsable(false)]
		public int SelectionLength
		{
			get {return _textBox.SelectionLength;}
			set {_textBox.SelectionLength = value;}
		}
		private bool ShouldSerializeSelectionLength() { return false; }

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[Browsable(false)]
		public string SelectedText
		{
			get {return _textBox.SelectedText;}
			set 
			{
				if (_mask == null || _mask.Length == 0)
				{
					_textBox.SelectedText = value;
				}
				else
				{
					// With a mask, the value goes through the paste path, so it is validated and
					// literals are re-inserted. A value that does not fit is ignored. Both the
					// native undo and this control's snapshot are cleared afterwards.
					_textBox.PasteInternal(value);
				}
				_textBox.ClearUndo();
				_textBox.ClearUndoList();
			}
		}
		private bool ShouldSerializeSelectedText() { return false; }

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		public bool ReadOnly
		{
			get {return _textBox.ReadOnly;}
			set 
			{
				_textBox.ReadOnly = value;
				InvalidateControl();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user can enter a space in the MaskedTextBox.
		/// This property has no effect if the current position is a required character only (A, L, O or &gt;).
		/// </summary>
		[Description("Indicates if space characters are always accepted as valid characters."), DefaultValue(false)]
		[Category("Behavior")]
		public bool AllowSpace
		{
			get {return _allowSpace;}
			set {_allowSpace = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the end-user will receive an audible notification when an invalid operation was attempted.
		/// </summary>
		/// <value>
		/// A value of <see langword="true"/> indicates the end user will receive an audible cue notification for the following conditions:
		/// <list type="bullet">
		/// <item>The PromptMaskedEdit contains data that is not complete according to its <see cref="Mask"/> and the user presses
		/// <b>ENTER/RETURN</b>.</item>
		/// <item>The end-user attempts to enter a character that is not allowed in the <see cref="Mask"/>.</item>
		/// <item>Clipboard paste operations that attempt to paste text not allowed in the <see cref="Mask"/>.</item>
		/// </list>
		/// A value of <see langword="false"/> suppresses any audible notification.
		/// The default value is <see langword="true"/>.
		/// </value>
		[DefaultValue(true)]
		[Category("Behavior")]
		[Description("Indicates if an audible alert should be played when an invalid operation is attempted.")]
		public bool BeepOnError
		{
			get { return _beepOnError; }
			set { _beepOnError = value; }
		}

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[Category("Behavior")]
		public char PasswordChar
		{
			get {return _textBox.PasswordChar;}
			set 
			{
				_textBox.PasswordChar = value;
				InvalidateControl();
			}
		}
		private void ResetPasswordChar() {_textBox.PasswordChar = (char)0;InvalidateControl();}
		private bool ShouldSerializePasswordChar() {return _textBox.PasswordChar != (char)0;}

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		public bool UseSystemPasswordChar
		{
			get {return _textBox.UseSystemPasswordChar;}
			set {_textBox.UseSystemPasswordChar = value;}
		}

		/// <summary>
		/// Proxy property to the internal edit control
		/// </summary>
		[Category("Behavior"), DefaultValue(CharacterCasing.Normal)]
		public CharacterCasing CharacterCasing
		{
			get {return _textBox.CharacterCasing;}
			set {_textBox.CharacterCasing = value;}
		}

		#endregion
		#region Overrides
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
                case 7: // WM_SETFOCUS 
					// Focus is passed to the inner text box, and the message is not handed on to
					// the default handler.
					_textBox.Focus();
					m.Result = new IntPtr(1);
					return;
                case 307: // WM_CTLCOLOREDIT 
					// The inner edit paints its background with a pattern brush made from the
					// cached bitmap, so the mask and prompt show behind the typed text. Until the
					// first background paint creates the brush, default coloring applies.
					if (_backBrush != IntPtr.Zero)
					{
						SafeNativeMethods.SelectObject(m.WParam, _backBrush);
						SafeNativeMethods.SetBkMode(m.WParam, 1);
						m.Result = _backBrush;
						return;
					}
                    break; 
			}
			base.WndProc(ref m);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The bitmap and brush are sized to the old bounds. Dropping them makes the next paint
			// recreate both, and in the meantime the edit falls back to default coloring.
			if (_back != null)
				_back.Dispose ();
			SafeNativeMethods.DeleteObject(_backBrush);
			_backBrush = IntPtr.Zero;
			_back = null;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			_textBox.Focus();
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// The height always follows the inner text box's preferred height, whatever height is
			// requested.
			height = _textBox.PreferredHeight;
			base.SetBoundsCore (x, y, width, height, specified);
		}

		public override string ToString()
		{
			return _textBox.ToString ();
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (Width <= 0 || Height <= 0)
				return;

			// The bitmap is reused across paints and is only discarded on resize.
			if (_back == null)
				_back = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);

			// border thickness used to position the prompt
			int borderThickness = 0;

			if (_textBox.BorderStyle == BorderStyle.Fixed3D)
			{
				borderThickness = 0;
			}
			else if (_textBox.BorderStyle == BorderStyle.FixedSingle)
			{
				borderThickness = 1;
			}
			string text = _textBox.Text;
			using(Graphics gr = Graphics.FromImage(_back))
			{
				StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
				sf.Trimming = StringTrimming.None;
				sf.FormatFlags = (StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

				PaintEventArgs pea = new PaintEventArgs(gr, this.ClientRectangle);
				base.OnPaintBackground(pea);

				// Gradient
				if (this.BackFadeColor != Color.Transparent && this.BackFadeColor != Color.Empty)
				{
					using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.Transparent, this.BackFadeColor, -90f, true))
						gr.FillRectangle(brush, this.ClientRectangle);
				}

				// The prompt is shown only while the text is empty and the text box does not have
				// focus. Otherwise the unfilled mask may be drawn instead.
				if (_prompt != null && _prompt.Length > 0 && text.Length == 0 && !_textBox.Focused)
				{
					Color brushColor = _promptColor;
					// The default prompt color is the fore color at alpha 128.
					if (brushColor == Color.Empty)
						brushColor = Color.FromArgb(128, this.ForeColor);

					using(Brush b = new SolidBrush(brushColor))
						gr.DrawString(_prompt, PromptFont, b, borderThickness - 1, borderThickness + 1);
				}
				else if (_mask != null && PasswordChar == (char)0)
				{
					if (_textBox.Focused || !_hideMaskOnleave)
					{
						if (text.Length < _displayMask.Length)
						{
							IntPtr hFont = this.Font.ToHfont();
							IntPtr hDC = gr.GetHdc();
							if (hFont != new IntPtr(-1) && hDC != new IntPtr(-1))
							{
								// evaluate the metrics dependent on the effective border
								int horizontalTextOffset = 1, verticalTextOffset = 1;
								// The offsets follow the border: 1 for Fixed3D, 2 for FixedSingle
								// and 0 for None.
								switch (this.BorderStyle)
								{
									case BorderStyle.FixedSingle:
										verticalTextOffset++;
										horizontalTextOffset++;
										break;
									case BorderStyle.None:
										horizontalTextOffset = 0;
										verticalTextOffset = 0;
										break;
								}

								// Fill in the pattern
								IntPtr maskBitmap = _back.GetHbitmap();
								IntPtr brush = SafeNativeMethods.CreatePatternBrush(maskBitmap);
								SafeNativeMethods.DeleteObject(maskBitmap);

								if(brush != new IntPtr(-1))
								{
									// The 16 bytes hold four 32-bit values used as the rectangle
									// for FillRect. The first two stay zero and the last two are
									// Width and Height, so the fill covers the whole control.
									byte[] rgnData = new byte[16];
									Array.Copy(BitConverter.GetBytes(this.Width), 0, rgnData, 8, 4);
									Array.Copy(BitConverter.GetBytes(this.Height), 0, rgnData, 12, 4);
									SafeNativeMethods.FillRect(hDC, rgnData, brush);

									// clean up
									SafeNativeMethods.DeleteObject(brush);
								}

								Color textColor = _maskColor;
								// Without an explicit mask color, a color is mixed four parts back
								// color to one part fore color. For example, back 255 and fore 0
								// give (4*255+0)/5 = 204.
								if (textColor == Color.Empty)
								{
									Color bc = this.BackColor;
									Color fc = this.ForeColor;
									textColor = Color.FromArgb((bc.R + bc.R + bc.R + bc.R + fc.R) / 5, (bc.G + bc.G + bc.G + bc.G + fc.G) / 5, (bc.B + bc.B + bc.B + bc.B + fc.B) / 5);
								}

								// GDI expects blue in the high byte and red in the low byte. For
								// example, pure red (255,0,0) becomes 0x0000FF.
								SafeNativeMethods.SetTextColor(hDC, (textColor.B << 16) | (textColor.G << 8) | textColor.R);
								SafeNativeMethods.SelectObject(hDC, hFont);
								SafeNativeMethods.SetBkMode(hDC, 1);
								byte[] textSize = new byte[8];
								// The first four bytes written are the pixel width of the typed
								// text.
								SafeNativeMethods.GetTextExtentPoint32(hDC, text, text.Length, textSize);
								int textExtents = BitConverter.ToInt32(textSize, 0);
								// Only the unfilled tail of the display mask is drawn, starting
								// just right of the typed text. With display "__-__" and text
								// "12", the string "-__" is drawn after the width of "12".
								SafeNativeMethods.TextOut(hDC, textExtents + horizontalTextOffset, verticalTextOffset, _displayMask.Substring(text.Length), _displayMask.Length - text.Length);
								SafeNativeMethods.DeleteObject(hFont);
								gr.ReleaseHdc(hDC);
							}
						}
					}
				}
			}

			// Get the brush
			if (_backBrush != IntPtr.Zero)
				SafeNativeMethods.DeleteObject(_backBrush);
			// The previous brush is deleted first, so only one brush handle is held at a time.
			// This is the brush returned for the edit's color message.
			IntPtr backBitmap = _back.GetHbitmap();
			_backBrush = SafeNativeMethods.CreatePatternBrush(backBitmap);
			SafeNativeMethods.DeleteObject(backBitmap);

			pevent.Graphics.DrawImage(_back, 0, 0);
		}
		#endregion
		#region Methods
		/// <summary>
		/// Utility function to insert a character into the output buffer.  This method does not clear the buffut before writing to it.  If text is too long or contains invalid
		/// characters it is not inserted, and false is returned.
		/// </summary>
		/// <param name="output">The buffer to append to.</param>
		/// <param name="text">The text to append.</param>
		/// <param name="position">The position to append at.</param>
		/// <param name="lastPosition">The last position positions the text would occupy.</param>
		/// <returns></returns>
		private bool Insert(StringBuilder output, string text, int position, out int lastPosition)
		{
			unsafe
			{
				if (text == null)
					throw new ArgumentNullException("text");

				lastPosition = position;
				if (position < 0 || position >= _parsedMask.Length)
					return false;

				if (text.Length == 0)
					return true;

				// Fail if any of the text is not valid
				if (!IsValidString(output, text, position, out lastPosition))
					return false;

				// From here on we are reshuffling the positions to accomodate the new text
				int start = FindEditPosition(output, position, true /* Direction */);
				// Existing characters only need shifting when an assigned slot lies inside the
				// range the new text will cover.
				bool shift = FindEditPosition(output, start, lastPosition, true, FindType.Assigned) != -1;
				int lastEdit = FindEditPosition(output, 0, output.Length, false, FindType.Assigned);

				// If existing characters have to be shifted but the new text already reaches the end there is no room
				if (shift && lastPosition == _parsedMask.Length - 1)
				{
					lastPosition = _parsedMask.Length;
					return false;
				}

				int targetPos = FindEditPosition(output, lastPosition + 1, true);

				// Characters from the insertion point up to the last assigned slot move right, so
				// that each lands past the inserted text. Every moved character is first checked
				// against its new slot. Then they are copied from the right end backward, so none
				// is overwritten before it is moved. On failure the buffer is unchanged.
				if (shift)
				{
					// Validate that the existing characters fit with the new offsets.
					while (true)
					{
						if (targetPos == -1)
						{
							lastPosition = _parsedMask.Length;
							return false;
						}

						if (output.Length > start)
						{
							char __tempChar__ = output[start];
							if (!IsValidChar(ref __tempChar__, targetPos))
							{
								lastPosition = targetPos;
								return false;
							}
						}

						if (start == lastEdit)
							break;

						start = FindEditPosition(output, start + 1, true);
						targetPos = FindEditPosition(output, targetPos + 1, true);
					}

					// We should be able to shift the characters and insert them safely
					while (start >= position)
					{
						if (!_parsedMask[start].IsLiteral && output.Length > start)
							SetChar(output, output[start], targetPos);
						targetPos = FindEditPosition(output, 0, targetPos - 1, false, FindType.Edit);
						start = FindEditPosition(output, 0, start - 1, false, FindType.Edit);
					}
				}
            
				SetText(output, text, position);
				return true;
			}
		}

		/// <summary>
		/// Utility function to replace a sequence of characters with new characters. The existing characters are overwritten by new ones with larger or smaller length as needed.  This method does not clear the buffer before writing to it.  If text is too long or contains invalid
		/// characters it is not added, and false is returned. If the indices are out of bounds false is returned.
		/// </summary>
		/// <param name="output">The buffer to operate on.</param>
		/// <param name="text">The text to add to the buffer</param>
		/// <param name="start">The position in the index to start modifying.</param>
		/// <param name="end">The position to end modifying.</param>
		/// <param name="lastPosition">The last position positions the text would occupy.</param>
		/// <returns></returns>
		private bool Replace(StringBuilder output, string text, int start, int end, out int lastPosition)
		{
			if (output == null)
				throw new ArgumentNullException("output");

			if (text == null)
				throw new ArgumentNullException("text");

			// An end of -1 means overwrite without a range. The text is written over whatever is
			// there, with no shifting.
			if (end == -1)
			{
				if (!IsValidString(output, text, start, out lastPosition))
					return false;
				SetText(output, text, start);
				return true;
			}

			unsafe
			{
				lastPosition = start;
				if (end > _parsedMask.Length)
				{
					lastPosition = end;
					return false;
				}

				if (start < 0 || start > end)
					return false;

				// Easy case where we're removing the text by calling remove
				if (text.Length == 0)
					return Remove(output, start, end, out lastPosition, false);

				if (!IsValidString(output, text, start, out lastPosition))
					return false;

				// The new text is shorter than the replaced range. The rest of the range is
				// removed, so later characters close the gap.
				if (lastPosition < end)
				{
					int __tempPosition__;
					if (!Remove(output, lastPosition + 1, end, out __tempPosition__, false))
					{
						lastPosition = __tempPosition__;
						return false;
					}
				}
				else if (lastPosition > end)
				{

					// We insert the partial string after the old string
					int lastEdit = FindEditPosition(output, 0, output.Length, false, FindType.Assigned);
					// The new text is longer than the range. Characters after the range move right
					// by the overflow. Each is checked against its new slot before any is moved,
					// and they are moved from the right end backward.
					int targetPos = lastPosition + 1;
					int sourcePos = end + 1;
					while (lastEdit != -1 && output.Length > sourcePos)
					{
						sourcePos = FindEditPosition(output, sourcePos, true);
						targetPos = FindEditPosition(output, targetPos, true);

						if (targetPos == -1)
							break;

						char __tempChar__ = output[sourcePos];

						if (!IsValidChar(ref __tempChar__, targetPos))
						{
							lastPosition = targetPos;
							return false;
						}

						if (sourcePos == lastEdit)
							break;

						sourcePos++;
						targetPos++;
					}

					// We should be able to shift the characters and insert them safely
					while (lastEdit > -1 && targetPos > lastPosition)
					{
						if (output.Length > sourcePos)
							SetChar(output, output[sourcePos], targetPos);
						sourcePos = FindEditPosition(output, 0, sourcePos - 1, false, FindType.Edit);
						targetPos = FindEditPosition(output, 0, targetPos - 1, false, FindType.Edit);
					}
				}

				SetText(output, text, start);
				return true;
			}
		}

		/// <summary>
		/// Removes the characters in the character range and shifts any values after that left.  The new text is guaranteed to be valid or false is returned and the lastPosition is
		/// set to the position where the error occured.
		/// </summary>
		/// <param name="output">The buffer to operate on.</param>
		/// <param name="start">The start character position.</param>
		/// <param name="end">The ending character position</param>
		/// <param name="lastPosition">The last position in the buffer.</param>
		/// <param name="testOnly">Indicates if the method should not update the buffer.</param>
		/// <returns></returns>
		private bool Remove(StringBuilder output, int start, int end, out int lastPosition, bool testOnly)
		{
			unsafe
			{
				if (output == null)
					throw new ArgumentNullException("output");

				lastPosition = start;
				if (end > _parsedMask.Length)
				{
					lastPosition = end;
					return false;
				}

				if (start < 0 || start > end)
					return false;

				// Find the target position
				int lastEdit = FindEditPosition(output, 0, output.Length, false, FindType.Assigned);
				// lastEdit is the last assigned edit slot. targetPos is the first edit slot inside
				// the removed range.
				int targetPos = FindEditPosition(output, start, end, true, FindType.Edit);


				// There is no target position we just set the output length to the start position
				if (targetPos == -1 || targetPos >= lastEdit)
				{
					// Nothing assigned follows the range, so the tail is cut and rewritten from
					// start. Literals are re-inserted where the remaining characters need them.
					if (output.Length > start)
					{
						output.Remove(start, Math.Min(end, output.Length - start));
						SetText(output, output.ToString(start, output.Length - start), start);
						lastPosition = FindEditPosition(output, end, true);
					}

					return true;
				}

				// If there are values left over to push then see if they fit into the buffer correctly
				if (end <= lastEdit)
				{
					// Every character after the range is checked against the slot it will move to
					// before anything is written, so a failed removal leaves the buffer unchanged.
					int sourcePos = FindEditPosition(output, end + 1, true);
					int statStart = sourcePos;
					start = targetPos;
					while (sourcePos != -1)
					{
						if (output.Length > sourcePos)
						{
							char __tempChar__ = output[sourcePos];
							if (!IsValidChar(ref __tempChar__, targetPos))
							{
								lastPosition = targetPos;
								return false;
							}
						}

						if (sourcePos == lastEdit)
							break;

						sourcePos = FindEditPosition(output, sourcePos + 1, true);
						targetPos = FindEditPosition(output, targetPos + 1, true);
					}

					// If all this works then do the same logic except with edits
					if (testOnly)
						return true;

					sourcePos = statStart;
					targetPos = start;
					while (sourcePos >= 0 && output.Length > sourcePos)
					{
						SetChar(output, output[sourcePos], targetPos);
						if (sourcePos == lastEdit)
							break;
						sourcePos = FindEditPosition(output, sourcePos + 1, true);
						targetPos = FindEditPosition(output, targetPos + 1, true);
					}

					// Truncate the end of the chars
					if (end != lastEdit)
						start = targetPos + 1;

					output.Length = Math.Min(lastEdit, start);
					lastPosition = output.Length;
				}

				// Truncate the end of the string
				if (start <= end)
					output.Length = Math.Min(output.Length, start);

				return true;
			}
		}

		/// <summary>
		/// Writes text to the output at the position specified, filling in literal characters of the mask where needed.
		/// </summary>
		/// <param name="output">The buffer to operate on.</param>
		/// <param name="text">The text to write at the position.</param>
		/// <param name="position">The position to start inserting the text.</param>
		private void SetText(StringBuilder output, string text, int position)
		{
			unsafe
			{
				char c;
				foreach (char __tempChar in text)
				{
					c = __tempChar;
					char __tempChar__ = c;
					// Callers validate first, so a character that does not fit here belongs after
					// the next run of literals. Those literals are written out and the character
					// is placed on the following edit slot. For example, "1234" at 0 in "##-##"
					// becomes "12-34".
					if (!IsValidChar(ref __tempChar__, position))
					{
						int newPos = FindEditPosition(output, position, true);
						while (position < newPos)
						{
							if (output.Length > position)
								output[position] = _parsedMask[position++].Char;
							else
								output.Append(_parsedMask[position++].Char);
						}
						// The result is not checked; this only applies the slot's casing to the
						// character.
						IsValidChar(ref __tempChar__, position);
					}
					c = __tempChar__;

					if (output.Length > position)
						output[position] = c;
					else
						output.Append(c);
                    
					position++;
				}
			}
		}

		/// <summary>
		/// Given a valid character position sets the output to that position. If the entire buffer needs to be updated then
		/// <see cref="Replace"/> or <see cref="Insert"/> should be used instead.
		/// </summary>
		/// <param name="output">The output buffer.</param>
		/// <param name="c">The character to place.</param>
		/// <param name="position">The position to put it at.</param>
		private void SetChar(StringBuilder output, char c, int position)
		{
			unsafe
			{
				// The buffer is a prefix of the mask with no holes. Padding up to position uses
				// the mask literal for literal slots and a space for edit slots.
				while (output.Length <= position)
				{
					if (_parsedMask[output.Length].IsLiteral)
						output.Append(_parsedMask[output.Length].Char);
					else
						output.Append(' ');
				}

				IsValidChar(ref c, position);
				output[position] = c;
			}
		}

		/// <summary>
		/// Locates the next position in the given direction that matches the given search type.
		/// </summary>
		/// <param name="output">The buffer to search.  If null the text value is searched.</param>
		/// <param name="start">The start position.</param>
		/// <param name="end">IThe last position where we can search for the character.</param>
		/// <param name="direction">The direction to search.  True is forward and false is backward.</param>
		/// <param name="findType">Indicates the type of position to find.</param>
		/// <returns></returns>
		private int FindEditPosition(StringBuilder output, int start, int end, bool direction, FindType findType)
		{
			unsafe
			{
				// A -1 from a previous search passes straight through, so chained searches fail
				// cleanly.
				if (start == -1 || end == -1)
					return -1;

				// end is clamped to the last mask index, so callers may pass the mask length or
				// the buffer length.
				if (end >= _parsedMask.Length)
					end = _parsedMask.Length - 1;

				if (start > end)
					return -1;

				// Forward searches start at start and backward searches start at end. Both stop at
				// the range bounds and return -1 when no slot matches.
				int position = direction ? start : end;
				// Iterate until we find the right edit position
				do
				{
					switch (findType)
					{
						case FindType.Literal:
							if (_parsedMask[position].IsLiteral)
								return position;
							break;
						case FindType.Edit:
							if (!_parsedMask[position].IsLiteral)
								return position;
							break;
						case FindType.Available:
							if (!_parsedMask[position].IsLiteral && ((output == null ? _textBox.Text.Length : output.Length) <= position))
								return position;
							break;
						case FindType.Assigned:
							// A slot counts as assigned only when its index is below the buffer
							// length. When output is null, the text box's current text length is
							// used instead.
							if (!_parsedMask[position].IsLiteral && ((output == null ? _textBox.Text.Length : output.Length) > position))
								return position;
							break;

					}
					if (direction)
						position++;
					else
						position--;

				} while (position >= start && position <= end);
            
				return -1;
			}
		}

		/// <summary>
		/// Locates the next edit position in the output according to <see cref="_parsedMask"/> given visually from the start position.  Literal characters and escape sequences are ignored.
		/// </summary>
		/// <param name="output">The output buffer.</param>
		/// <param name="start">The position to search from.</param>
		/// <param name="direction">The direction to search.  True is forward and false is backward.</param>
		/// <returns></returns>
		public int FindEditPosition(StringBuilder output, int start, bool direction)
		{
			return FindEditPosition(output, start, _parsedMask.Length, direction, FindType.Edit);
		}

		/// <summary>
		/// Evaluates the mask according to its escape sequences.
		/// </summary>
		/// <param name="characterMask">The user mask.</param>
		private bool ParseMask(string characterMask)
		{
			// '&' sets the prompt character for the display positions that follow and adds no
			// position. '\' makes the next character a literal. Any character that is neither a
			// known code nor accepted by ParseMaskCharacter is a literal. For example, "&_##-##"
			// parses to five positions with a literal '-' at index 2, and its display mask is
			// "__-__". A trailing '&' or '\' adds nothing.
			unsafe
			{
				if (characterMask == null || characterMask.Length == 0)
					return false;

				ArrayList maskList = new ArrayList();
				StringBuilder displayMask = new StringBuilder(characterMask.Length);
				char defaultPromptCharacter = _defaultPromptChar;
				for (int index = 0; index < characterMask.Length; index++)
				{
					char maskChar = characterMask[index];
					bool addDisplayChar = true;

					switch (maskChar)
					{
						case '&':
							index++;
							if (index < characterMask.Length)
								defaultPromptCharacter = characterMask[index];
							addDisplayChar = false;
							break;
						case '\\':
							index++;
							if (index < characterMask.Length)
							{
								maskList.Add(new MaskPosition(characterMask[index], true, CharacterCasing.Normal));
								displayMask.Append(characterMask[index]);
							}
							addDisplayChar = false;
							break;
						case 'X':
							maskList.Add(new MaskPosition(maskChar, false, CharacterCasing.Upper, AnyLetterOrDigitDelegate));
							break;
						case 'x':
							maskList.Add(new MaskPosition(maskChar, false, CharacterCasing.Normal, AnyLetterOrDigitDelegate));
							break;
						case '?':
							maskList.Add(new MaskPosition(maskChar, false, CharacterCasing.Upper, AnyCharacterDelegate));
							break;
						case '*':
							maskList.Add(new MaskPosition(maskChar, false, CharacterCasing.Normal, AnyCharacterDelegate));
							break;
						case '#':
							maskList.Add(new MaskPosition(maskChar, false, CharacterCasing.Normal, AnyDigitDelegate));
							break;
						case '.':
							maskList.Add(new MaskPosition(maskChar, false, CharacterCasing.Normal, AnyDigitOrNumberCharacterDelegate));
							break;
						default:
							IsValidCharDelegate customValidationMethod = ParseMaskCharacter(maskChar, index);
							if (customValidationMethod != null)
							{
								maskList.Add(new MaskPosition(maskChar, false, char.IsUpper(maskChar) ? CharacterCasing.Upper : CharacterCasing.Normal, customValidationMethod));
							}
							else
							{
								maskList.Add(new MaskPosition(maskChar, true, CharacterCasing.Normal));
								displayMask.Append(maskChar);
								addDisplayChar = false;
							}
							break;
					}
					if (addDisplayChar)
						displayMask.Append(defaultPromptCharacter);
				}
				// _parsedMask can be shorter than the mask string because '&' pairs and escape
				// backslashes take no position.
				_parsedMask = maskList.ToArray(typeof(MaskPosition)) as MaskPosition[];
            
				_displayMask = displayMask.ToString();
				return true;
			}
		}

		/// <summary>
		/// Valid character method to match user input to letters or digits.
		/// </summary>
		/// <param name="c">The character to check.</param>
		/// <param name="casing">The casing to transform it before returning it.</param>
		/// <returns></returns>
		private unsafe static bool AnyLetterOrDigit(ref char c, CharacterCasing casing)
		{
			if (!char.IsLetterOrDigit(c))
				return false;

			switch (casing)
			{
				case CharacterCasing.Upper:
					c = char.ToUpper(c);
					break;
				case CharacterCasing.Lower:
					c = char.ToLower(c);
					break;
			}

			return true;
		}


		/// <summary>
		/// Valid character method to match user input to chnacters.
		/// </summary>
		/// <param name="c">The character to check.</param>
		/// <param name="casing">The casing to transform it before returning it.</param>
		/// <returns></returns>
		private unsafe static bool AnyCharacter(ref char c, CharacterCasing casing)
		{
			// Every character is accepted, and only the casing is applied.
			switch (casing)
			{
				case CharacterCasing.Upper:
					c = char.ToUpper(c);
					break;
				case CharacterCasing.Lower:
					c = char.ToLower(c);
					break;
			}
			return true;
		}


		/// <summary>
		/// Valid character method to match user input to numbers.
		/// </summary>
		/// <param name="c">The character to check.</param>
		/// <param name="casing">The casing to transform it before returning it.</param>
		/// <returns></returns>
		private unsafe static bool AnyDigit(ref char c, CharacterCasing casing)
		{
			// Casing is ignored, because digits have no case.
			return char.IsDigit(c);
		}

		/// <summary>
		/// Valid character method to match user input to numbers, dashes, pluses, and dots.
		/// </summary>
		/// <param name="c">The character to check.</param>
		/// <param name="casing">The casing to transform it before returning it.</param>
		/// <returns></returns>
		private unsafe static bool AnyDigitOrNumberCharacter(ref char c, CharacterCasing casing)
		{
			if (char.IsDigit(c) || c == '+' || c == '-' || c == '.')
				return true;
			return false;
		}

		/// <summary>
		/// Checks if the character is acceptable for that position.  If so, returns true and and the value changed to the right case.
		/// </summary>
		/// <param name="value">The value to check.</param>
		/// <param name="position">The position to check against.</param>
		/// <returns></returns>
		protected bool IsValidChar(ref char value, int position)
		{
			unsafe
			{
				if (position >= _parsedMask.Length)
					return false;

				MaskPosition maskPos = _parsedMask[position];

				// A literal accepts the same letter in either case and stores it in the literal's
				// own case. For example, a literal 'a' accepts 'A' and stores 'a'. Positions past
				// the end of the mask are rejected.
				if (maskPos.IsLiteral)
				{
					char newChar;
					if (char.IsUpper(maskPos.Char))
					{
						newChar = char.ToUpper(value);

						if (newChar == maskPos.Char)
						{
							value = newChar;
							return true;
						}
					}
					else
					{
						newChar = char.ToLower(value);

						if (newChar == maskPos.Char)
						{
							value = newChar;
							return true;
						}
					}
					return false;
				}

				// Allow spaces
				if (_allowSpace && value == ' ')
					return true;

				// With AllowSpace set, a space is accepted before this check and is kept
				// unchanged.
				if (maskPos.CheckMethod != null)
					return maskPos.CheckMethod(ref value, maskPos.Casing);

				return maskPos.Char == value;
			}
		}

		/// <summary>
		/// Indicates if the parsed mask at the given position is a literal or not.
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		protected bool IsLiteral(int position)
		{
			if (position >= _parsedMask.Length)
				return false;

			return _parsedMask[position].IsLiteral;
		}

		/// <summary>
		/// Checks an input string against a mask. If false returns the first invalid character in lastPosition.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="position"></param>
		/// <param name="lastPosition"></param>
		/// <returns></returns>
		public bool IsValidString(StringBuilder output, string text, int position, out int lastPosition)
		{
			// lastPosition ends on the last slot the text occupies, not one past it. A character
			// that does not match the literal under it skips ahead to the next edit slot. For the
			// mask "##-##", both "1234" and "12-34" from position 0 are valid and give
			// lastPosition 4.
			lastPosition = position;
			if (text != null && text.Length > 0)
			{
				foreach (char value in text)
				{
					// If we hit the end then return the last invalid position
					if (lastPosition >= _parsedMask.Length)
						return false;

					char newValue = value;

					// This replacement code is a bit cludgy but allows us to skip values that don't work we don't just say, look as
					// the end of the mask and see if there are some literals, we also need to have a buffer as the resul of the returns
					// and hence can't just use a temp
					if (IsLiteral(lastPosition) && !IsValidChar(ref newValue, lastPosition))
					{
						if (output == null)
						{
							output = new StringBuilder(position);
							output.Append(' ', position);
							output.Append(text);
						}

						lastPosition = FindEditPosition(output, lastPosition, true);
						// No edit slot is left after the literal. lastPosition is reported as the
						// mask length, meaning the text ran off the end.
						if (lastPosition == -1)
						{
							lastPosition = _parsedMask.Length;
							return false;
						}
					}

					if (!IsValidChar(ref newValue, lastPosition))
						return false;

					lastPosition++;
				}
				// This undoes the final increment, so lastPosition names the last occupied slot.
				// Empty or null text returns true with lastPosition equal to position.
				lastPosition--;
			}
			return true;
		}

		/// <summary>
		/// If a Mask Character isn't found, this method is called to see if it's a valid mask character for the user to receive after using the
		/// character casing provided.
		/// </summary>
		/// <param name="c"></param>
		/// <param name="position"></param>
		/// <returns></returns>
		internal virtual IsValidCharDelegate ParseMaskCharacter(char c, int position)
		{
			// Returning null makes the character a literal. A delegate makes it an edit slot,
			// which is upper-cased when the mask character is upper case.
			return null;
		}

		private void InvalidateControl()
		{
			Invalidate();
			_textBox.Invalidate();
		}
		#endregion
		#region Events
		private void AttachTextBoxEvents()
		{
			_textBox.Resize += new EventHandler (_textBox_Resize);
		}
		private void _textBox_Resize(object sender, EventArgs e)
		{
			Size = _textBox.Size;
			InvalidateControl ();
		}

		#endregion
		#region Supporting Classes
		#region Mask Position
		private struct MaskPosition
		{
			/// <summary>
			/// For a literal this is the character to show. For an edit slot it is the mask code
			/// that produced the slot.
			/// </summary>
			public char Char;
			public bool IsLiteral;
			public CharacterCasing Casing;
			public PromptMaskedEdit.IsValidCharDelegate CheckMethod;

			public MaskPosition(char c, bool isLiteral, CharacterCasing casing)
			{
				Char = c;
				IsLiteral = isLiteral;
				Casing = casing;
				CheckMethod = null;
			}

			public MaskPosition(char c, bool isLiteral, CharacterCasing casing, PromptMaskedEdit.IsValidCharDelegate checkMethod) : this(c, isLiteral, casing)
			{
				CheckMethod = checkMethod;
			}
		}
		#endregion
		#region EditTextBox
		/// <summary>
		/// Provides text fields with overtype and insert functionality.
		/// </summary>
		private sealed class EditTextBox : TextBox
		{
			// The owning edit control
			private PromptMaskedEdit _edit;
			private bool _isOverwrite;

			/// <summary>
			/// When false, the next KeyPress is dropped once and the flag is set back to true. This
			/// keeps Return, Escape and Ctrl+letter characters out of the mask.
			/// </summary>
			private bool _handleKeyPress;
			private int _caret;

			/// <summary>
			/// A single text snapshot with its selection. Undo swaps it with the current text.
			/// </summary>
			private string _undo;
			private int _undoStart;
			private int _undoLength;

			// Indicates if the last edit added text; an undo checkpoint is taken when this changes.
			private bool _direction;

			/// <summary>
			/// Places a character into the buffer and shifts the contents as per the insert/overwrite rules.
			/// </summary>
			/// <param name="c"></param>
			/// <param name="start"></param>
			/// <param name="length"></param>
			/// <param name="overwrite"></param>
			private bool PlaceChar(char c, int start, int length, bool overwrite)
			{
				unsafe
				{
					_caret = start;
					// A position at or past the end of the mask is rejected, and the caller beeps.
					if (start < _edit._parsedMask.Length)
					{
						_edit._output.Length = 0;
						_edit._output.Append(this.Text);

						// If we are replacing then replace
						if (length > 0)
						{
							int end = start + length - 1;
							if (!_edit.Replace(_edit._output, c.ToString(), start, end, out _caret))
								return false;
						}
						else if (overwrite)
						{
							if (!_edit.Replace(_edit._output, c.ToString(), start, -1, out _caret))
								return false;
						}
						else if (!_edit.Insert(_edit._output, c.ToString(), start, out _caret))
						{
							return false;
						}
						
						// When the placed character is the last one in the buffer, any literals
						// that follow in the mask are appended. For example, typing "12" in
						// "##-##" leaves "12-".
						if (_caret + 1 == _edit._output.Length)
						{
							_caret++;
							while (_caret < _edit._parsedMask.Length && _edit._parsedMask[_caret].IsLiteral)
								_edit._output.Append(_edit._parsedMask[_caret++].Char);
						}
						
						// An undo checkpoint is taken only when the previous edit was a deletion,
						// or when nothing has been typed yet. A run of typed characters therefore
						// shares one undo step.
						if (!_direction)
							SetOutputToText(_edit._output.ToString(), false);
						else
							this.Text = _edit._output.ToString();

						_direction = true;
						return true;
					}

					return false;
				}
			}

			private bool Delete(Keys keyCode, int start, int length, bool makeUndo)
			{
				unsafe
				{
					_caret = start;

					// Since the entire text buffer may ahve been updated see if there are trailing
					// characters that could no longer fit
					_edit._output.Length = 0;
					_edit._output.Append(this.Text);

					// When getting backspace keys all we need to change is what needs shifting left.  When we get delete keys we need to change the position and the text before and after
					int lastPosition;
					if (length == 0)
					{
						if (keyCode == Keys.Back)
						{
							// Backspace at the very start does nothing and is not an error.
							if (start == 0)
								return true;
						
							// With no selection, Backspace removes the nearest edit slot to the
							// left of the caret and skips literals. If there is none, the range
							// runs from 0 through the caret.
							int targetPos = _edit.FindEditPosition(_edit._output, 0, start - 1, false, FindType.Edit);
							if (targetPos == -1)
							{
								length += (start + 1);
								start = 0;
							}
							else
							{
								start = targetPos;
								if (start == 0 && _edit.FindEditPosition(_edit._output, 1, _edit._output.Length, true, FindType.Assigned) == -1)
									length = 2;
							}
						}
						else if (start + length == _edit._parsedMask.Length)
							return true;
					}

					// If we are deleting to the end of the string or there was no selection we can always just truncate the end of the string
					int end = length > 0 ? start + length - 1 : start;
					// end is inclusive. With no selection, one slot at start is removed.
					if (_edit.Remove(_edit._output, start, end, out lastPosition, false))
					{
						// Make sure there was an effect otherwise just go to the right position
						if (_edit._output.ToString() != this.Text)
						{
							// A checkpoint is taken when switching from typing to deleting, or
							// when the caller asks for one. Consecutive deletions share one undo
							// step.
							if (_direction || makeUndo)
							{
								SetOutputToText(_edit._output.ToString(), false);
								_direction = false;
							}
							else
							{
								this.Text = _edit._output.ToString();
							}
							_caret = start;
						}
						else if (length > 0)
						{
							_caret = lastPosition;
						}
						else if (keyCode == Keys.Delete)
						{
							_caret = _edit.FindEditPosition(_edit._output, start, true);
						}
						else if (keyCode == Keys.Back)
						{
							_caret = _edit.FindEditPosition(_edit._output, 0, start, false, FindType.Edit);
						}

						if (_caret == -1)
							_caret = _edit.FindEditPosition(_edit._output, start, true);
					}
					else
						return false;

					// Handle the backspace case
					if (_caret != -1)
					{
						// We have to do this because finding an edit position searches forward not backward, but if this isn't an edit in the mask
						// we want it to appear as if it were once we have found the position
						int findEdit = _edit.FindEditPosition(_edit._output, _caret, true);

						if (findEdit == -1)
							this.Select(_caret, 0);
						else
							this.Select(findEdit, 0);
					}
						
					_edit.InvalidateControl();

					return true;
				}
			}

			/// <summary>
			/// Pastes the text into the current place in the eidt control if the text is valid and the control is not read-only.
			/// Length checking is enforced on the edit.
			/// </summary>
			/// <param name="text"></param>
			internal bool PasteInternal(string text)
			{
				unsafe
				{
					// Pasting just defaults to doing inserts and replaces
					int start = this.SelectionStart;
					int length = this.SelectionLength;
					try
					{
						// Trim some of the mask characters
						if (text != null)
							text = text.Trim();

						// Pasted text is trimmed first. An empty result deletes the selection with
						// its own undo step.
						if (text == null || text.Length == 0)
						{
							if (!Delete(Keys.Delete, start, length, true))
								return false;
						}
						else
						{
							_edit._output.Length = 0;
							_edit._output.Append(this.Text);
							int lastPosition;
							if (!(length > 0 ? _edit.Replace(_edit._output, text, start, start + length - 1, out lastPosition) : _edit.Insert(_edit._output, text, start, out lastPosition)))
								return false;

							// Clear and rebuild the buffer if it was invalid
							SetOutputToText(_edit._output.ToString(), false);
							this.Text = _edit._output.ToString();
							this.SelectionStart = Math.Max(0, _edit.FindEditPosition(_edit._output, lastPosition + 1, true));
							this.SelectionLength = 0;
						}
						_edit.InvalidateControl ();
					}
					finally
					{
						// _direction is set even when the paste fails, so characters typed right
						// after a paste join the paste's undo step.
						_direction = true;
					}
					return true;
				}
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				base.OnKeyDown(e);

				unsafe
				{
					if (_edit._mask == null || _edit._mask.Length == 0)
						return;

					Keys keyCode = e.KeyCode;

					// These keys also raise a KeyPress character, which must not be placed into
					// the mask.
					if (keyCode == Keys.Return || keyCode == Keys.Escape)
					{
						_handleKeyPress = false;
					}

					if (keyCode == Keys.Insert && e.Modifiers == 0)
					{
						_isOverwrite = !_isOverwrite;
					}
					else if (e.Control && char.IsLetter((char)keyCode))
					{
						// Ctrl+H is treated as Backspace. Other Ctrl+letter combinations raise
						// control characters on KeyPress, which are dropped.
						if (keyCode == Keys.H)
							keyCode = Keys.Back;
						else
						{
							_handleKeyPress = false;
						}
					}

					// Catch delete keys in this logic
					if (keyCode == Keys.Delete || keyCode == Keys.Back)
					{
						if (!ReadOnly)
						{
							int start = this.SelectionStart;
							int length = this.SelectionLength;

							switch (e.Modifiers)
							{
								// Shift+Delete behaves like Backspace.
								case Keys.Shift:
									if (keyCode == Keys.Delete)
										keyCode = Keys.Back;
									break;
								case Keys.Control:
									// Without a selection, Ctrl+Delete removes from the caret to
									// the end of the mask and Ctrl+Backspace removes from the
									// start through the caret.
									if (length == 0)
									{
										if (keyCode == Keys.Delete)
										{
											length = _edit._parsedMask.Length - start;
										}
										else
										{
											length = start == _edit._parsedMask.Length ? start : (start + 1);
											start = 0;
										}
									}
									
									break;
							}

							if (!_handleKeyPress)
								_handleKeyPress = true;

							// The deletion is fully handled here. SuppressKeyPress keeps the
							// native edit from acting on the key, and stops Backspace from
							// arriving again as a KeyPress character.
							if (!Delete(keyCode, start, length, false))
								PlayBeep();
							e.SuppressKeyPress = true;
						}
					}
				}
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				base.OnKeyPress(e);

				unsafe
				{
					if (_edit._mask == null || _edit._mask.Length == 0)
						return;

					// We record if we were ctrl backspace keys.  If so we don't let the key press go through even if the user goes into the control
					// handled method of the edit argument event.  We need to always let keypressed go through.
					if (!_handleKeyPress)
					{
						_handleKeyPress = true;
						return;
					}

					// Normal behavior
					if (!ReadOnly)
					{
						int start = this.SelectionStart;
						int length = this.SelectionLength;
						// Handled is always set, so the native edit never inserts a character
						// itself. All typing goes through the mask rules in PlaceChar.
						if (PlaceChar(e.KeyChar, start, length, _isOverwrite))
						{
							this.SelectionStart = _caret + 1;
							if (length > 0)
								this.SelectionLength = 0;
						}
						else
						{
							PlayBeep();
						}
						e.Handled = true;
						_edit.InvalidateControl();
					}
				}
			}

			protected override bool IsInputKey(Keys keyData)
			{
				// Return is not an input key, so the form can act on it, for example through its
				// accept button.
				if ((keyData & Keys.KeyCode) == Keys.Return)
					return false;

				return base.IsInputKey(keyData);
			}

			protected override void OnTextChanged(EventArgs e)
			{
				base.OnTextChanged (e);
				// This forwards the change so that TextChanged on the outer control fires for
				// every edit.
				_edit.OnTextChanged (e);
			}

			/// <summary>
			/// Proxy override of the edit control to pass through shortcut keys we are interested in.
			/// </summary>
			/// <param name="msg"></param>
			/// <param name="keyData"></param>
			/// <returns></returns>
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				bool handled = base.ProcessCmdKey (ref msg, keyData);

				// Ctrl+A selects all only when nothing else has handled the key.
				if (!handled && keyData == (Keys.A | Keys.Control))
				{
					this.SelectAll ();
					handled = true;
				}
				return handled;
			}

			protected override void OnGotFocus(EventArgs e)
			{
				base.OnGotFocus (e);
				// Entering the control takes a checkpoint, so the first Undo returns to the text
				// as it was on focus.
				UndoCheckpoint ();
				_edit.InvalidateControl();
			}

			protected override void OnLostFocus(EventArgs e)
			{
				base.OnLostFocus (e);
				_edit.InvalidateControl();
			}

            protected unsafe override void WndProc(ref Message m)
			{
				// We trap the Undo, Paste, Clear, Cut and Copy events so as
				// to provide much greater control alogn with the Delete, Back and other keys.

				if (_edit._mask != null)
				{
					unsafe 
					{
						switch (m.Msg)
						{
							case 0x00B7:
							case 0x00C5:
								return;
							case 0x00C6:
								// CanUndo
								break;
							// The undone text is restored together with the selection saved at the
							// checkpoint.
							case 0x00C7: 
							case 0x0304: 
								 // Undo 
								SetOutputToText(_undo, true);
							return;
							case 0x0300: // Cut
								// The selection is cleared only after it has been copied.
								if (!ReadOnly && WmCopy())
								{
									if (!WmClear())
										PlayBeep();
								}
								else
									PlayBeep();
								return;

							case 0x0301: // Copy
								WmCopy();
								return;

							case 0x0302: // Paste
								if (!WmPaste())
									PlayBeep();
								return;

							case 0x0303: // Clear
								if (!WmClear())
									PlayBeep();
								return;
						}
					}
				}
				base.WndProc (ref m);
			}

			private bool WmClear()
			{
				if (!ReadOnly)
				{
					int start = this.SelectionStart;
					int length = this.SelectionLength;
					return Delete(Keys.Delete, start, length, false);
				}
				return false;
			}

			private bool WmCopy()
			{
				string str = this.SelectedText;

				if (str.Length == 0)
				{
					SharedToolbox.SetClipboard(DataFormats.Text, null);
				}
				else
				{
					SharedToolbox.SetClipboard(DataFormats.Text, str);
				}
				return true;
			}

			private bool WmPaste()
			{
				if (!ReadOnly)
				{
					string text = SharedToolbox.GetClipboard(DataFormats.Text) as string;

					if (text != null && PasteInternal(text))
					{
						// After a paste, Undo selects a range the length of the pasted text,
						// starting where the paste began.
						this._undoLength = text == null ? 0 : text.Length;
						return true;
					}
				}
				return false;
			}


			/// <summary>
			/// Lets windows generate a beep if <see cref="PromptMaskedEdit.BeepOnError"/> is true.
			/// </summary>
			private void PlayBeep()
			{
				if (_edit._beepOnError)
				{
					SafeNativeMethods.MessageBeep(-1);
				}
			}

			internal void ClearUndoList()
			{
				this._undo = null;
			}

			/// <summary>
			/// The saved selection is read before UndoCheckpoint overwrites it. With select true,
			/// the range from the previous checkpoint is restored after the text swap. Because the
			/// current text becomes the new checkpoint, a second Undo brings back the text the
			/// first one replaced.
			/// </summary>
			private void SetOutputToText(string newOutput, bool select)
			{
				int pos = this._undoStart;
				int len = this._undoLength;
				UndoCheckpoint();
				this.Text = newOutput;
				if (select)
				{
					this.SelectionStart = pos;
					this.SelectionLength = len;
				}
				_edit.InvalidateControl();
			}

			private void UndoCheckpoint()
			{
				_undo = this.Text;
				_undoStart = this.SelectionStart;
				_undoLength = this.SelectionLength;
			}
		}
		#endregion		
		#endregion
		#region Constants
		/// <summary>
		/// This area defines the bevaior of the mask edit component.
		/// </summary>
		#region Methodology
		// * The goal of the mask edit component is to be as intuitive for users accustomed to windows standards as possible
		// * The mask edit component is a control containing a mask edit element and the characters to support the mask.
		// * The mask edit has a text property, literal characters are always accessible in the text property, but can only
		//    be entered in the slot position.
		// * Insert and overwite modes have been accounted for.  Inserting changes the characters after the
		//    given character, and overwrites change only the character under the current position.
		// * When deleting characters, position will change appropriately.  Delete and Backspace is catered for.  To allow deleting to the left of the selected
		//    position.
		// * Literal characters shift when the strings change and are automatically entered and left out when not approptiate
		// * Text can usually be typed as strings with or without separators and still be parsed correctly
		// * Take advantage of the regular windows methods presently available such as Paste and Copy to accomodate edit text manipulation.
		#endregion
		#region Grammar
		// * When there are too many positions allocated and not enough characters they are allowed to remain in the buffer
		// * When strings are populated without the same mask those fields self correct (eg 012233 => 01/22/33 for a date field) 
		//     we do this because separators may not match up and trailing zeroes may not be around so in effect we need
		//     to infer the likely semantic.
		#endregion
		#endregion
		#region Member variables
		/// <summary>
		/// The working buffer used when editing the masked text.
		/// </summary>
		private StringBuilder _output;

		/// <summary>
		/// Edit control which manages the text and handles input.
		/// </summary>
		private EditTextBox _textBox;
		#region Appearance

		/// <summary>
		/// The color to fade the background into.
		/// </summary>
		private Color _backFadeColor;

		/// <summary>
		/// Displays a message to prompt the user for input when the control is empty.
		/// </summary>
		private string _prompt;

		/// <summary>
		/// The special font to display the prompt at.
		/// </summary>
		private Font _promptFont;

		/// <summary>
		/// The color of prompt text.
		/// </summary>
		private Color _promptColor;

		/// <summary>
		/// The character mask to accept as input.  If null, any text is accepted.
		/// </summary>
		private String _mask;

		/// <summary>
		/// The mask to visibly output using <see cref="_defaultPromptChar"/>s in the unparsed fields.
		/// </summary>
		private string _displayMask;

		/// <summary>
		/// The mask parsed into the slots and characters that make it up.
		/// </summary>
		private MaskPosition[] _parsedMask;

		/// <summary>
		/// The default prompt character.
		/// </summary>
		private char _defaultPromptChar;
		#region MaskColor

		/// <summary>
		/// The color to use when rendering the mask to the background of the control.
		/// </summary>
		private Color _maskColor;
		#endregion
		/// <summary>
		/// Indicates that the mask is hidden while the control does not have the focus.
		/// </summary>
		private bool _hideMaskOnleave;

		#endregion
		#region Behavior
		/// <summary>
		/// Indicates if spaces are always accepted as valid characters.
		/// </summary>
		private bool _allowSpace;

		/// <summary>
		/// Indicates if the user should hear a beep when they type an inapproriate input.
		/// </summary>
		private bool _beepOnError;

		#endregion
		/// <summary>
		/// Delegate for method to check if a given character matches the inputted character mask.  Returns true if the character was valid and modifies
		/// the character to the correct transform based on the casing. <see cref="IsValidChar"/>
		/// </summary>
		internal delegate bool IsValidCharDelegate(ref char c, CharacterCasing casing);

		/// <summary>
		/// Enum define what type of character we are looking for.
		/// </summary>
		private enum FindType 
		{
			/// <summary>
			/// Just find literal characters.
			/// </summary>
			Literal,
			/// <summary>
			/// Just find editable characters.
			/// </summary>
			Edit,
			/// <summary>
			/// Find characters that don't have a value assigned yet.
			/// </summary>
			Available,
			/// <summary>
			/// Find characters that have a value assigned to them.
			/// </summary>
			Assigned
		}

		/// <summary>
		/// Valid character method to match user input to letters or digits.
		/// </summary>
		private static IsValidCharDelegate AnyLetterOrDigitDelegate;

		/// <summary>
		/// Valid character method to match user input to chnacters.
		/// </summary>
		private static IsValidCharDelegate AnyCharacterDelegate;
    

		/// <summary>
		/// Valid character method to match user input to numbers.
		/// </summary>
		private static IsValidCharDelegate AnyDigitDelegate;

		/// <summary>
		/// Valid character method to match user input to numbers, dashes, pluses, and dots.
		/// </summary>
		private static IsValidCharDelegate AnyDigitOrNumberCharacterDelegate;
    
		/// <summary>
		/// Buffer drawn into the Paint event.
		/// </summary>
		private Bitmap _back;

		private IntPtr _backBrush = IntPtr.Zero;
		#endregion
		static PromptMaskedEdit()
		{
			// The delegates are created once and shared by every parsed mask position.
			AnyLetterOrDigitDelegate = new IsValidCharDelegate(AnyLetterOrDigit);
			AnyCharacterDelegate = new IsValidCharDelegate(AnyCharacter);
			AnyDigitDelegate = new IsValidCharDelegate(AnyDigit);
			AnyDigitOrNumberCharacterDelegate = new IsValidCharDelegate(AnyDigitOrNumberCharacter);
		}
	}
}
