/*
 * Keeps a script group tied to the document of the window that was active when the group was made.
 * Update records new text, and a background compare thread copies the newest text into Code, marks
 * the document modified on the main thread, and saves when the set of referenced Parameters names
 * changes. Save prefixes the processed code with an API-version line and runs a store command on
 * the main thread against a window showing the same document. RenameParameter rewrites Parameters
 * references in the code, and equality takes the document into account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
    public class ScriptGroup : PublishedScript, IScriptGroup
    {
        /// <summary>
        /// Guards _compareAbort and the null check and thread start in Update.
        /// </summary>
        readonly Object _compareLock = new Object();
        readonly Object _latestLock = new Object();
        Thread _compareThread;
        bool _compareAbort;
        /// <summary>
        /// Holds the newest text passed to Update, read and written under _latestLock; the compare
        /// thread keeps looping until it has handled this value.
        /// </summary>
        string _latest;

        private string Latest
        {
            get
            {
                lock (_latestLock)
                {
                    return _latest;
                }
            }
            set
            {
                lock (_latestLock)
                {
                    _latest = value;
                }
            }
        }

        public IDocument Document { get; private set; }

        /// <summary>
        /// A group belongs to the document of the window active when it is made (none without a
        /// window), as GetScriptGroups reads it.
        /// </summary>
        public ScriptGroup(string name, string code, IPublishedScriptEnvironment environment)
            : base(name, code, environment)
        {
            Document = InteractionWindow.ActiveWindow?.Document;
        }
        
        public List<string> UsedParameters
        {
            get { return FindParameters(Code); }
        }

        public void RenameParameter(string oldName, string newName)
        {
            // Does nothing unless this group's document is the one shown in the active window.
            if (InteractionWindow.ActiveWindow == null || !ReferenceEquals(InteractionWindow.ActiveWindow.Document, Document)) return;

            // Each side must be a non-word character or a string edge, so with oldName a, the text
            // "Parameters.a + 1" matches but "Parameters.ab" does not.
            var pattern = "(?<=\\W|^)" + string.Format("Parameters.{0}", oldName) + "(?=\\W|$)";
            var s = Regex.Replace(Code, pattern,
                m => m.Value.Replace(string.Format("Parameters.{0}", oldName),
                                     string.Format("Parameters.{0}", newName)));
            Code = s;
            ((IStoredScriptEnvironment)ScriptEnvironment).UpdateCode(Code);
        }

        public override bool Save(bool formClosing = false)
        {
            try
            {
                // A null or removed document counts as saved and returns true without storing
                // anything.
                if (Document?.IsRemoved != false) return true;
                // Sets the abort flag when the form is closing, so the compare thread stops at its
                // next check.
                if (formClosing)
                {
                    lock (_compareLock)
                    {
                        _compareAbort = true;
                    }
                }
                string code;
                CodeLock.EnterReadLock();
                try
                {
                    code = ScriptEnvironment.ProcessCopy(Code);
                    // Example: with ApiVersion 3, the stored text begins with "#V3" and a newline,
                    // followed by the processed code.
                    code = $"#V{ScriptEnvironment.ApiVersion}\n" + code;
                }
                finally
                {
                    CodeLock.ExitReadLock();
                }
                // Windows are matched by the document's RuntimeKey; if no window shows the
                // document, nothing is stored, but the save still returns true.
                var window = InteractionWindow.AllWindows
                    .FirstOrDefault((IInteractionWindow w) => w.Document.RuntimeKey == Document.RuntimeKey);
                if (window == null) return true;
                ScriptHelper.ExecuteAllOnMainThread(() =>
                    Session.Current.ExecuteCommand(new StoreScriptGroupCommand(window, window.RootContext, Name, code)));
                return true;
            }
            catch (Exception e)
            {
                // Failures are shown as a warning and returned as false instead of being thrown.
                ScriptEnvironment.WarningMessage(e.Message);
                return false;
            }
        }

        public override string Type => "Group";

        /// <summary>
        /// Only records the text and makes sure a compare thread exists, so Code may still hold the
        /// earlier text when this method returns.
        /// </summary>
        public override bool Update(string code)
        {
            Latest = code;
            lock (_compareLock)
            {
                if (_compareThread == null)
                {
                    StartCompareThread();
                }
            }
            return true;
        }

        private void StartCompareThread()
        {
            var someCode = Latest;
            _compareThread = new Thread(() =>
            {
                while (true)
                {
                    lock (_compareLock)
                    {
                        if (_compareAbort) break;
                    }
                    // Text that equals the current Code is not applied again, but it still goes
                    // through the Latest check below.
                    if (someCode != Code)
                    {
                        var oldParameters = new HashSet<string>(FindParameters(Code));
                        var newParameters = new HashSet<string>(FindParameters(someCode));
                        Code = someCode;
                        ScriptHelper.ExecuteAllOnMainThread(new Task(() => Document.SetModified()));
                        // Example: changing Parameters.a to Parameters.b changes the set and
                        // triggers a save, while repeating or reordering Parameters.a does not,
                        // because sets ignore order and duplicates.
                        if (!oldParameters.SetEquals(newParameters))
                        {
                            Save(false);
                        }
                    }
                    // The thread exits only if the text it just handled is still the newest;
                    // otherwise it takes the newer text and loops, skipping any intermediate
                    // updates.
                    lock (_latestLock)
                    {
                        lock (_compareThread)
                        {
                            if (someCode == Latest)
                            {
                                _compareThread = null;
                                break;
                            }

                            someCode = Latest;
                        }
                    }
                }
            });
            _compareThread.Start();
        }

        static List<string> FindParameters(string code)
        {
            if (string.IsNullOrEmpty(code))
                return new List<string>();
            var results = new List<string>();
            // Collects each Parameters.name occurrence in order, duplicates included;
            // "Parameters.x + Parameters.x" yields x twice.
            for (Match m = Regex.Match(code, @"Parameters\.\w+"); m.Success; m = m.NextMatch())
            {
                results.Add(m.Value.Replace("Parameters.", string.Empty));
            }
            return results;
        }

        #region Equality

        protected bool Equals(ScriptGroup other)
        {
            // The document is part of equality, so groups with the same name and code in different
            // documents are not equal.
            return string.Equals(Name, other.Name) && string.Equals(Code, other.Code) && Equals(Document, other.Document);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ScriptGroup)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (Name != null ? Name.GetHashCode() : 0) * 397 ^ (Code != null ? Code.GetHashCode() : 0) ^ (Document != null ? Document.GetHashCode() : 0);
            }
        }
        #endregion
    }
}
