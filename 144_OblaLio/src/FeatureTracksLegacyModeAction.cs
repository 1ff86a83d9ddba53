/*
 * Journal actions for the feature-track script editor. Each class is a singleton that Register
 * adds to the journal action manager under a fixed journal name. Record methods write a step line
 * with that name and their arguments through DoJournalOut, and do nothing while a journal is
 * running. On replay the manager raises Execute, and the DoExecute handler applies the step to the
 * editor view model, the active scripting environment or a feature-track block. The legacy and
 * new-document actions change static flags on FeatureTrackEditorViewModel rather than any one
 * document.
 */
using OblaLio.Journal;
using OblaLio.ViewModels;
using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio
{
    /// <summary>
    /// Journals new documents to behave legacy.
    /// </summary>
    class FeatureTracksLegacyModeAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name is passed to the base constructor and written as the step name by
        /// Record. nameof ties it to the class name, so renaming the class changes the name that
        /// newly written journal lines carry.
        /// </summary>
        private const string JournalName = nameof(FeatureTracksLegacyModeAction);

        public static FeatureTracksLegacyModeAction Instance => Singleton<FeatureTracksLegacyModeAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }
        
        /// <summary>
        /// Private, so outside code reaches the action only through Instance. Subscribing DoExecute
        /// here links replay of a step with this journal name to the handler below.
        /// </summary>
        private FeatureTracksLegacyModeAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            
            // The static flag is set before, and regardless of, the environment checks, so it
            // changes even when no scripting environment is active.
            FeatureTrackEditorViewModel.LegacyBehavior = true;
            if (Session.Current.ScriptingContext.HasEnvironment)
            {
                // Every link in the chain is optional. If the environment is not an
                // IFeatureTrackEnvironment, the manager is not an IOblaLioFeatureTrackManger, or
                // StartBlock is not an IStartBlockViewModel, the type test or as cast yields
                // nothing and SetLegacy is skipped without an error.
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment env)
                {
                    var startBloack = (env.FeatureTrackManager as IOblaLioFeatureTrackManger)?.StartBlock as IStartBlockViewModel;
                    startBloack?.SetLegacy();
                }
            }
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            // Writes the name and parameters as one journal step line, with an empty first
            // argument. The winName argument is not passed on.
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }

    /// <summary>
    /// Journals new documents to behave with new featuretrack file creation
    /// </summary>
    class FeatureTracksNewDocModeAction : JournalExecutableAction
    {
        private const string JournalName = nameof(FeatureTracksNewDocModeAction);

        public static FeatureTracksNewDocModeAction Instance => Singleton<FeatureTracksNewDocModeAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private FeatureTracksNewDocModeAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        /// <summary>
        /// Record a new addition to the journal.
        /// </summary>
        public void Record()
        {
            // Returns early while a journal is running, so steps executed during replay are not
            // written into the journal a second time.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Writes a step with only the name and no parameters. Replaying it runs DoExecute,
            // which reads no parameters.
            DoJournalOut(JournalName, string.Empty);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Only clears the static document flag. Unlike the legacy action, it touches no
            // environment or start block.
            FeatureTrackEditorViewModel.LegacyDocBehavior = false;
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }

    /// <summary>
    /// Journals adding a new parameter using the parameter line control.
    /// </summary>
    class ParameterLineAddAction : JournalExecutableAction
    {
        private const string JournalName = nameof(ParameterLineAddAction);

        public static ParameterLineAddAction Instance => Singleton<ParameterLineAddAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }
        
        private ParameterLineAddAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }
        
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Record a new parameter change to the journal.
        /// </summary>
        public void Record()
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Writes a single empty-string parameter. DoExecute never reads it, so the step
            // carries no data beyond its name.
            DoJournalOut(JournalName, string.Empty, new object[] {string.Empty});
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            
            // Replay repeats the add through the editor view model's shared instance, using the
            // editor's current line contents rather than any recorded value.
            FeatureTrackEditorViewModel.Instance.AddParameterFromLine();
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }

    /// <summary>
    /// Journals adding a new variable using the parameter line control.
    /// </summary>
    class VariablesLineAddAction : JournalExecutableAction
    {
        private const string JournalName = nameof(VariablesLineAddAction);

        public static VariablesLineAddAction Instance => Singleton<VariablesLineAddAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private VariablesLineAddAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        /// <summary>
        /// Record a new variable change to the journal.
        /// </summary>
        public void Record()
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Same step shape as the parameter line action: one empty parameter that replay does
            // not read.
            DoJournalOut(JournalName, string.Empty, new object[] { string.Empty });
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            FeatureTrackEditorViewModel.Instance.AddParameterFromLine();
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }

    /// <summary>
    /// Journals adding a new Selection using the parameter line control.
    /// </summary>
    class SelectionLineAddAction : JournalExecutableAction
    {
        /// <summary>
        /// A literal string rather than nameof, so this step name is not tied to the class name and
        /// stays the same if the class is renamed.
        /// </summary>
        private const string JournalName = "SelectionineAddAction";

        public static SelectionLineAddAction Instance => Singleton<SelectionLineAddAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private SelectionLineAddAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }

        /// <summary>
        /// Record a new Selection change to the journal.
        /// </summary>
        public void Record()
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, new object[] { string.Empty });
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Replay creates a selection parameter through the editor view model. The empty
            // recorded parameter is not used.
            FeatureTrackEditorViewModel.Instance.CreateSelectionParameter();
        }

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }

    /// <summary>
    /// Journals parameter name changes.
    /// </summary>
    public class ReplayParameterNameChange : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayParameterNameChange);

        public static ReplayParameterNameChange Instance => Singleton<ReplayParameterNameChange>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayParameterNameChange() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }
        
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Record a new parameter change to the journal.
        /// </summary>
        /// <param name="id">Parameter's id</param>
        /// <param name="to">Name of parameter</param>
        public void Record(int id, string to)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Writes the parameter id and the new name as two parameters in that order, for
            // example 3 and Width.
            DoJournalOut(JournalName, string.Empty, CreateParameterList(new object[] { id, to }));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            

        }
    }

    /// <summary>
    /// Journal the opening and closure of the parameter script
    /// </summary>
    class ReplayParameterScriptAction : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayParameterScriptAction);
        
        public static ReplayParameterScriptAction Instance => Singleton<ReplayParameterScriptAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayParameterScriptAction() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }
        
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Record changes to the journal.
        /// </summary>
        /// <param name="id">Parameter's id</param>
        /// <param name="on">Whether the parameter script is being opened or closed</param>
        public void Record(int id, bool on)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Writes the block index first and the open state second, the order in which DoExecute
            // reads them back.
            DoJournalOut(JournalName, string.Empty, CreateParameterList(new object[] { id, on }));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Exactly two parameters are accepted. Any other count throws before anything is
            // parsed or changed.
            if (e.Parameters.Length != 2)
            {
                throw new System.ArgumentException("Expecting 2 arguments.");
            }
            
            // int.Parse and bool.Parse throw on text they cannot read. bool.Parse accepts True or
            // False in any letter case.
            int id = int.Parse(e.Parameters[0]);
            bool on = bool.Parse(e.Parameters[1]);
            
            // The recorded id is used as an index into the feature-track manager. When
            // GetFromIndex returns null, the step changes nothing.
            var block = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as RalvoLio.ViewModels.Script.IFeatureTrackManager).GetFromIndex(id);
            if (block != null)
            {
                block.ParameterOpen = on;
            }
        }
    }
    
    /// <summary>
    /// Journals script parameter name changes
    /// </summary>
    public class ReplayParameterScriptNameChange : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayParameterScriptNameChange);

        public static ReplayParameterScriptNameChange Instance => Singleton<ReplayParameterScriptNameChange>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayParameterScriptNameChange() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }
        
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Record a new parameter script name change to the journal.
        /// </summary>
        /// <param name="id">Parameter's id</param>
        /// <param name="to">New name</param>
        public void Record(int id, string to)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Writes the parameter id and the new script name as two parameters in that order.
            DoJournalOut(JournalName, string.Empty, CreateParameterList(new object[] { id, to }));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            

        }
    }

    /// <summary>
    /// Journals parameter type changes.
    /// </summary>
    public class ReplayParameterTypeChange : JournalExecutableAction
    {
        private const string JournalName = nameof(ReplayParameterTypeChange);

        public static ReplayParameterTypeChange Instance => Singleton<ReplayParameterTypeChange>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayParameterTypeChange() : base(JournalName, false)
        {
            Execute += this.DoExecute;
        }
        
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Record a new parameter type change to the journal.
        /// </summary>
        /// <param name="id">Parameter's id</param>
        /// <param name="to">Parameter's new type</param>
        public void Record(int id, string to)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Writes the parameter id and the new type text as two parameters in that order.
            DoJournalOut(JournalName, string.Empty, CreateParameterList(new object[] { id, to }));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {            

        }
    }
}
