using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Runtime.CompilerServices;

namespace OblaLio.ViewModels.Toolkit.Options
{
    /// <summary>
    /// Melmedex-based implementation of options using the <see cref="OptionRangeSliderViewModel" /> class.
    /// </summary>
    internal class MelmedexOptionRangeSliderViewModel : OptionRangeSliderViewModel, IRangeSliderOption<int>
    {
        #region Fields
        private readonly Flag _settingValue = new Flag();
        private readonly Flag _writingJournal = new Flag();
        private readonly JournalExecutableAction _journalAction;
        private readonly IHasIsActive _hasIsActive;
        private string _hint;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The range slider journals its low and high values under journalActionName and replays
        /// them only while hasIsActive is active (as MelmedexOptionSliderViewModel).
        /// </summary>
        public MelmedexOptionRangeSliderViewModel(string journalActionName, IHasIsActive hasIsActive)
        {
            _hasIsActive = hasIsActive;
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// Root range value
        /// </summary>
        public event EventHandler ValueChanged;
        public event EventHandler ValueBeforeChange;
        public event EventHandler ValueChanging;

        /// <summary>
        /// Low value
        /// </summary>
        public event EventHandler LowValueChanged;
        public event EventHandler LowValueBeforeChange;
        public event EventHandler LowValueChanging;

        /// <summary>
        /// High value
        /// </summary>
        public event EventHandler HighValueChanged;
        public event EventHandler HighValueBeforeChange;
        public event EventHandler HighValueChanging;

        #endregion Events

        #region Event Handlers
        /// <summary>
        /// Replay writes only LowValue. A single parameter is always taken as the low end.
        /// </summary>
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
                // This assignment is not flagged as from code, so the replay is journaled and
                // raises the LowValue events again.
                LowValue = Convert.ToDouble(idString);
            }
        }

        #endregion Event Handlers

        #region IOption

        /// <summary>
        /// At drag start, ValueBeforeChange is raised if it has subscribers, otherwise
        /// ValueChanging. At release, LowValue is journaled and ValueChanged is raised.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(Sliding))
            {
                if (Sliding && this.ValueBeforeChange != null)
                {
                    // Record the value before the change started.
                    this.ValueBeforeChange?.Invoke(this, new System.EventArgs());
                }
                else if (Sliding)
                {
                    this.ValueChanging?.Invoke(this, new System.EventArgs());
                }
                else if (!Sliding)
                {
                    // Record journal when sliding completes.
                    using (var temp = new SetFlag(_writingJournal, true, true))
                    {
                        // LowValue is journaled rounded, matching what replay assigns.
                        _journalAction.DoJournalIn(Math.Round(LowValue).ToString());
                    }

                    // Hook into the value changed event so we can record it in our undo action when it's committed.
                    this.ValueChanged?.Invoke(this, new System.EventArgs());
                }
            }

            // Low and high changes write to the same journal action, so an entry does not record
            // which end moved.
            if (propertyName == nameof(LowValue))
            {
                // Check if we're setting the value from code, otherwise record the journal action.
                if (!_settingValue.Value)
                {
                    // During a drag, LowValueBeforeChange is raised on every low change, not only
                    // at the drag's start.
                    if (Sliding)
                    {
                        // Record the value before the change started.
                        this.LowValueBeforeChange?.Invoke(this, new System.EventArgs());
                    }

                    using (var temp = new SetFlag(_writingJournal, true, true))
                    {
                        // Rounded half to even, so 4.5 is journaled as "4".
                        _journalAction.DoJournalIn(Math.Round(LowValue).ToString());
                    }

                    if (Sliding)
                    {
                        this.LowValueChanging?.Invoke(this, new System.EventArgs());
                    }
                    else
                    {
                        this.LowValueChanged?.Invoke(this, new System.EventArgs());
                    }
                }
            }

            // Checks if the value of the option has changed.
            if (propertyName == nameof(HighValue))
            {
                // Check if we're setting the value from code, otherwise record the journal action.
                if (!_settingValue.Value)
                {
                    // During a drag, HighValueBeforeChange is raised on every high change.
                    if (Sliding)
                    {
                        // Record the value before the change started.
                        this.HighValueBeforeChange?.Invoke(this, new System.EventArgs());
                    }
                    using (var temp = new SetFlag(_writingJournal, true, true))
                    {
                        _journalAction.DoJournalIn(Math.Round(HighValue).ToString());
                    }

                    if (Sliding)
                    {
                        this.HighValueChanging?.Invoke(this, new System.EventArgs());
                    }
                    else
                    {
                        this.HighValueChanged?.Invoke(this, new System.EventArgs());
                    }
                }
            }

            base.OnPropertyChanged(propertyName);
        }

        int IRangeSliderOption<int>.Minimum
        {
            get { return (int)Math.Round(Minimum); }
            set { Minimum = value; }
        }

        int IRangeSliderOption<int>.Maximum
        {
            get { return (int)Math.Round(Maximum); }
            set { Maximum = value; }
        }

        /// <summary>
        /// The int interface setters are flagged as from code, so they skip journaling and events.
        /// </summary>
        int IRangeSliderOption<int>.HighValue
        {
            get { return (int)Math.Round(HighValue); }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    HighValue = value;
                }
            }
        }

        int IRangeSliderOption<int>.LowValue
        {
            get { return (int)Math.Round(LowValue); }
            set
            {
                using (new SetFlag(_settingValue, true, true))
                {
                    LowValue = value;
                }
            }
        }

        public string Hint
        {
            get => _hint;
            set
            {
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

        public string CommandName => null;

        /// <summary>
        /// SetLowValue and SetHighValue do not set _settingValue, so changes made through them are
        /// journaled and raise events as user changes.
        /// </summary>
        public void SetLowValue(double value)
        {
            LowValue = value;
        }

        public void SetHighValue(double value)
        {
            HighValue = value;
        }

        /// <summary>
        /// The cast truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2.
        /// </summary>
        public void SetValue(double value)
        {
            this.Value = (int)value;
        }

        public void SetLowValue(int value)
        {
            LowValue = value;
        }

        public void SetHighValue(int value)
        {
            HighValue = value;
        }

        public void SetValue(int value)
        {
            this.Value = value;
        }

        /// <summary>
        /// A plain auto-property with no change notification. OnPropertyChanged does not read it.
        /// </summary>
        public int Value { get; set; }

        #endregion IOption

        public void Dispose()
        {
        }
    }
}
