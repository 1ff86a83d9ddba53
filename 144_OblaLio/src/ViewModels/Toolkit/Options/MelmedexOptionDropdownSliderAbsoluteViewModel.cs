using System;

namespace OblaLio.ViewModels.Toolkit.Options
{
    using OblaLio.Journal;
    using OblaLio.UserInterface;

    using Melmedex.Toolkit.Wpf.ViewModels.Options;

    /// <summary>
    /// Melmedex-based implementation of options using the <see cref="OptionDropdownSliderViewModel" /> class.
    /// </summary>
    internal class MelmedexOptionDropdownSliderAbsoluteViewModel : MelmedexOptionDropdownSliderViewModelBase
    {
        #region Constructors

        public MelmedexOptionDropdownSliderAbsoluteViewModel(string journalActionName, IHasIsActive hasIsActive)
            : base(journalActionName, hasIsActive)
        { } 

        #endregion Constructors

        #region Events

        /// <summary>
        /// These override the base's virtual field-like events, so this class keeps its own handler
        /// lists. Its DoPropertyChanged raises them itself and does not call the base version.
        /// </summary>
        public override event EventHandler ValueChanged;

        public override event EventHandler ValueBeforeChange;

        public override event EventHandler ValueChanging;

        #endregion Events

        #region IOption
        /// <summary>
        /// Unlike the base, this keeps the value after a drag ends instead of snapping back to
        /// zero, so the slider acts as an absolute setting.
        /// </summary>
        protected override void DoPropertyChanged(string propertyName)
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
                        // The journal gets the rounded value, half to even: 3.6 is written as "4"
                        // and 2.5 as "2". The flag makes JournalAction_Execute ignore anything
                        // raised while this entry is written.
                        _journalAction.DoJournalIn(Math.Round(Value).ToString());
                    }

                    // Hook into the value changed event so we can record it in our undo action when it's committed.
                    this.ValueChanged?.Invoke(this, new System.EventArgs());
                }
            }

            // Checks if the value of the option has changed.  This only fires AFTER the value is commited using the Sliding flag. 
            if (propertyName == nameof(Value))
            {
                // Changes made through the flagged int setter are neither journaled nor reported.
                if (!_settingValue.Value)
                {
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
        #endregion IOption
    }
}
