/*
 * Holds the editable state of a complex-number text box option: the current Complex value, edit
 * and read-only flags, watermark text, layout alignments, a format provider and a command for
 * entered text. Each property setter hands its new value to the SetProperty method inherited from
 * OptionBaseViewModel, so every change goes through that one shared path. Beyond storing values,
 * the class does one thing of its own. RaiseFocusEvent fires the Focus event, so code holding the
 * view model can ask whatever subscribed to give the box focus.
 */
using System;
using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

using System.Numerics;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="IOptionComplexNumberTextBoxViewModel"/>.
    /// </summary>
    public class OptionComplexNumberTextBoxViewModel : OptionBaseViewModel, IOptionComplexNumberTextBoxViewModel
    {
        /// <summary>
        /// System.Numerics.Complex is a struct, so a new instance starts at 0 + 0i rather than
        /// null.
        /// </summary>
        private Complex _value;
        private bool _readOnly;
        private ICommand _textEnteredCommand;
        private bool _editing;
        private bool _autoFocus;
        /// <summary>
        /// The outer alignments start as Stretch and vertical content alignment as Center.
        /// _horizontalContentAlignment has no initializer, so it takes its enum's default value.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Center;
        private string _watermark;
        private bool _watermarkVisible;
        private OptionTextBoxTreatment _textBoxTreatment;
        private OptionHorizontalAlignment _horizontalContentAlignment;
        /// <summary>
        /// Starts null; the class only stores this provider and applies no formatting to Value
        /// itself.
        /// </summary>
        private IFormatProvider _displayValueFormat;

        public Complex Value
        {
            get
            {
                return _value;
            }
            set
            {
                SetProperty(ref _value, value);
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                SetProperty(ref _readOnly, value);
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class executes the command, so whoever binds to it
        /// decides when it runs and with what parameter.
        /// </summary>
        public ICommand TextEnteredCommand
        {
            get
            {
                return _textEnteredCommand;
            }
            set
            {
                SetProperty(ref _textEnteredCommand, value);
            }
        }

        public bool Editing
        {
            get
            {
                return _editing;
            }
            set
            {
                SetProperty(ref _editing, value);
            }
        }

        public bool AutoFocus
        {
            get
            {
                return _autoFocus;
            }
            set
            {
                SetProperty(ref _autoFocus, value);
            }
        }

        /// <summary>
        /// Kept apart from Watermark: setting the text does not turn this flag on, so both must be
        /// set for the watermark to be marked visible.
        /// </summary>
        public bool WatermarkVisible
        {
            get
            {
                return _watermarkVisible;
            }
            set
            {
                SetProperty(ref _watermarkVisible, value);
            }
        }

        public string Watermark
        {
            get
            {
                return _watermark;
            }
            set
            {
                SetProperty(ref _watermark, value);
            }
        }

        public OptionTextBoxTreatment TextBoxTreatment
        {
            get
            {
                return _textBoxTreatment;
            }
            set
            {
                SetProperty(ref _textBoxTreatment, value);
            }
        }

        public OptionHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return _horizontalAlignment;
            }
            set
            {
                SetProperty(ref _horizontalAlignment, value);
            }
        }

        public OptionVerticalAlignment VerticalAlignment
        {
            get
            {
                return _verticalAlignment;
            }
            set
            {
                SetProperty(ref _verticalAlignment, value);
            }
        }

        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return _horizontalContentAlignment;
            }
            set
            {
                SetProperty(ref _horizontalContentAlignment, value);
            }
        }

        public OptionVerticalAlignment VerticalContentAlignment
        {
            get
            {
                return _verticalContentAlignment;
            }
            set
            {
                SetProperty(ref _verticalContentAlignment, value);
            }
        }

        public IFormatProvider DisplayValueFormat
        {
            get
            {
                return _displayValueFormat;
            }
            set
            {
                SetProperty(ref _displayValueFormat, value);
            }
        }

        /// <summary>
        /// Carries no data; subscribers receive this view model as sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler Focus;

        /// <summary>
        /// The null-conditional invoke makes the call a no-op when nothing has subscribed to Focus,
        /// so it can be called at any time, including before any subscriber attaches.
        /// </summary>
        public void RaiseFocusEvent()
        {
            Focus?.Invoke(this, EventArgs.Empty);
        }
    }
}
