/*
 * Holds a published script button's code, hint, image, tab and group names and protection flag,
 * and writes them to a per-name file in the application-data "Published Scripts" folder. Update
 * records changed code by setting a countdown of 3 and, when no thread is running, starts a thread
 * that ticks once a second and calls Save when the countdown reaches 1. Each further change resets
 * the countdown to 3, so the write waits for about three quiet seconds. A form-closing Save sets
 * an abort flag that ends the countdown thread at its next tick. BackupFile copies or moves the
 * file into a Backup subfolder under a time-stamped name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using OblaLio.UserInterface;
using System.Drawing;
using OblaLio.Scripting;

namespace OblaLio.Scripting
{
    public partial class ScriptButton : PublishedScript, IScriptButton
    {
        /// <summary>
        /// Guards _saveCounter, _saveThread and _saveAbort, which callers of Update and Save share
        /// with the countdown thread.
        /// </summary>
        readonly object _saveLock = new object();
        /// <summary>
        /// 0 means no unsaved change is pending; Update sets it to 3, and the thread lowers it once
        /// per second.
        /// </summary>
        int _saveCounter = 0;
        /// <summary>
        /// Null when no countdown thread is running; Update starts a thread only in that case.
        /// </summary>
        Thread _saveThread = null;
        /// <summary>
        /// Set by a form-closing Save, after which the countdown thread leaves its loop at the next
        /// tick without saving.
        /// </summary>
        bool _saveAbort = false;

        /// <summary>
        /// Fixed at construction from the name; Save writes here, and BackupFile and
        /// RemoveSecureScript derive their paths from it.
        /// </summary>
        readonly string _filePath;

        /// <summary>
        /// These keys are read from the constructor's attributes and written by Save, so a saved
        /// file carries the same names back in.
        /// </summary>
        const string TabName_key = "TabName";
        const string GroupName_key = "GroupName";

        public const string Protected_key = "Protected";
        public const string RemovingScriptAttribute = "RemovingScript";

        const string _pine8I3tuna = "<password-placeholder>";

        /// <summary>
        /// Builds the roaming application-data folder, with a subfolder chosen by IsDisco and then
        /// "Published Scripts", and creates it when missing so callers can write into it at once.
        /// </summary>
        internal static string GetScriptButtonDir()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (ApplicationHelper.Instance.IsDisco)
                dir = dir + System.IO.Path.DirectorySeparatorChar + @"Discovery";
            else
                dir = dir + System.IO.Path.DirectorySeparatorChar + @"OblaLio";

            string path = System.IO.Path.Combine(dir, @"Published Scripts");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        /// <summary>
        /// Same root as GetScriptButtonDir with a Backup subfolder added; CreateDirectory also
        /// creates "Published Scripts" if that does not exist yet.
        /// </summary>
        internal static string GetScriptButtonBackupDir()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (ApplicationHelper.Instance.IsDisco)
                dir = dir + System.IO.Path.DirectorySeparatorChar + @"Discovery";
            else
                dir = dir + System.IO.Path.DirectorySeparatorChar + @"OblaLio";

            string path = System.IO.Path.Combine(dir, @"Published Scripts", @"Backup");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        /// <summary>
        /// A new published script (the editor's "create tool"), kept in a file of its name in the published
        /// scripts folder (written by the first Save). Attributes the caller gives set the tab and group
        /// names and the protection; a button without an image shows the tool button icon.
        /// </summary>
        public ScriptButton(string name, string hint, Image image, string code, IPublishedScriptEnvironment environment, Image toolButtonIcon, Dictionary<string, object> attributes)
            : base(name, code, environment)
        {
            // The name is used as the file name as given, so two buttons with the same name share
            // one file.
            _filePath = Path.Combine(GetScriptButtonDir(), name + (ApplicationHelper.Instance.IsDisco ? ".dscript" : ".scscript"));
            Hint = hint;
            // A null image falls back to the tool button icon.
            Image = image ?? toolButtonIcon;
            ReadAttributes(attributes);
        }

        private void ReadAttributes(Dictionary<string, object> attributes)
        {
            // A missing key, or a value that is not a string, leaves TabName null.
            TabName = GetAttribute(attributes, TabName_key) as string;
            GroupName = GetAttribute(attributes, GroupName_key) as string;
            // A missing, null or non-bool value gives false.
            IsProtected = GetAttribute(attributes, Protected_key) as bool? ?? false;
        }

        /// <summary>
        /// A null dictionary and a missing key both give null, so callers treat them like a stored
        /// null.
        /// </summary>
        private static object GetAttribute(Dictionary<string, object> attributes, string key)
        {
            object value;
            return attributes != null && attributes.TryGetValue(key, out value) ? value : null;
        }

        public override bool Save(bool formClosing = false)
        {
            lock (_saveLock)
            {
                // On form close, the abort flag stops any countdown thread, and with a counter of
                // 0 nothing has changed since the last write, so the write is skipped.
                if (formClosing)
                {
                    _saveAbort = true;
                    if (_saveCounter == 0)
                        return true;
                }
                // Cleared before the write, so an Update that arrives during the write (setting 3)
                // shows up in the check below.
                _saveCounter = 0;
            }
            // The code and attributes are captured once here, outside the lock, for the write.
            string code = Code;
            Dictionary<string, object> attributes = new Dictionary<string, object>
            {
                { "Name", Name },
                { "Hint", Hint },
                { "Image", Image },
                { TabName_key, TabName },
                { GroupName_key, GroupName },
                { Protected_key, IsProtected }
            };
            // The write goes through ScriptHelper.ExecuteAllOnMainThread because Save can also be
            // called from the countdown thread.
            ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.ScriptingContext.ScriptFileManager.SaveFile(_filePath, code, attributes, ScriptEnvironment as IScriptEnvironment, false));
            lock (_saveLock)
            {
                // An Update made during the write starts a fresh countdown; the calling thread
                // exits its loop after Save returns. Otherwise the thread reference is cleared so
                // the next Update starts one.
                if (_saveCounter > 0 && !formClosing)
                    StartSaveThread();
                else
                    _saveThread = null;
            }
            return true;
        }

        /// <summary>
        /// Returns the script's own path once a backup is made, or null when the script file does
        /// not exist. With remove true, the file is moved out of the published folder.
        /// </summary>
        public string BackupFile(bool remove)
        {
            // If the Script is Protected, its secured script first has to be removed
            if (IsProtected)
                RemoveSecureScript();

            if (!File.Exists(_filePath))
                return null;

            // The hh-mm-ss-tt stamp has one second resolution, so a numbered suffix keeps two
            // backups within the same second apart.
            string file = Path.GetFileNameWithoutExtension(_filePath) + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + Path.GetExtension(_filePath);
            string target = Path.Combine(GetScriptButtonBackupDir(), file);
            // For "Tool.scscript" the first try is "Tool" + stamp + ".scscript"; if that is taken,
            // "_1" is added after the stamp, then "_2", and so on.
            for (int i = 1; File.Exists(target); i++)
                target = Path.Combine(GetScriptButtonBackupDir(), Path.GetFileNameWithoutExtension(file) + "_" + i + Path.GetExtension(file));
            if (remove == false)
                File.Copy(_filePath, target);
            else
                File.Move(_filePath, target);

            // This is the original location, not the backup's path.
            return _filePath;
        }

        /// <summary>
        /// Moves the ".pdscript" file that sits beside the script into the backup folder under a
        /// time-stamped name, and does nothing when that file is absent.
        /// </summary>
        private void RemoveSecureScript()
        {
            string fileName = Path.GetFileNameWithoutExtension(_filePath);
            string securedFile = Path.Combine(GetScriptButtonDir(), fileName + ".pdscript");
            if (!File.Exists(securedFile))
                return;

            string file = Path.GetFileNameWithoutExtension(securedFile) + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + Path.GetExtension(securedFile);
            File.Move(securedFile, Path.Combine(GetScriptButtonBackupDir(), file));
        }


        public override string Type
        {
            get { return "Button"; }
        }

        /// <summary>
        /// The code is stored even when unchanged; only a real change schedules a save.
        /// </summary>
        public override bool Update(string code)
        {
            string original = Code;
            Code = code;
            if (original == code)
                return true;
            lock (_saveLock)
            {
                // Resetting to 3 on every change pushes an already-running countdown back to a
                // full three seconds.
                _saveCounter = 3;
                if (_saveThread == null)
                    StartSaveThread();
            }
            return true;
        }

        /// <summary>
        /// Both callers hold _saveLock when they call this. From 3, the first tick lowers the count
        /// to 2, the second to 1, and the third sees 1 and saves, about three seconds after the
        /// last change.
        /// </summary>
        void StartSaveThread()
        {
            _saveCounter = 3;
            _saveThread = new Thread(delegate ()
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    bool save = false;
                    lock (_saveLock)
                    {
                        if (_saveCounter <= 1)
                            save = true;
                        else
                            _saveCounter -= 1;
                        // Abort is checked after the counter, so a save due on this tick is
                        // dropped when the form is closing.
                        if (_saveAbort)
                            break;
                    }
                    if (save)
                    {
                        // Save runs outside the lock, and it may start a replacement thread when
                        // edits arrived during the write.
                        Save(false);
                        break;
                    }
                }
            });
            // A new Thread is a foreground thread by default, so a pending countdown keeps the
            // process alive until it saves or aborts.
            _saveThread.Start();
        }

        public string Hint { get; set; }
        public Image Image { get; set; }
        public string TabName { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// When set, BackupFile first moves the secured ".pdscript" copy into the backup folder.
        /// </summary>
        public bool IsProtected { get; set; }

        public static string Pine8I3tuna { get { return _pine8I3tuna; } }
    }
}
