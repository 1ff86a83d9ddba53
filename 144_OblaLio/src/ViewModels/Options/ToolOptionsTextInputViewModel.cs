/*
 * Holds the single string value of a text box. Text typed by the user arrives through the Text
 * setter and is normally passed to the journal action. Journaled text comes back through
 * EnterTextAction_Execute into SetValueInternal, which stores it and raises ValueChanged when it
 * differs. Value and SetValue are the programmatic routes and clear IsUserModified, while the Text
 * setter sets it. During Validate the Text setter stores text directly. The class also holds
 * label, width, conflict, watermark, read-only and preview state for the view.
 */
using System;
using OblaLio.Journal;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.UserInterface;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
    /// <summary>
    /// View Model for a textbox
    /// </summary>
    internal class ToolOptionsTextInputViewModel : ToolOptionsBaseViewModel, IToolOptionsTextInputViewModel, ITextInputOption
    {
        private readonly JournalExecutableAction enterTextAction;
        /// <summary>
        /// Journal replays are ignored unless this owner reports active. It stays null when the xsd
        /// constructor is used.
        /// </summary>
        private readonly IHasIsActive hasIsActive;

        /// <summary>
        /// With no journal action, the Text setter applies typed text directly through
        /// SetValueInternal.
        /// </summary>
        protected ToolOptionsTextInputViewModel(CT_Textbox xsd)
            : base(xsd.command)
        {
        }

        /// <summary>
        /// Constructor for a text input made by a tool: its label, the journal action that replays
        /// entered text, and its owner.
        /// </summary>
        public ToolOptionsTextInputViewModel(string label, string journalActionName, IHasIsActive hasIsActive)
        {
            this.hasIsActive = hasIsActive;
            Label = new ToolOptionsLabelViewModel(label);
            enterTextAction = new JournalExecutableAction(journalActionName);
            enterTextAction.Execute += EnterTextAction_Execute;
        }

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (enterTextAction != null)
                {
                    enterTextAction.Execute -= EnterTextAction_Execute;
                }
            }
        }

        #endregion Disposal

        private void EnterTextAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!hasIsActive.IsActive)
            {
                return;
            }

            // A replay needs exactly one parameter. Unlike the combo box, empty text is applied
            // here.
            if (e.Parameters.Length == 1)
            {
                String value = e.Parameters[0];
                SetValueInternal(value);
            }
        }
        #region Height/Width

        private int _Width;
        public int Width
        {
            get { return _Width; }
            set
            {
                if (_Width != value)
                {
                    _Width = value;
                    Notify("Width");
                }
            }
        }

        #endregion

        protected virtual void SetValueInternal(String value)
        {
            // Uses ordinal string comparison. Identical text neither stores anything nor raises
            // ValueChanged.
            if (_Value != value)
            {
                SetValue(value);
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
            }
        }

        public void SetValue(String value)
        {
            _Value = value;
            Notify("Value");
            Notify("Text");
            // Every value change clears the user-modified mark. The Text setter sets it again
            // afterwards.
            IsUserModified = false;
        }

        private String _Value;
        public virtual String Value
        {
            get { return _Value; }
            set {
                SetValueInternal(value);
                // This is needed because SetValueInternal skips SetValue for identical text, which
                // would otherwise leave the mark set.
                IsUserModified = false;
            }
        }

        /// <summary>
        /// Raised only while Validate runs.
        /// </summary>
        private Flag validating = false;
        public virtual String Text
        {
            get { return _Value; }
            set
            {
                // Text set by a validation handler is stored directly. It is not journaled and
                // does not count as a user edit.
                if (validating.Value)
                {
                    SetValueInternal(value);
                }
                else if (this.enterTextAction != null)
                {
                    this.enterTextAction.OnExecute(value);
                }
                else
                {
                    SetValueInternal(value);
                }
                // The mark is set after the value is applied because SetValue clears it.
                // ValidationChange tells listeners that the text was edited.
                if (!validating.Value)
                {
                    NotifyValidationChange();
                    IsUserModified = true;
                }
            }
        }

        public event EventHandler ValueChanged;

        #region Implementation of IValidatingInputViewModel

        public event EventHandler<ValidationEventArgs> ValidateText;

        public event EventHandler ValidationChange;

        private void NotifyValidationChange()
        {
            if (ValidationChange != null)
            {
                ValidationChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns true when nothing handles ValidateText. When several handlers are attached, they
        /// share one argument object, so the last handler to set IsValid decides the result. The
        /// using block lowers the flag again even if a handler throws.
        /// </summary>
        public bool Validate()
        {
            using (new SetFlag(validating, true, true))
            {
                if (ValidateText != null)
                {
                    ValidationEventArgs e = new ValidationEventArgs();
                    ValidateText(this, e);
                    return e.IsValid;
                }
            }
            return true;
        }

        private IToolOptionsLabelViewModel _Label;
        public IToolOptionsLabelViewModel Label
        {
            get
            {
                return _Label;
            }
            private set
            {
                // Compared by reference. Only the constructor assigns it.
                if (_Label != value)
                {
                    _Label = value;
                    Notify("Label");
                }
            }
        }

        private bool _IsUserModified;
        public bool IsUserModified
        {
            get
            {
                return _IsUserModified;
            }
            private set
            {
                if (_IsUserModified != value)
                {
                    _IsUserModified = value;
                    Notify("IsUserModified");
                }
            }
        }

        private bool _HasConflicts;
        /// <summary>
        /// Set from outside the class. Bindings are notified only when the value actually changes.
        /// </summary>
        public bool HasConflicts
        {
            get
            {
                return _HasConflicts;
            }
            set
            {
                if (_HasConflicts != value)
                {
                    _HasConflicts = value;
                    Notify("HasConflicts");
                }
            }
        }

        private String _ConflictHint;
        public String ConflictHint
        {
            get
            {
                return _ConflictHint;
            }
            set
            {
                if (_ConflictHint != value)
                {
                    _ConflictHint = value;
                    Notify("ConflictHint");
                }
            }
        }

        // Property not used
        private bool _IsDefault;
        public bool IsDefault
        {
            get
            {
                // Always returns false, whatever _IsDefault holds.
                return false;
            }
            private set
            {
                if (_IsDefault != value)
                {
                    _IsDefault = value;
                    Notify("IsDefault");
                }
            }
        }

        private bool _ShowDefaultWatermark;
        /// <summary>
        /// The watermark flag and its text are stored for the view and notified only on change.
        /// </summary>
        public bool ShowDefaultWatermark
        {
            get
            {
                return _ShowDefaultWatermark;
            }
            set
            {
                if (_ShowDefaultWatermark != value)
                {
                    _ShowDefaultWatermark = value;
                    Notify("ShowDefaultWatermark");
                }
            }
        }


        private string _WatermarkDisplayText;
        public string WatermarkDisplayText
        {
            get
            {
                return _WatermarkDisplayText;
            }
            set
            {
                if (_WatermarkDisplayText != value)
                {
                    _WatermarkDisplayText = value;
                    Notify("WatermarkDisplayText");
                }
            }
        }
        private bool _ReadOnly;
        /// <summary>
        /// Stored for the view only. The Text setter does not check it.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
            set
            {
                if (_ReadOnly != value)
                {
                    _ReadOnly = value;
                    Notify("ReadOnly");
                }
            }
        }

        #endregion

        #region Implementation of IToolOptionsPreviewableViewModel

        public event ValidatingInputPreviewEvent OnPreview;
        public event EventHandler EnterPreview;
        public event EventHandler LeavePreview;

        private bool _Previewing;
        public bool Previewing
        {
            get
            {
                return _Previewing;
            }
            set
            {
                // Setting the same value raises nothing. On a change, OnPreview fires first with
                // Enter or Leave, followed by EnterPreview or LeavePreview to match the new value.
                if (_Previewing != value)
                {
                    _Previewing = value;
                    Notify("Previewing");

                    if (OnPreview != null)
                    {
                        OnPreview(this, value ? PreviewAction.Enter : PreviewAction.Leave);
                    }
                    if (value && EnterPreview != null)
                    {
                        EnterPreview(this, new EventArgs());
                    }
                    if (!value && LeavePreview != null)
                    {
                        LeavePreview(this, new EventArgs());
                    }
                }
            }
        }

        #endregion
    }
}
