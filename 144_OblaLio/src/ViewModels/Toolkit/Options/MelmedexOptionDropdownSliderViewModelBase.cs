/*
 * Adapts the toolkit's dropdown slider to the program's option interfaces and journal so that a
 * drag acts like a push button. When the drag ends, the rounded value is journaled, ValueChanged
 * fires and the value snaps back to zero. Property changes pass through the overridable
 * DoPropertyChanged before the base class raises them, so a subclass can replace the event logic.
 * _settingValue marks values set from code, which skip journaling and events. _writingJournal
 * marks this object's own journal writes. Journal replay applies only while the IHasIsActive owner
 * is active.
 */
using System;

namespace OblaLio.ViewModels.Toolkit.Options
{
    using OblaLio.Journal;
    using OblaLio.UserInterface;

    using Melmedex.Toolkit.Wpf.ViewModels.Options;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Melmedex-based implementation of options using the <see cref="OptionDropdownSliderViewModel" /> class.
    /// </summary>
    internal class MelmedexOptionDropdownSliderViewModelBase : OptionDropdownSliderViewModel, ISliderOption<int>, IOverlayHelpId
    {
        #region Fields
        /// <summary>
        /// Set while SetValue or the int Value setter assigns Value, so DoPropertyChanged ignores
        /// that change.
        /// </summary>
        protected readonly Flag _settingValue = new Flag();
        /// <summary>
        /// Set only around each DoJournalIn call, so any Execute raised by that write is not
        /// replayed back into Value.
        /// </summary>
        protected readonly Flag _writingJournal = new Flag();
        protected readonly JournalExecutableAction _journalAction;
        protected readonly IHasIsActive _hasIsActive;
        private string _hint;
        private string _overlayHelpId;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The Execute subscription lasts for the object's lifetime, and it is what feeds journal
        /// replay into Value.
        /// </summary>
        public MelmedexOptionDropdownSliderViewModelBase(string journalActionName, IHasIsActive hasIsActive)
        {
            _hasIsActive = hasIsActive;
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
        }
        #endregion Constructors

        #region Events

        public virtual event EventHandler ValueChanged;

        public virtual event EventHandler ValueBeforeChange;

        public virtual event EventHandler ValueChanging;

        #endregion Events

        #region Event Handlers
        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!_hasIsActive.IsActive)
                return;

            if (_writingJournal.Value)
            {
                return;
            }

            if (e.Parameters.Length == 1)
            {
                string idString = e.Parameters[0];
                Value = Convert.ToDouble(idString);
            }
        }

        #endregion Event Handlers

        #region IOption

        /// <summary>
        /// DoPropertyChanged runs first, so this class's events fire before bindings see
        /// PropertyChanged.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            DoPropertyChanged(propertyName);
            base.OnPropertyChanged(propertyName);
        }

        protected virtual void DoPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(Sliding))
            {
                if (Sliding)
                {
                    // Record the value before the change started.
                    this.ValueBeforeChange?.Invoke(this, new System.EventArgs());
                }
                else if (!Sliding)
                {
                    // Record journal when sliding completes.
                    using (var temp = new SetFlag(_writingJournal, true, true))
                    {
                        // Math.Round rounds midpoints to even. Example: 2.5 is journaled as "2"
                        // and 3.5 as "4".
                        _journalAction.DoJournalIn(Math.Round(Value).ToString());
                    }

                    // Hook into the value changed event so we can record it in our undo action when it's committed.
                    this.ValueChanged?.Invoke(this, new System.EventArgs());

                    // Snap back to zero to indicate that it simulates a push button. 
                    SetValue(0);
                }
            }

            // Checks if the value of the option has changed.  This only fires AFTER the value is commited using the Sliding flag. 
            if (propertyName == nameof(Value))
            {
                // Check if we're setting the value from code, otherwise record the journal action.
                if (!_settingValue.Value)
                {
                    // During a drag, each step raises only ValueChanging, with no journal entry. A
                    // change outside a drag raises ValueBeforeChange after the value has already
                    // changed, then journals and raises ValueChanged.
                    if (Sliding)
                    {
                        this.ValueChanging?.Invoke(this, new System.EventArgs());
                    }
                    else
                    {
                        // Record the value before the change started.
                        this.ValueBeforeChange?.Invoke(this, new System.EventArgs());

                        // Journal option change actions.
                        using (var temp = new SetFlag(_writingJournal, true, true))
                        {
                            _journalAction.DoJournalIn(Math.Round(Value).ToString());
                        }
                        this.ValueChanged?.Invoke(this, new System.EventArgs());
                    }
                }
            }
        }

        int ISliderOption<int>.Minimum
        {
            // The cast truncates, so 2.9 gives 2, while the int Value getter rounds.
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        int ISliderOption<int>.Maximum
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        int IValueOption<int>.Value
        {
            // Rounds to the nearest integer. The setter goes through _settingValue, so it produces
            // no journal entry or events.
            get { return (int)Math.Round(Value); }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    Value = value;
                }
            }
        }

        public string Hint
        {
            get => _hint;
            set
            {
                // A non-empty hint creates a new tooltip, and a null or empty hint removes it. An
                // unchanged hint leaves the tooltip as it is.
                if (_hint != value)
                {
                    _hint = value;
                    if (!string.IsNullOrEmpty(_hint))
                    {
                        ToolTip = new MelmedexOptionToolTipViewModel()
                        {
                            Text = _hint,
                        };
                    }
                    else
                    {
                        ToolTip = null;
                    }

                }
            }
        }

        public string OverlayHelpId
        {
            get => _overlayHelpId;
            set
            {
                _overlayHelpId = value;
            }
        }


        public string CommandName => null;

        /// <summary>
        /// Code-side assignment: the _settingValue flag suppresses journaling and all three value
        /// events.
        /// </summary>
        public void SetValue(double value)
        {
            using (new SetFlag(_settingValue, true, true))
            {
                Value = value;
            }
        }

        public void SetValue(int value)
        {
            using (new SetFlag(_settingValue, true, true))
            {
                Value = value;
            }
        }
        #endregion IOption

        public void Dispose()
        {
        }
    }
}
