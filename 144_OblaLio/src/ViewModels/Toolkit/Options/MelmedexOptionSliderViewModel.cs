/*
 * Adapts the toolkit slider to the option interfaces and journal. Every Value change not made
 * through the int Value setter is journaled. That includes each step of a drag, replayed entries,
 * and both public SetValue overloads, which assign Value without setting _settingValue. A drag
 * raises ValueBeforeChange at its start and ValueChanging at each step. On release it journals the
 * final rounded value again and raises ValueChanged. A change outside a drag raises ValueChanged
 * directly.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Runtime.CompilerServices;

namespace OblaLio.ViewModels.Toolkit.Options
{
    /// <summary>
    /// Melmedex-based implementation of options using the <see cref="OptionSliderViewModel" /> class.
    /// </summary>
    internal class MelmedexOptionSliderViewModel : OptionSliderViewModel, ISliderOption<int>, IOverlayHelpId
    {
        #region Fields
        /// <summary>
        /// True only inside the int Value setter, which makes that setter the one path that neither
        /// journals nor raises events.
        /// </summary>
        private readonly Flag _settingValue = new Flag();

        /// <summary>
        /// Set only around DoJournalIn, so any Execute raised by this object's own journal write
        /// returns early.
        /// </summary>
        private readonly Flag _writingJournal = new Flag();

        private readonly JournalExecutableAction _journalAction;

        private readonly IHasIsActive _hasIsActive;

        private string _hint;

        private string _overlayHelpId;
        #endregion Fields

        #region Constructors
        public MelmedexOptionSliderViewModel(string journalActionName, IHasIsActive hasIsActive)
        {
            _hasIsActive = hasIsActive;
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
        }
        #endregion Constructors

        #region Events

        public event EventHandler ValueChanged;

        public event EventHandler ValueBeforeChange;

        public event EventHandler ValueChanging;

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

            // should only have one parameter
            if (e.Parameters.Length == 1)
            {
                string idString = e.Parameters[0];
                Value = Convert.ToDouble(idString);
            }
        }

        #endregion Event Handlers

        #region IOption

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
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
                        // On release the final value is journaled even though each step was
                        // already journaled. Example: a drag from 1 that reports 2 and then 3
                        // writes "2", "3" and then "3" again.
                        _journalAction.DoJournalIn(Math.Round(Value).ToString());
                    }

                    // Hook into the value changed event so we can record it in our undo action when it's committed.
                    this.ValueChanged?.Invoke(this, new System.EventArgs());
                }
            }

            // Checks if the value of the option has changed.
            if (propertyName == nameof(Value))
            {
                // Check if we're setting the value from code, otherwise record the journal action.
                if (!_settingValue.Value)
                {
                    using (var temp = new SetFlag(_writingJournal, true, true))
                    {
                        // The journal holds the value rounded to an integer, with midpoints to
                        // even, so replay assigns whole numbers.
                        _journalAction.DoJournalIn(Math.Round(Value).ToString());
                    }

                    if (Sliding)
                    {
                        this.ValueChanging?.Invoke(this, new System.EventArgs());
                    }
                    else
                    {
                        this.ValueChanged?.Invoke(this, new System.EventArgs());
                    }
                }
            }

            // The base notification goes out after this class's journal writes and events.
            base.OnPropertyChanged(propertyName);
        }

        int ISliderOption<int>.Minimum
        {
            // Rounds rather than truncates, so a Minimum of 2.6 reads as 3.
            get { return (int)Math.Round(Minimum); }
            set { Minimum = value; }
        }

        int ISliderOption<int>.Maximum
        {
            get { return (int)Math.Round(Maximum); }
            set { Maximum = value; }
        }

        int IValueOption<int>.Value
        {
            get { return (int)Math.Round(Value); }
            set
            {
                // Suppresses the journal entry and the value events for code-side assignments
                // through the interface.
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
                // A non-empty hint creates a new tooltip, and a null or empty hint removes it.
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
        /// Assigns Value without _settingValue, so the change is journaled and raises ValueChanged,
        /// or ValueChanging during a drag.
        /// </summary>
        public void SetValue(double value)
        {
            Value = value;
        }

        public void SetValue(int value)
        {
            Value = value;
        }
        #endregion IOption

        public void Dispose()
        {
        }
    }
}
