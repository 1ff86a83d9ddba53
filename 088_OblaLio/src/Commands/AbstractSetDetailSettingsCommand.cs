/*
 * Changes detail settings on a window's object and, when asked, on the user defaults for future
 * documents, and journals itself as XML so that a replay can rebuild the same arguments. All
 * inputs travel in one SetDetailSettingsCommandArguments value. Apply reads the window's object
 * only when the window is complete, applies the override flag and then the settings to it, and
 * merges the settings into UserSettings.Default. Signature writes the arguments as XML, and
 * FromSignatureString reads that text back. TRACE is defined so that the Trace call in
 * FromSignatureString is compiled in.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    public abstract class AbstractSetDetailSettingsCommand : ICommand, ICommandBase, IJournalCommand
    {
        private SetDetailSettingsCommandArguments arguments;
        /// <summary>
        /// May be null. In that case WindowObject is null, and Apply can only update the defaults,
        /// because ApplyToCurrentObject then throws.
        /// </summary>
        private IInteractionWindow windowThatMightBeNull;

        public AbstractSetDetailSettingsCommand(IInteractionWindow window, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings, IUserDetailSettings userSettings)
            : this(window, new SetDetailSettingsCommandArguments(applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings, userSettings))
        {
        }

        public AbstractSetDetailSettingsCommand(IInteractionWindow window, SetDetailSettingsCommandArguments arguments)
        {
            this.arguments = arguments;
            windowThatMightBeNull = window;
        }

        private IInteractionWindow Window
        {
            get { return windowThatMightBeNull; }
        }

        private IEvaluation WindowObject
        {
            get
            {
                // Null when there is no window or it is not complete. A complete window is cast to
                // IHostWindow, and the cast throws if the window does not implement that
                // interface.
                if (windowThatMightBeNull == null || !windowThatMightBeNull.IsComplete)
                    return null;

                return ((IHostWindow)windowThatMightBeNull).Object;
            }
        }

        public string Name
        {
            get { return Resources.ChangeDetailSettingsCommandName; }
        }

        public void Prepare()
        {
        }

        private bool TryApplyOverride(IEvaluation eval)
        {
            // A null flag leaves the override state as it is and returns false. Otherwise true or
            // false is passed on to DetailSettingsHelper.
            if (!arguments.HasIndependentOverrideSettings.HasValue)
                return false;

            bool hasOverride = arguments.HasIndependentOverrideSettings.Value;
            return DetailSettingsHelper.TryApplyOverride(eval, hasOverride);
        }

        private bool TryApplySettings(IEvaluation windowObject)
        {
            if (arguments.UserSettings == null)
                return false;

            return DetailSettingsHelper.TryApplySettings(windowObject, arguments.UserSettings);
        }

        public virtual void Apply()
        {
            // Checks run in order: an incomplete window throws, then a deleted object throws, then
            // a missing object throws, the last only when ApplyToCurrentObject is set. The results
            // of the two Try calls are ignored.
            Argument.IsNotNull("arguments", arguments);

            IInteractionWindow window = Window;
            if (window != null && !window.IsComplete)
                throw Error.UnexpectedCaseException("incomplete window");

            IEvaluation windowObject = WindowObject;
            if (windowObject != null && windowObject.IsDeleted)
                throw Error.UnexpectedCaseException(string.Format("Deleted window object {0} for window {1}", windowObject, window));

            if (arguments.ApplyToCurrentObject)
            {
                if (windowObject == null)
                    throw Error.UnexpectedCaseException("null windowObject");

                TryApplyOverride(windowObject);
                TryApplySettings(windowObject);
            }

            // Defaults change only when settings are given, future documents are requested, and
            // UserDetailSettings.Equals finds them different from the stored ones. Equal settings
            // cause no copy and no save.
            if (arguments.UserSettings != null && arguments.ApplyToAllFutureDocuments && !UserDetailSettings.Equals(arguments.UserSettings, UserSettings.Default.DetailSettings))
            {
                // With no stored defaults yet, the result of CreateLocalCopy is stored; otherwise
                // the existing defaults object is updated in place by CopyFrom.
                if (UserSettings.Default.DetailSettings == null)
                    UserSettings.Default.DetailSettings = arguments.UserSettings.CreateLocalCopy();
                else
                    UserSettings.Default.DetailSettings.CopyFrom(arguments.UserSettings);

                // While a journal is running, the defaults change in memory but Save is not
                // called.
                if (!Session.Current.IsJournalRunning)
                    UserSettings.Default.Save();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            get
            {
                // Empty when there are no arguments; otherwise the arguments as namespace-free
                // XML, which FromSignatureString turns back into arguments.
                if (arguments == null)
                    return string.Empty;

                return XmlNoNamespaceWriter.ToXmlString<SetDetailSettingsCommandArguments>(arguments, null);
            }
        }

        public static SetDetailSettingsCommandArguments FromSignatureString(string journalString)
        {
            // Returns null for null or empty text and for text that raises an XmlException. Other
            // exception types are not caught.
            if (string.IsNullOrEmpty(journalString))
                return null;

            SetDetailSettingsCommandArguments result = null;
            try
            {
                XmlSerializer<SetDetailSettingsCommandArguments> serializer = new XmlSerializer<SetDetailSettingsCommandArguments>();
                // The three handlers are empty, so unknown attributes, elements and nodes in the
                // journaled XML trigger no action here.
                serializer.UnknownAttribute += serializer_UnknownAttribute;
                serializer.UnknownElement += serializer_UnknownElement;
                serializer.UnknownNode += serializer_UnknownNode;
                result = XmlNoNamespaceWriter.FromXmlString<SetDetailSettingsCommandArguments>(journalString, serializer);
            }
            catch (XmlException ex)
            {
                // The message includes the journal step being replayed, so a bad entry can be
                // found.
                Trace.WriteLine("Failed to parse DetailSettings at journal line " + JournalManager.Instance.JournalReplayingStepNumber.ToString() + "\n" + ex.Message);
            }
            return result;
        }

        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
        }

        private static void serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
        }

        private static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
