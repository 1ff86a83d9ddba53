/*
 * Backs the unsupported application API with reads and writes of application state: undo rolling,
 * settings reset, debug options, status messages, document creation, script parameter updates and
 * the open-file filter. Many members pass one value to or from a single singleton.
 * CreateNewDocument and UpdateScriptParameters add their own checks and sequencing before acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.UICommands;

namespace OblaLio.Api.V19.Unsupported
{
    internal class UnsupportedApplicationStatic : RemoteStatic
    {
        public bool IsRolling
        {
            get { return UndoManagerBase.Instance.IsRolling; }
        }

        public bool SettingsReset
        {
            get { return UserSettings.Default.SettingsReset; }
        }

        public bool ShowDebugMenu
        {
            get { return global::OblaLio.UserInterface.Session.ShowDebugOptions; }
        }

        public bool DebugSuspendIdleProcessing
        {
            get { return UICommandManager.Instance.DebugSuspendIdleProcessing; }
            set { UICommandManager.Instance.DebugSuspendIdleProcessing = value; }
        }

        public ICollection<StatusItem> StatusItems
        {
            get
            {
                // A new list is built on each read, so callers get a snapshot, and with no
                // internal status items the empty list is returned.
                List<StatusItem> statusItems = new List<StatusItem>();
                ICollection<StatusInformationItem> internalStatusInfo =
                    ApplicationManager.Application.StatusInformation;

                if (internalStatusInfo.Any() == false)
                {
                    return statusItems;
                }

                foreach (StatusInformationItem info in internalStatusInfo)
                {
                    // Each message keeps its text, and its internal type is mapped to the external
                    // status type.
                    statusItems.Add(new StatusItem(info.Message, StatusMessageTypeHelper.GetExternalType(info.Type)));
                }

                return statusItems;
            }
        }

        public void ClearStatus()
        {
            ApplicationManager.Application.ClearStatus();
        }

        public void CreateNewDocument()
        {
            // Both preconditions throw InvalidOperationException before any command runs, so a
            // call from another AppDomain or from inside an active WriteBlock is refused.
            if (Api.IsMainDomain == false)
            {
                throw new InvalidOperationException("Method should be called from same AppDomain");
            }

            if (WriteBlockStatic.BlockIsActive)
            {
                throw new InvalidOperationException("Method should be called outside a WriteBlock");
            }

            UserInterface.Session.Current.ExecuteCommand("New", () => { UICommandManager.Instance.ExecuteUICommand("New"); });
        }

        public bool IsScriptGroupParameter(IGroup group)
        {
            // Any IGroup that is not the wrapper Group type yields false rather than an exception.
            Group grp = group as Group;
            if (grp == null)
                return false;

            return Group.Unwrap("group", grp) is INamedScriptParameter;
        }

        public bool UpdateScriptParameters(IDictionary<IGroup, double> newValues)
        {
            var parameterMap = new Dictionary<INamedScriptParameter, double>();
            // This first pass only validates and collects. If any key is not a Group or not a
            // script parameter, false is returned before any pending value is set, so there is no
            // partial update. A parameter reached through several keys keeps the last value.
            foreach (var kvp in newValues)
            {
                Group grp = kvp.Key as Group;
                if (grp == null)
                    return false;

                var param = Group.Unwrap("group", grp) as INamedScriptParameter;
                if (param == null)
                    return false;
                parameterMap[param] = kvp.Value;
            }

            var scriptsToRun = new HashSet<string>();
            foreach (var kvp in parameterMap)
            {
                // Each parameter reports the script groups its pending value affects. A null group
                // becomes an empty name, and the set drops duplicate names so each group is
                // matched once.
                scriptsToRun.AddRange(kvp.Key.SetPendingValue(kvp.Value).Select(g => g?.Name ?? string.Empty));
            }

            // Only groups whose names were collected are run, and the method returns the result of
            // the published script run.
            var scriptGroupsToRun = UserInterface.Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroups().Where(g => scriptsToRun.Contains(g.Name));
            return UserInterface.Session.Current.ScriptingContext.ScriptGroupManager.RunPublishedScriptsMainThread(scriptGroupsToRun);
        }

        internal void OverrideOpenFileFilter(string filterString, int defaultFilterIndex)
        {
            // Both values are stored as overrides on the application, with no checking of the
            // index against the filter here.
            ApplicationManager.Application.OverrideOpenFilterString = filterString;
            ApplicationManager.Application.OverrideOpenFilterIndex = defaultFilterIndex;
        }
    }
}
