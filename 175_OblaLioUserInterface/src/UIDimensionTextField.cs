/*
 * Provides the editable text boxes of a UI dimension line. A field holds almost no state of its
 * own: its value, format info, lock state, focusability and context are read from its parent text
 * or from the dimension that owns that text, and its enabled flag is written through to the
 * parent. Key presses are dropped while a gizmo is dragging the same dimension or when the
 * dimension is informational. A window-message hook sets JumpToEnd on the animator event when
 * Escape, a digit or the culture's decimal separator is pressed. The multi-field subclass reads
 * its label, value and format info from parallel arrays on the dimension at the field's Index.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using static OblaLio.Animator;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base UI element corresponding to a textual labels in a UI dimension line
    /// </summary>
    public class UIDimensionTextField : UITextField
    {
        /// <summary>
        /// Windows message code for a key press and the virtual-key codes tested below; 0x30 to
        /// 0x39 are the top-row digits and 0x60 to 0x69 are the numeric keypad digits.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const uint VK_ESCAPE = 0x1B;
        private const uint VK_KEY_0 = 0x30;
        private const uint VK_KEY_9 = 0x39;
        private const uint VK_NUMPAD0 = 0x60;
        private const uint VK_NUMPAD9 = 0x69;

        public UIDimensionTextField(UIDimensionText parent) : base(parent) { }

        public override void ChangedFocus(bool gotFocus)
        {
            // Focus changes go to the parent text object instead of being handled here.
            Parent.ChangedFocus(gotFocus);
        }

        public new UIDimensionText Parent
        {
            // The constructor takes a UIDimensionText, so this cast holds as long as the base
            // parent is not replaced.
            get { return (UIDimensionText)base.Parent; }
        }

        public UIDimension Dimension
        {
            // The dimension is the parent of the parent text object, so every dimension-backed
            // property below goes two levels up.
            get { return Parent.Parent; }
        }

        public override ValueInfo ValueInfo
        {
            get { return Dimension.ValueInfo; }
        }

        public override object Value
        {
            get { return Dimension.ObjectValue; }
        }

        public override bool Lockable
        {
            get { return Dimension.Lockable; }
        }

        public override bool IsLocked
        {
            get { return Dimension.IsLocked; }
        }

        public override string FormatValue(object value)
        {
            // Only real dimensions format a value; UIDimensionTypes.Unknown returns null rather than
            // an empty string.
            if (Dimension.DimensionType != UIDimension.UIDimensionTypes.Unknown)
            {

                // A null value in a real dimension shows as an empty field.
                if (value == null)
                    return string.Empty;
                if (value is double)
                {
                    double doubleValue = (double)value;
                    // Both positive and negative infinity show as the infinity symbol rather than
                    // going through the formatter.
                    if (double.IsInfinity(doubleValue))
                        return LengthValueInfo.InfinitySymbol;
                    value = doubleValue;

                }

                // Formatting uses the dimension's value info together with the field's Units.
                return ValueInfo.Format(value, Units);
            }
            else
            {
                return null;
            }
        }

        public override bool IsEnabled
        {
            get { return Parent.IsEnabled; }
            set { Parent.IsEnabled = value; }
        }

        public override bool IsFocusable
        {
            get { return Dimension.AllowKeyboardInput; }
        }

        public override IInteractionContext CurrentContext
        {
            get { return Parent.CurrentContext; }
        }

        public override void DoProcessKeyPress(object sender, KeyPressEventArgs e)
        {
            // If any child gizmo with a mouse operation in progress drives this same dimension,
            // the key press is dropped and the typed text does not change while the drag goes on.
            foreach (UIDimensionChangingGizmo gizmo in Parent.UIObjects.Filter<UIDimensionChangingGizmo>())
            {
                if (gizmo.MouseOperation != MouseOperation.None)
                {
                    foreach (UIDimension dimension in gizmo.Dimensions)
                    {
                        if (dimension == Dimension)
                        {
                            return;
                        }
                    }
                }
            }
            // Informational dimensions show values only, so typing is ignored before the base
            // class can edit the text.
            if (Dimension.IsInformational)
            {
                return;
			}
            base.DoProcessKeyPress(sender, e);
        }


        public override void Animator_OnWindowsMessage(object sender, OnWindowsMessageEventArgs e)
        {
            // Only key-down messages are checked; every other message leaves the event unchanged.
            if (e.Message.msg == WM_KEYDOWN)
            {
                uint virtualKeyCode = (uint)e.Message.wParam.ToInt32();
                if (virtualKeyCode == VK_ESCAPE)
                {
                    e.JumpToEnd = true;
                    return;
                }

                if ((virtualKeyCode >= VK_KEY_0) &&
                   (virtualKeyCode <= VK_KEY_9))
                {
                    e.JumpToEnd = true;
                    return;
                }

                if ((virtualKeyCode >= VK_NUMPAD0) &&
                    (virtualKeyCode <= VK_NUMPAD9))
                {
                    e.JumpToEnd = true;
                    return;
                }

                // Map type 2 asks Windows for the unshifted character of the virtual key in the
                // low word, which is then compared with the current UI culture's decimal
                // separator, for example a comma key under a culture that uses a comma.
                uint ch = OblaLio.Win32.UnsafeNativeMethods.MapVirtualKey(virtualKeyCode, 2);
                if (Convert.ToChar((int)(ch & 0xFFFF)).ToString() == CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator)
                {
                    e.JumpToEnd = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// MultifieldUIDimension Text Box
    /// </summary>
    class MultiFieldUIDimensionTextField : UIDimensionTextField
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MultiFieldUIDimensionTextField(UIDimensionText parent) :
            base(parent)
        {
        }

        /// <summary>
        /// Dimension
        /// </summary>
        public new MultiFieldUIDimension Dimension
        {
            get
            {
                // The cast holds only when the field belongs to a MultiFieldUIDimension.
                return (MultiFieldUIDimension)base.Dimension;
            }
        }

        /// <summary>
        /// ValueInfo
        /// </summary>
        public override ValueInfo ValueInfo
        {
            get
            {
                // Index selects this field's entry, so ValueInfos, Labels and Values must be
                // parallel arrays with more than Index entries each.
                return Dimension.ValueInfos[Index];
            }
        }

        /// <summary>
        /// Text Box Label
        /// </summary>
        public override string LabelText
        {
            get
            {
                return Dimension.Labels[Index];
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public override object Value
        {
            get
            {
                return Dimension.Values[Index];
            }
        }
    }
}
