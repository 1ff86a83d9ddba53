/*
 * Holds a slider's minimum, maximum and value, plus an Infinite mode. A drag begins with
 * BeginSlide, which raises ValueBeforeChange. Each distinct value then raises ValueChanging.
 * EndSlide either sends the final value to the journal as text or finishes directly through
 * OnEndSlide. OnEndSlide raises ValueChanged and, when Infinite is set, silently resets the value
 * to default(T). A journal replay runs the whole begin, set and end sequence from its single
 * parameter.
 */
using System;
using System.ComponentModel;
using System.Windows;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xsd;


namespace OblaLio.ViewModels.Options
{
    /// <summary>
    /// View Model for a simple Slider
    /// </summary>
    internal class ToolOptionsSliderViewModel<T> : ToolOptionsBaseViewModel, IToolOptionsSliderViewModel<T>, ISliderOption<T>
       where T : IEquatable<T>
    {
        /// <summary>
        /// The events are raised in this order: ValueBeforeChange once per slide, ValueChanging on
        /// every distinct value, and ValueChanged once when the slide ends.
        /// </summary>
        public event EventHandler ValueBeforeChange;
        public event EventHandler ValueChanging;
        public event EventHandler ValueChanged;

        private readonly JournalExecutableAction journalAction;
        /// <summary>
        /// This and journalAction stay null when the xsd constructor is used.
        /// </summary>
        private readonly IHasIsActive hasIsActive;

        #region objects
        private T _Minimum;
        private T _Maximum;
        private T _Value;
        private bool _Infinite;
        #endregion

        /// <summary>
        /// Make a new slider view model
        /// </summary>
        public ToolOptionsSliderViewModel(CT_Slider xsd)
           : base(xsd.UICommand)
        {
        }

        /// <summary>
        /// A slider with no UI command of its own: each slide is journaled under journalActionName
        /// and replayed only while hasIsActive is active.
        /// </summary>
        public ToolOptionsSliderViewModel(string journalActionName, IHasIsActive hasIsActive)
        {
            this.hasIsActive = hasIsActive;
            this.journalAction = new JournalExecutableAction(journalActionName);
            this.journalAction.Execute += journalAction_Execute;
        }

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (journalAction != null)
                {
                    journalAction.Execute -= journalAction_Execute;
                }
            }
        }

        #endregion Disposal

        private void journalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!hasIsActive.IsActive)
            {
                return;
            }

            if (e.Parameters.Length == 1)
            {
                String value = e.Parameters[0];
                // BeginSlide is called only if no slide is in progress, so a drag the view already
                // began is not announced twice.
                if (!isSliding) { BeginSlide(); }
                // The text comes from Value.ToString() in EndSlide and is parsed back with T's
                // TypeDescriptor converter.
                T converted = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(value);
                // ValueChanging is raised only if the replayed value differs, but the slide is
                // always ended.
                if (!Value.Equals(converted)) { Value = converted; } OnEndSlide();
            }
        }

        public T Minimum
        {
            get { return _Minimum; }
            set
            {
                if (!_Minimum.Equals(value))
                {
                    _Minimum = value;
                    Notify("Minimum");
                }
            }
        }

        public T Maximum
        {
            get { return _Maximum; }
            set
            {
                if (!_Maximum.Equals(value))
                {
                    _Maximum = value;
                    Notify("Maximum");
                }
            }
        }

        public virtual T Value
        {
            get { return _Value; }
            set
            {
                // Raises ValueChanging on every real change. ValueChanged is raised only when the
                // slide ends.
                if (!_Value.Equals(value))
                {
                    _Value = value;
                    Notify("Value");
                    if (ValueChanging != null)
                    {
                        ValueChanging(this, new EventArgs());
                    }
                }
            }
        }

        public bool Infinite
        {
            get { return _Infinite; }
            set
            {
                if (_Infinite != value)
                {
                    _Infinite = value;
                    Notify("Infinite");
                }
            }
        }

        /// <summary>
        /// Set by BeginSlide and cleared by OnEndSlide.
        /// </summary>
        private bool isSliding;
        public void BeginSlide()
        {
            isSliding = true;
            if (ValueBeforeChange != null)
            {
                ValueBeforeChange(this, new EventArgs());
            }
        }

        private void OnEndSlide()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
            // The value is reset after ValueChanged, so handlers still see the slid value. For an
            // int slider the value then returns to 0, and because SetValue is used, no
            // ValueChanging is raised.
            if (Infinite)
            {
                T result = default(T);
                SetValue(result);
            }

            isSliding = false;
        }

        public void EndSlide()
        {
            if (journalAction != null)
            {
                // With a journal action, the slide is not finished here. The value text is handed
                // to the journal instead.
                journalAction.OnExecute(this.Value.ToString());
            }
            else
            {
                OnEndSlide();
            }
        }

        public void SetValue(T value)
        {
            // Notifies bindings only, without raising any slider events.
            if (!_Value.Equals(value))
            {
                _Value = value;
                Notify("Value");
            }
        }
    }
}
