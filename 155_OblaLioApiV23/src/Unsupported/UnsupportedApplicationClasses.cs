using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using System;
using System.Collections.Generic;
using System.Linq;
using Modeler = OblaLio.Api.V23.Modeler;
using ModelerLocal = OblaLio.Modeler;
using OblaLio;
using OblaLio.Translator;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Public entry point for host and session features; each static member forwards to one lazily
    /// created UnsupportedApplicationStatic instance.
    /// </summary>
    public class Application
    {
        static UnsupportedApplicationStatic factory;
        /// <summary>
        /// The instance is created on first use through SingleCall.Create and then reused; the null
        /// check is not locked, so two first calls on different threads can each create one.
        /// </summary>
        static UnsupportedApplicationStatic Static { get { return factory ?? (factory = SingleCall.Create<UnsupportedApplicationStatic>()); } }


        public static HostApplication HostApplication { get { return Static.HostApplication; } }
        public static bool IsRolling { get { return Static.IsRolling; } }
        public static bool SettingsReset { get { return Static.SettingsReset; } }
        public static bool ShowDebugMenu { get { return Static.ShowDebugMenu; } }
        /// <summary>
        /// Read and written straight through to
        /// UICommandManager.Instance.DebugSuspendIdleProcessing; the value lives there, not in this
        /// class.
        /// </summary>
        public static bool SuspendIdleProcessing
        {
            get => Static.DebugSuspendIdleProcessing;
            set => Static.DebugSuspendIdleProcessing = value;
        }

        public static ICollection<StatusItem> StatusItems { get { return Static.StatusItems; } }

        public static void ClearStatus() { Static.ClearStatus(); }
        public static void CreateNewDocument() { Static.CreateNewDocument(); }
        /// <summary>
        /// Returns true if the group contains a script parameter that can be set using <see cref="UpdateScriptParameters"/>.
        /// </summary>
        /// <param name="group"></param>
        public static bool IsScriptGroupParameter(IGroup group) => Static.IsScriptGroupParameter(group);
        /// <summary>
        /// Sets new values for multiple script parameters according to the values passed in <paramref name="newValues"/>, and updates the model.
        /// </summary>
        /// <param name="newValues">A mapping of script parameter groups to their new values</param>
        /// <returns>Whether the update was valid and success</returns>
        public static bool UpdateScriptParameters( IDictionary<IGroup, double> newValues ) => Static.UpdateScriptParameters(newValues);
        /// <summary>
        /// Call to override the open file dialog default filter string and default index.
        /// Called when OblaLio is loaded into discovery environment.
        /// </summary>
        /// <param name="filterString"></param>
        /// <param name="defaultFilterIndex"></param>
        public static void OverrideOpenFileFilter(string filterString, int defaultFilterIndex) => Static.OverrideOpenFileFilter(filterString, defaultFilterIndex);
        /// <summary>
        /// Set the options used to import a specified file type
        /// Called when OblaLio is loaded into discovery environment.
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="importType"></param>
        public static void SetTranslatorOptions(FileType fileType, ImportType importType) => Static.SetTranslatorOptions(fileType, importType);

        public static bool SoundEnabled
        {
            get => Static.SoundEnabled;
            set => Static.SoundEnabled = value;
        }

        #region Session changed -- FOR TESTING ONLY
        /// <summary>
        /// Not for general use, this is only used for writing tests.
        /// </summary>
        public static event EventHandler<ExtendedSessionChangedEventArgs> ExtendedSessionChanged
        {
            // Each add and remove wraps the handler in a new EventHandlerShim, so removal works
            // only if the shim matches the earlier one by the handler it wraps.
            add { Static.Add_SessionChanged(new EventHandlerShim<ExtendedSessionChangedEventArgs>(value)); }
            remove { Static.Remove_SessionChanged(new EventHandlerShim<ExtendedSessionChangedEventArgs>(value)); }
        }

        #endregion
        /// <summary>
        /// Not for general use, this is only used for function tester.
        /// </summary>
        public static void TerminateCommand() { Static.TerminateCommand(); }
        /// <summary>
        /// If false, when a command is activated the selection tool is replaced with the 3D selection/pull tool.
        /// This is kind of crappy hack to support the failure of the tool settings restoration mechanism, give it to the legacy stuff that can't cope.
        /// </summary>
        public static bool SetSelectionToolOn3D
        {
            get => Static.SetSelectionToolOn3D;
            set => Static.SetSelectionToolOn3D = value;
        }
        /// <summary>
        /// The import free curves option is not exposed on the options dialog. 
        /// This option is mostly for temporary use, to allow different styles of processing of complex graphics files.
        /// Possibly it is something that should be generally exposed in case non-developer users want to experiment with it.
        /// </summary>
        /// <param name="value"></param>
        public static void SetImportFreeCurvesOption(bool value) => Static.SetImportFreeCurvesOption(value);

    }
    /// <summary>
    /// Does the work behind Application; the members here touch host singletons such as
    /// UserSettings.Default, UndoManagerBase.Instance and UserInterface.Session.Current.
    /// </summary>
    class UnsupportedApplicationStatic : RemoteStatic
    {
        public HostApplication HostApplication
        {
            get                
            {
                // The desktop program and any other environment report OblaLio; only the Disco
                // environment reports Discovery.
                switch (RuntimeHelper.Current)
                {
                    case RuntimeEnvironment.OblaLio:
                        return HostApplication.OblaLio;
                    case RuntimeEnvironment.Disco:
                        return HostApplication.Discovery;
                    default:
                        return HostApplication.OblaLio;
                }
            }
        }
        public bool IsRolling => UndoManagerBase.Instance.IsRolling;
        public bool SettingsReset => UserSettings.Default.SettingsReset;
        public bool ShowDebugMenu => OblaLio.UserInterface.Session.ShowDebugOptions;
        public bool DebugSuspendIdleProcessing
        { 
            get => UICommandManager.Instance.DebugSuspendIdleProcessing; 
            set => UICommandManager.Instance.DebugSuspendIdleProcessing = value; 
        }
        /// <summary>
        /// Builds a new list on every read, so changes to the returned collection never reach the
        /// application's status information.
        /// </summary>
        public ICollection<StatusItem> StatusItems
        {
            get
            {
                var outL = new List<StatusItem>();
                var statusL = ApplicationManager.Application.StatusInformation;
                // An empty status list gives back an empty list, never null.
                if (!statusL.Any())
                    return outL;
                foreach (var entry in statusL)
                    outL.Add(new StatusItem(entry.Message, StatusMessageTypeHelper.GetExternalType(entry.Type)));
                return outL;
            }
        }

        public void ClearStatus() => ApplicationManager.Application.ClearStatus();
        public void CreateNewDocument()
        {
            // Checked first so a call from another AppDomain fails before the write block state is
            // read.
            if (!Api.IsMainDomain)
                throw new InvalidOperationException("Method should be called from same AppDomain");
            if (WriteBlockStatic.BlockIsActive)
                throw new InvalidOperationException("Method should be called outside a WriteBlock");
            // The New command runs through the session's ExecuteCommand so it goes through the
            // normal command path.
            UserInterface.Session.Current.ExecuteCommand("New", delegate { UICommandManager.Instance.ExecuteUICommand("New"); });
        }
        /// <summary>
        /// Returns true if the group contains a script parameter that can be set using <see cref="UpdateScriptParameters"/>.
        /// </summary>
        /// <param name="group"></param>
        public bool IsScriptGroupParameter( IGroup group )
        {
            // Only the concrete Group wrapper can be unwrapped; any other IGroup, and null, give
            // false.
            var localGroup = group as Group;
            if( localGroup == null )
                return false;
            return Group.Unwrap( "group", localGroup ) is INamedScriptParameter;
        }

        /// <summary>
        /// Sets new values for multiple script parameters according to the values passed in <paramref name="newValues"/>, and updates the model.
        /// </summary>
        /// <param name="newValues">A mapping of script parameter groups to their new values</param>
        /// <returns>Whether the update was valid and success</returns>
        public bool UpdateScriptParameters( IDictionary<IGroup, double> newValues )
        {
            var newValuesLocal = new Dictionary<INamedScriptParameter, double>();
            foreach( var kvp in newValues )
            {
                var group = kvp.Key as Group;
                if( group == null )
                    return false;
                var parameter = Group.Unwrap( "group", group ) as INamedScriptParameter;
                if( parameter == null )
                    return false;
                // Assigning by index means two keys that unwrap to the same parameter keep the
                // value that comes last.
                newValuesLocal[parameter] = kvp.Value;
            }
            var groups = new HashSet<string>();
            foreach( var kvp in newValuesLocal )
            {
                // Collects the names of the script groups touched by each pending value; a null
                // group is recorded as the empty string.
                groups.AddRange( kvp.Key.SetPendingValue( kvp.Value ).Select( g => g?.Name ?? string.Empty ) );
            }
            // Only script groups whose name was collected are rerun, on the main thread, and that
            // run's result is what the method returns.
            var scripts = UserInterface.Session.Current.ScriptingContext.ScriptGroupManager.GetScriptGroups().Where( g => groups.Contains( g.Name ) );
            return UserInterface.Session.Current.ScriptingContext.ScriptGroupManager.RunPublishedScriptsMainThread( scripts );
        }
        public bool SoundEnabled
        {
            get => Sounds.SoundEnabled;
            set => Sounds.SoundEnabled = value;
        }
        internal void SetTranslatorOptions(FileType fileType, ImportType importType)
        {
            var internalFileType = FileTypeHelper.ToInternal(fileType);
            var internalImportType = ImportTypeHelper.ToInternal(importType);
            TranslatorOptions.Instance.SetImportTypeForFileType(internalFileType, internalImportType);
        }

        internal void OverrideOpenFileFilter(string filterString, int defaultFilterIndex)
        {
            ApplicationManager.Application.OverrideOpenFilterString = filterString;
            ApplicationManager.Application.OverrideOpenFilterIndex = defaultFilterIndex;
        }

        /// <summary>
        /// Not for general use, this is only used for function tester.
        /// </summary>
        public void TerminateCommand()
        {
            // The modeler is told to abort before the session is interrupted.
            ModelerLocal.DefaultModeler.Modeler.SignalAbort();
            UserInterface.Session.Current.Interrupt();
        }
        public bool SetSelectionToolOn3D
        {
            // The public name is SetSelectionToolOn3D but the value stored is the setting
            // NotSetPullToolOn3DMode; the getter and setter pass it through unchanged.
            get => UserSettings.Default.NotSetPullToolOn3DMode;
            set => UserSettings.Default.NotSetPullToolOn3DMode = value;
        }

        public void SetImportFreeCurvesOption(bool value) => UserSettings.Default.FileSettings.ImportProcessing.ImportFreeCurves = value;

        #region Session changed -- FOR TESTING ONLY
        /// <summary>
        /// Not for general use, this is only used for writing tests.
        /// </summary>
        public void Add_SessionChanged(EventHandlerShim<ExtendedSessionChangedEventArgs> handler)
        { SessionChanged.AddShim(handler); }
        /// <summary>
        /// Not for general use, this is only used for writing tests.
        /// </summary>
        public void Remove_SessionChanged(EventHandlerShim<ExtendedSessionChangedEventArgs> handler)
        { SessionChanged.RemoveShim(handler); }

        /// <summary>
        /// Not for general use, this is only used for writing tests.
        /// </summary>
        private static SessionChangedForwarder sessionChangedForwarder;
        /// <summary>
        /// Created once, on first use, and shared by every Add_SessionChanged and
        /// Remove_SessionChanged call.
        /// </summary>
        private static SessionChangedForwarder SessionChanged
        {
            get
            {
                return sessionChangedForwarder 
                    ?? (sessionChangedForwarder = new SessionChangedForwarder());
            }
        }

        class SessionChangedForwarder : EventForwarder<object, EventHandlerArgs<ExtendedSessionChangedEventArgs>>
        {
            /// <summary>
            /// Attaches to the CommandCompleted event of the session that is current at that
            /// moment; if the session changes later, this handler stays on the old one.
            /// </summary>
            protected override void AddHandler()
            { UserInterface.Session.Current.CommandCompleted += HandleEvent; }
            protected override void RemoveHandler()
            { UserInterface.Session.Current.CommandCompleted -= HandleEvent; }

            void HandleEvent(object sender, CommandCommittedEventArgs args)
            {
                // Failed commands are dropped; the forwarded event carries typeof(Application) as
                // its sender.
                if (args.Succeeded)
                    ForwardEvent(new EventHandlerArgs<ExtendedSessionChangedEventArgs>(typeof(Application), new ExtendedSessionChangedEventArgs() { Name = args.Name, CommandTypeName = args.CommandTypeName, UndoStepAdded = args.UndoStepAdded }));
            }
        }
        #endregion
    }
    /// <summary>
    /// Serializable so the arguments can cross to add-ins in another AppDomain.
    /// </summary>
    [Serializable]
    public class ExtendedSessionChangedEventArgs : EventArgs
    {
        public string Name { get; set; }
        public string CommandTypeName { get; set; }
        public bool UndoStepAdded { get; set; }
    }
    public class IncubatorOptions
    {
        static UnsupportedIncubatorOptionsStatic factory;
        static UnsupportedIncubatorOptionsStatic Static { get { return factory ?? (factory = SingleCall.Create<UnsupportedIncubatorOptionsStatic>()); } }
        
        public static bool IsEnabled(string name) { return Static.IsEnabled(name); }
        public static void SetOption(string name, bool value) { Static.SetOption(name, value); }        
    }
    class UnsupportedIncubatorOptionsStatic : RemoteStatic
    {
        /// <summary>
        /// Reads through IncubatorOptions.Checked, but writes go to
        /// IncubatorOptions.Default.SetOption.
        /// </summary>
        public bool IsEnabled(string name) => OblaLio.IncubatorOptions.Checked(name);

        public void SetOption(string name, bool value) => OblaLio.IncubatorOptions.Default.SetOption(name, value);
    }

}

namespace OblaLio.Api.V23.Unsupported
{
    [Serializable]
    public class JournalResults
    {
        public long Step { get; internal set; }
        public string Description { get; internal set; }
        public JournalResultType ResultType { get; internal set; }
        public string File { get; internal set; }

        /// <summary>
        /// Defaults match the success result made for a null error info, except that File stays
        /// null here.
        /// </summary>
        public JournalResults()
        {
            Step = -1;
            Description = string.Empty;
            ResultType = JournalResultType.Success;
        }
    }
}
