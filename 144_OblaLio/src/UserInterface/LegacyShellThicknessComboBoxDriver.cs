/*
 * Drives a mini-toolbar combo box that edits a shell thickness length. Validate checks the typed
 * text, then ApplyValue passes it to a journal action registered in the constructor. That action's
 * Execute handler parses the length, stores it in offset and raises OffsetChanged. The action
 * stays registered with the journal action manager until Dispose removes it. Length text is parsed
 * and formatted through the window's root context.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class LegacyShellThicknessComboBoxDriver : MiniToolbarComboBoxDriver
    {
        #region Private Methods (2) 

        /// <summary>
        /// Needs at least one parameter and throws ArgumentException otherwise. Text that does not
        /// parse as a length is ignored without a message, leaving offset and listeners untouched.
        /// </summary>
        private void shellThicknessJournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                if (e.Parameters.Length < 1)
                {
                    throw new ArgumentException(string.Format(Resources.NumberArgumentsException, 1, e.Parameters.Length));
                }

                double parsed;
                if (Length.Parse(e.Parameters[0], Window.RootContext, out parsed))
                {
                    this.offset = parsed;
                    this.OnOffsetChanged(EventArgs.Empty);
                }
                return;
            }
        }

#pragma warning disable 67
        /// <summary>
        /// Raised only from the journal handler; setting Offset directly does not raise it.
        /// </summary>
        public EventHandler OffsetChanged;

        protected override bool Enabled
        {
            get
            {
                return true;
            }
        }
#pragma warning restore 67


        /// <summary>
        /// Offers no preset entries, so only typed values reach the box.
        /// </summary>
        protected override string[] Items
        {
            get
            {
                return new string[0];
            }
        }


        protected override string InitialValue
        {
            get
            {
                return Length.Format(this.offset, Window.RootContext);
            }
        }

        protected override void ApplyValue(string value)
        {
            this.shellThicknessJournalAction.OnExecute(value);
        }

        /// <summary>
        /// Empty text is rejected with no message. Unparseable or zero-length values are rejected
        /// with a status report. Zero is tested within length accuracy, so a tiny nonzero value is
        /// refused as well.
        /// </summary>
        protected override bool Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;

            double dimension;
            if (!Length.Parse(value, Window.RootContext, out dimension))
            {
                Session.Current.StatusQueue.ReportStatus(
                    string.Format(Resources.ErrorSettingOffsetValue, value), EmptyCollection<IEvaluation>.Default);
                return false;
            }

            if (Accuracy.LengthIsZero(dimension))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.ValueMustBeNonZero, EmptyCollection<IEvaluation>.Default);
                return false;
            }

            return true;
        }

        #endregion Private Methods 


        #region Protected Methods (1) 

        /// <summary>
        /// Removal happens only on explicit disposal. The finally block makes base disposal run
        /// even if removing the journal action throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    JournalManager.Instance.JournalActionManager.Remove(this.shellThicknessJournalAction);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion Protected Methods 


        #region Public Properties (1) 

        public double Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }

        #endregion Public Properties 


        #region Private Fields (3) 

        /// <summary>
        /// The name under which the action is registered with the journal.
        /// </summary>
        private const string ShellThicknessActionName = "ShellThicknessEDIT_CMD";

        private readonly OblaLio.Journal.JournalExecutableAction shellThicknessJournalAction;

        private double offset;

        public LegacyShellThicknessComboBoxDriver(int windowId, double offset)
            : base(windowId, "EditShellThickness")
        {
            this.offset = offset;
            // ApplyValue does its work through this action, so it runs when recorded.
            this.shellThicknessJournalAction = new JournalExecutableAction(ShellThicknessActionName);
            this.shellThicknessJournalAction.Execute += new JournalActionEventHandler(shellThicknessJournalAction_Execute);
            JournalManager.Instance.JournalActionManager.Add(this.shellThicknessJournalAction);
        }

        #endregion Private Fields 


        #region Private Methods (1) 

        private void OnOffsetChanged(EventArgs e)
        {
            if (this.OffsetChanged != null)
            {
                this.OffsetChanged(this, e);
            }
        }

        #endregion Private Methods 

    }
}
