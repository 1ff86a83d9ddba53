/*
 * Supplies the ribbon commands that add, copy, remove, switch and rename named configurations of a
 * part or drawing view, toggle whether the active configuration is explodable, and start the
 * traceline and along-axis placement tools. Each command has an Execute handler, an Update handler
 * that sets its enabled and checked state, and a ChangeLanguage handler that reloads its texts
 * from resources. Execute handlers find their target through GetConfigurable, while Update
 * handlers read CommandContainer.UpdateInfo.Configurable. Changes run through
 * ModifyCommand.Execute together with a journal string, and the two TryOnJournalStep methods parse
 * those strings back when a journal is replayed. The configuration combo box shares selectedIndex,
 * selectedItem and changingConfigurationName between its event handlers, Input_Execute and
 * Input_Update, and a switch can be animated through CommandAnimator with a step count chosen by
 * SkipAnimationToEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Core;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Drawing;

namespace OblaLio
{
    internal partial class AssemblyConfigurationsModule : BaseModule
    {
        /// <summary>
        /// Journal text for a change of active configuration, in the form prefix + combo index +
        /// "[" + name + "]", for example "ActiveAssemblyConfiguration=2[Config:01]". Input_Execute
        /// writes it and TryOnJournalStepModifyAssemblyConfigurationsInputCommand reads it back.
        /// </summary>
        public static readonly string ModifyActiveAssemblyConfigurationPrefix = "ActiveAssemblyConfiguration=";
        /// <summary>
        /// Journal text for a rename, in the form prefix + "[old]-&gt;[new]". The KeyPress handler
        /// writes it and TryOnJournalStepModifyAssemblyConfigurationNameCommand reads it back.
        /// </summary>
        public static readonly string ModifyAssemblyConfigurationNamePrefix = "AssemblyConfigurationName=";

        /// <summary>
        /// The images are loaded once and shared by every instance. The move images are used by
        /// UpdateTransformToolUI and the lock images by the explodable toggle.
        /// </summary>
        static Bitmap moveComponent32 = ImageResources.MoveComponent32;
        static Bitmap move32 = ImageResources.Move32;
        static Bitmap lockOff = ImageResources.LockOff;
        static Bitmap lockOn = ImageResources.LockOn;

        /// <summary>
        /// Combo index that the combo event handlers record and Input_Execute consumes. -1 means no
        /// selection is pending, and 0 is the default entry, which stands for no configuration.
        /// </summary>
        int selectedIndex = -1;
        /// <summary>
        /// Text of the combo item that was committed last; Input_Execute does nothing while it is
        /// null.
        /// </summary>
        string selectedItem;
        /// <summary>
        /// True while the user is typing a new name into the combo. Input_Update returns early in
        /// that case so it does not overwrite the text being edited.
        /// </summary>
        bool changingConfigurationName = false;

        /// <summary>
        /// Finds the object that configuration commands act on, and returns null when there is no
        /// window or no match. On a drawing sheet, one selected object counts if it is a drawing
        /// view, or if it is an occurrence whose first path entry is a view. With nothing selected,
        /// the preselection is tested in the same way. Outside drawing sheets, the active eval
        /// space counts if it is a part.
        /// </summary>
        public static IConfigurable GetConfigurable()
        {
            IConfigurable configurable = null;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                IRootContext root = window.RootContext;
                IDrawingSheetContext drawingSheetRoot = root as IDrawingSheetContext;
                if (drawingSheetRoot != null)
                {
                    Drawing.IDrawingView drawingView = null;
                    var selection = drawingSheetRoot.Selection;
                    // A selection of two or more objects matches neither branch, so configurable
                    // stays null.
                    if (selection.Count() == 1)
                    {
                        var e = drawingSheetRoot.Selection.First();
                        drawingView = e as Drawing.IDrawingView;
                        if (drawingView == null)
                        {
                            IOccurrence occ = e as IOccurrence;
                            if (occ != null)
                                drawingView = occ.PathToMaster[0] as Drawing.IDrawingView;
                        }
                        configurable = drawingView;
                    }
                    else if (selection.Count() == 0)
                    {
                        var preselection = drawingSheetRoot.Preselection;
                        drawingView = preselection as Drawing.IDrawingView;
                        if (drawingView == null)
                        {
                            IOccurrence occ = preselection as IOccurrence;
                            if (occ != null)
                                drawingView = occ.PathToMaster[0] as Drawing.IDrawingView;
                        }
                        configurable = drawingView;
                    }
                }
                else
                {
                    // Outside a drawing sheet the target is the part being edited, if any.
                    IPart part = root.ActiveEvalSpace as IPart;
                    if (part != null)
                        configurable = part;
                }
            }
            return configurable;
        }
        private AssemblyConfigurationsModule(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
        }

        public static AssemblyConfigurationsModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer)
        {
            return new AssemblyConfigurationsModule(designManager, commandContainer);
        }

        /// <summary>
        /// Refreshes the current configurable, then, if it is null or has no active configuration,
        /// cancels active tools one by one until a SelectionTool is on top. This means no other
        /// tool stays pushed after the active configuration is lost. The loop depends on cancelling
        /// eventually exposing a SelectionTool.
        /// </summary>
        static void AbortAutoPlacementAlongAxisToolIfNoActiveConfig()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                IConfigurable configurable = CoreCommandContainer.Instance.UpdateInfo.Configurable;
                IEvaluation evaluation = configurable as IEvaluation;
                if (evaluation != null)
                    evaluation.Update();
                if (configurable == null || !configurable.HasActiveConfiguration)
                {
                    while (!(window.ActiveTool is SelectionTool))
                        ToolManager.Instance.CancelTool(window.ActiveTool, window);
                }
            }
        }
        /// <summary>
        /// Returns false when the string is not this command or is malformed, and true once the
        /// change has been queued. Example: "ActiveAssemblyConfiguration=2[Config:01]" gives w =
        /// "2[Config:01]", index 1, selectedIndex 2 and config "Config:01]", which the trim below
        /// turns into "Config:01".
        /// </summary>
        public static bool TryOnJournalStepModifyAssemblyConfigurationsInputCommand(string journalOptionsString, out bool result)
        {
            result = false;
            if (!journalOptionsString.StartsWith(ModifyActiveAssemblyConfigurationPrefix))
                return false;

            string w = journalOptionsString.Substring(ModifyActiveAssemblyConfigurationPrefix.Length);
            int index = w.IndexOf("[");
            // An index below 1 means there are no digits before '[' or no '[' at all.
            if (index < 1)
                return false;

            int selectedIndex;
            if (!int.TryParse(w.Substring(0, index), out selectedIndex))
                return false;

            string config = w.Substring(index + 1);
            if (string.IsNullOrWhiteSpace(config))
                return false;

            // Drops the last character, which in the written form is the closing bracket.
            config = config.Substring(0, config.Length - 1);
            if (string.IsNullOrWhiteSpace(config))
                return false;

            // Entry 0 is the default, whose brackets hold the localized default label rather than
            // a configuration name. Null then asks SetActiveConfiguration for no active
            // configuration.
            if (selectedIndex == 0)
                config = null;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return false;

            // The journal string is rebuilt in the same form, so replaying records the same text
            // again. The lambda captures the configurable that was resolved when the string was
            // parsed.
            ModifyCommand.Execute(new ModifyCommandTask(() =>
            {
                // The evaluation is refreshed only when SetActiveConfiguration returns true. The
                // tool check runs either way.
                if (configurable.SetActiveConfiguration(config))
                {
                    ((IEvaluation)configurable).Update();
                }
                AbortAutoPlacementAlongAxisToolIfNoActiveConfig();
            }), Resources.AssemblyConfigurationsChangeActiveCommandText, false, ModifyActiveAssemblyConfigurationPrefix + selectedIndex + "[" + (config == null ? Resources.AssemblyConfigurationsDefault : config) + "]");

            return true;
        }
        /// <summary>
        /// Example: "AssemblyConfigurationName=[Old]-&gt;[New]" gives w = "[Old]-&gt;[New]" and
        /// index 4 for "]-&gt;[". The old name is then Substring(1, 3) = "Old", and the new one is
        /// Substring(8) = "New]", which is trimmed to "New". An index below 1 rejects an empty old
        /// name or a missing separator.
        /// </summary>
        public static bool TryOnJournalStepModifyAssemblyConfigurationNameCommand(string journalOptionsString, out bool result)
        {
            result = false;
            if (!journalOptionsString.StartsWith(ModifyAssemblyConfigurationNamePrefix))
                return false;

            string w = journalOptionsString.Substring(ModifyAssemblyConfigurationNamePrefix.Length);
            if (string.IsNullOrWhiteSpace(w) || w[0] != '[')
                return false;

            int index = w.IndexOf("]->[");
            if (index < 1)
                return false;

            string activeConfigurationName = w.Substring(1, index - 1);
            if (string.IsNullOrWhiteSpace(activeConfigurationName))
                return false;

            // index + 4 skips the four characters of "]->[".
            string newConfigurationName = w.Substring(index + 4);
            if (string.IsNullOrWhiteSpace(newConfigurationName))
                return false;

            // Removes the trailing bracket from the new name.
            newConfigurationName = newConfigurationName.Substring(0, newConfigurationName.Length - 1);
            if (string.IsNullOrWhiteSpace(newConfigurationName))
                return false;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return false;

            ModifyCommand.Execute(new ModifyCommandTask(() => configurable.RenameConfiguration(activeConfigurationName, newConfigurationName)), Resources.AssemblyConfigurationsRenameCommandText, false, ModifyAssemblyConfigurationNamePrefix + "[" + activeConfigurationName + "]->[" + newConfigurationName + "]");

            return true;
        }

        public override string RibbonXml
        {
            get { return Resources.AssemblyConfigurationsRibbon; }
        }

        /// <summary>
        /// UI cultures whose name starts with "en" get the configurations topic, and all others get
        /// the Introduction topic.
        /// </summary>
        string AssemblyConfigurationsHelpId
        {
            get
            {
                if (!System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("en"))
                    return "Introduction";
                return "Managing_Configurations";
            }
        }

        /// <summary>
        /// ChangeLanguage handlers run when the UI language changes and reload their labels from
        /// Resources.
        /// </summary>
        void AssemblyConfigurationsRibbonTab_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AssemblyConfigurationsRibbonTab;
        }

        void AssemblyConfigurationsCreateRibbonGroup_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AssemblyConfigurationsCreateRibbonGroup;
        }

        /// <summary>
        /// Creates a configuration named with the default prefix and the first two-digit counter
        /// not yet in use, then makes it active. For example, with prefix01 and prefix02 present it
        /// creates prefix03. "D2" pads only to two digits, so counter 100 gives three digits. The
        /// loop ends at the first free name, either by returning early or by queuing the change.
        /// </summary>
        void AssemblyConfigurationsAdd_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return;

            List<string> configurations = new List<string>(configurable.Configurations);
            int counter = 1;
            while (true)
            {
                string newConfigName = Resources.AssemblyConfigurationsDefaultPrefix + counter.ToString("D2");
                if (!configurations.Contains(newConfigName))
                {
                    IPart part;
                    // Only a part in a non-derived document can receive a new configuration;
                    // otherwise the command does nothing. These are the same checks Add_Update
                    // uses to enable the button.
                    if (!configurable.TryGetPart(out part))
                        return;

                    if (part.Context.Document is DerivedDocument)
                        return;

                    ModifyCommand.Execute(new ModifyCommandTask(() =>
                    {
                        // The new configuration becomes active only if AddConfiguration returns
                        // true.
                        if (configurable.AddConfiguration(newConfigName, true, part))
                        {
                            configurable.SetActiveConfiguration(newConfigName);
                        }
                    }), Resources.AssemblyConfigurationsAddCommandText);

                    return;
                }
                counter++;
            }
        }

        /// <summary>
        /// Enabled when the current configurable yields a part whose document is not a
        /// DerivedDocument, which matches the conditions Execute checks.
        /// </summary>
        void AssemblyConfigurationsAdd_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                command.Enabled = false;
                return;
            }

            IConfigurable configurable = CommandContainer.UpdateInfo.Configurable;

            bool doEnable = false;
            IPart part;
            if (configurable != null)
            {
                if (configurable.TryGetPart(out part) && !(part.Context.Document is DerivedDocument))
                {
                    doEnable = true;
                }
            }
            command.Enabled = doEnable;
        }

        void AssemblyConfigurationsAdd_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AssemblyConfigurationsAdd;
            command.Hint = Resources.AssemblyConfigurationsAddHint;
            command.HelpId = AssemblyConfigurationsHelpId;
        }

        /// <summary>
        /// Copies the active configuration under a name derived from it. "Base:03" becomes prefix
        /// "Base" with counter 4, giving "Base:04", or "Base:05" if that name is taken. "Base:"
        /// becomes prefix "Base" with counter 1, and "Base" gives "Base:01". The copy becomes
        /// active if CopyConfiguration returns true.
        /// </summary>
        void AssemblyConfigurationsCopy_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return;

            string activeConfiguration;
            // Without an active configuration there is nothing to copy.
            if (!configurable.TryGetActiveConfiguration(out activeConfiguration))
                return;

            List<string> configurations = new List<string>(configurable.Configurations);
            int counter = 1;
            string newConfigNamePrefix = activeConfiguration;
            // Only the text after the last colon is treated as a possible numeric suffix.
            int index = newConfigNamePrefix.LastIndexOf(':');
            if (index > -1)
            {
                string suffixString = newConfigNamePrefix.Substring(index + 1);
                if (suffixString.Length == 0)
                {
                    newConfigNamePrefix = newConfigNamePrefix.Substring(0, index);
                }
                else
                {
                    int suffix;
                    // A suffix that is not a number, as in "A:B", keeps the whole name as prefix,
                    // giving "A:B:01".
                    if (int.TryParse(suffixString, out suffix))
                    {
                        counter = suffix + 1;
                        newConfigNamePrefix = newConfigNamePrefix.Substring(0, index);
                    }
                }
            }
            while (true)
            {
                string newConfigName = newConfigNamePrefix + ":" + counter.ToString("D2");
                if (!configurations.Contains(newConfigName))
                {
                    ModifyCommand.Execute(new ModifyCommandTask(() =>
                    {
                        if (configurable.CopyConfiguration(activeConfiguration, newConfigName))
                        {
                            configurable.SetActiveConfiguration(newConfigName);
                        }
                    }), Resources.AssemblyConfigurationsCopyCommandText);
                    return;
                }
                counter++;
            }
        }

        /// <summary>
        /// When two or more selected objects are configurables, both are mapped to their masters.
        /// The first master, if it is a part, becomes its own configurable root, and the command is
        /// enabled when that master has any configuration. Early returns leave Enabled as it was.
        /// Otherwise the command is enabled when the current configurable has an active
        /// configuration.
        /// </summary>
        void AssemblyConfigurationsCopy_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                command.Enabled = false;
                return;
            }

            List<IEvaluation> selection = new List<IEvaluation>(window.RootContext.Selection);
            if (selection.Count > 1)
            {
                IConfigurable configurable1 = selection[0] as IConfigurable;
                IConfigurable configurable2 = selection[1] as IConfigurable;
                if (configurable1 != null && configurable2 != null)
                {
                    IEvaluation eval1 = configurable1 as IEvaluation;
                    if (eval1 == null)
                        return;

                    IEvaluation eval2 = configurable2 as IEvaluation;
                    if (eval2 == null)
                        return;

                    // GetMaster maps occurrences to the objects they instance, so the
                    // configuration lists come from the masters.
                    eval1 = Occurrence.GetMaster(eval1);
                    eval2 = Occurrence.GetMaster(eval2);

                    configurable1 = eval1 as IConfigurable;
                    configurable2 = eval2 as IConfigurable;

                    IPart pp1 = configurable1 as IPart;
                    if (pp1 != null)
                        pp1.ConfigurableRoot = configurable1;

                    if (configurable1.Configurations.Count() > 0)
                    {
                        command.Enabled = true;
                        return;
                    }
                }
            }

            IConfigurable c = CommandContainer.UpdateInfo.Configurable;
            command.Enabled = c != null && c.HasActiveConfiguration;
        }

        void AssemblyConfigurationsCopy_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AssemblyConfigurationsCopy;
            command.Hint = Resources.AssemblyConfigurationsCopyHint;
            command.HelpId = AssemblyConfigurationsHelpId;
        }

        /// <summary>
        /// Deletes the active configuration and then activates its neighbour in the original list
        /// order: the next one, or the previous one when the deleted configuration was last. With
        /// list [A, B, C], deleting B activates C and deleting C activates B. When A was the only
        /// configuration, none is activated.
        /// </summary>
        void AssemblyConfigurationsRemove_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return;

            string activeConfigName;
            if (configurable.TryGetActiveConfiguration(out activeConfigName))
            {
                // The snapshot is taken before deletion, so configIndex and the neighbour lookups
                // refer to the list as it was before the change.
                List<string> configurations = new List<string>(configurable.Configurations);
                int configIndex = configurations.IndexOf(activeConfigName);
                ModifyCommand.Execute(new ModifyCommandTask(() =>
                {
                    configurable.DeleteConfiguration(activeConfigName);
                    if (configIndex < configurations.Count - 1)
                    {
                        configurable.SetActiveConfiguration(configurations[configIndex + 1]);
                    }
                    else if (configIndex > 0)
                    {
                        configurable.SetActiveConfiguration(configurations[configIndex - 1]);
                    }
                    // After deleting the only configuration there may be no active configuration
                    // left, so dependent tools are cancelled.
                    AbortAutoPlacementAlongAxisToolIfNoActiveConfig();
                }), Resources.AssemblyConfigurationsRemoveCommandText);
            }
        }

        void AssemblyConfigurationsRemove_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                command.Enabled = false;
                return;
            }

            IConfigurable configurable = CommandContainer.UpdateInfo.Configurable;
            command.Enabled = configurable != null && configurable.HasActiveConfiguration;
        }

        void AssemblyConfigurationsRemove_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AssemblyConfigurationsRemove;
            command.Hint = Resources.AssemblyConfigurationsRemoveHint;
            command.HelpId = AssemblyConfigurationsHelpId;
        }

        /// <summary>
        /// Applies the configuration picked in the combo. selectedIndex and selectedItem come from
        /// SelectionChangeCommittedEventHandler. Index 0 means the default, which is turned into
        /// null. selectedIndex is reset before any other check, so each pick is applied at most
        /// once.
        /// </summary>
        void AssemblyConfigurationsInput_Execute(object sender, UICommandEventArgs e)
        {
            if (selectedIndex == -1 || selectedItem == null)
            {
                selectedIndex = -1;
                selectedItem = null;
                return;
            }

            int index = selectedIndex;

            string selectedConfigName = selectedItem;
            if (selectedIndex == 0)
                selectedConfigName = null;

            selectedIndex = -1;

            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return;

            // Built from the index and name before any change, so a replay reproduces the same
            // combo position.
            string journalString = ModifyActiveAssemblyConfigurationPrefix + index + "[" + (selectedConfigName == null ? Resources.AssemblyConfigurationsDefault : selectedConfigName) + "]";

            string tempConfig = null;

            IPart part;
            // Resolves the part that is animated; a missing or dead part stops the switch before
            // any change.
            if (!configurable.TryGetPart(out part) || !part.IsAlive())
                return;

            RenderingMode mode = window.RenderingMode.Value;

            bool skipAnimation = false;
            // The initial number of animation steps, which each call to SkipAnimationToEnd can
            // lower but never raise.
            int numberOfAnimationSteps = 10;

            int componentCount = 0;
            // Counts the components of every live part reachable through WalkParts, as a measure
            // of how costly each frame is.
            foreach (IPart p in part.WalkParts)
            {
                if (p.IsAlive())
                    componentCount += p.Components.Count;
            }

            skipAnimation = SkipAnimationToEnd(mode, componentCount, ref numberOfAnimationSteps);

            if (!skipAnimation)
            {
                // A drawing view multiplies the cost by the number of views on the same parent
                // that show the same part, this view included. For example, 80 components in 3
                // views gives 240, which in a shaded-with-edges mode becomes 720 and skips the
                // animation.
                Drawing.IDrawingView drawingView = configurable as Drawing.IDrawingView;
                if (drawingView != null)
                {
                    int drawingViewCount = 1;
                    foreach (Drawing.IDrawingView view in drawingView.Parent.Views)
                    {
                        IPart part2;
                        if (view != drawingView && view.TryGetPart(out part2) && part == part2)
                        {
                            drawingViewCount++;
                        }
                    }

                    componentCount *= drawingViewCount;
                    skipAnimation = SkipAnimationToEnd(mode, componentCount, ref numberOfAnimationSteps);
                }

                if (!skipAnimation)
                {
                    // Tracelines are checked next. A referenced face that is no longer alive
                    // cancels the animation. Otherwise each face's parent edge count is tested on
                    // its own, not summed, and may lower the step count further.
                    foreach (ITraceline traceline in part.GetChildren<ITraceline>())
                    {
                        if (traceline.IsAlive())
                        {
                            foreach (INominalFace nominal in traceline.References)
                            {
                                if (!nominal.IsAlive())
                                {
                                    skipAnimation = true;
                                    break;
                                }
                                int edgeCount = nominal.Parent.Edges.Count;
                                // The assignment records the result, and the break stops scanning
                                // as soon as skipping is decided.
                                if (skipAnimation = SkipAnimationToEnd(mode, edgeCount, ref numberOfAnimationSteps))
                                    break;
                            }
                        }
                        if (skipAnimation)
                            break;
                    }
                }
            }

            // The animation, the recorded change, the restored selection and the removal of the
            // temporary configuration all run inside this using scope.
            using (new Component.DisabledCleanupCachedTransforms())
            {
                // Animates only when the user setting is on and no test chose to skip. The part's
                // configurable root is pointed at the target first. The animated command may
                // create a temporary configuration, whose name is read afterwards so it can be
                // deleted below.
                if (UserSettings.Default.ConfigurationAnimation && !skipAnimation)
                {
                    if (configurable.TryGetPart(out part) && part.ConfigurableRoot != configurable)
                        part.ConfigurableRoot = configurable;
                    AnimatedChangeConfigurationCommand animCommand = new AnimatedChangeConfigurationCommand(Resources.AssemblyConfigurationsChangeActiveCommandText, journalString, configurable, selectedConfigName);
                    CommandAnimator animator = new CommandAnimator(animCommand, numberOfAnimationSteps, skipAnimation);
                    animator.Animate();
                    tempConfig = animCommand.TemporaryConfigurationName;
                }

                // The selection is captured before the change and put back afterwards, if it was
                // not empty.
                List<IEvaluation> selection = new List<IEvaluation>(window.RootContext.Selection);
                // The change that is recorded and journaled is made here, after any animation has
                // finished. The configurable root is set again in case no animation ran.
                ModifyCommand.Execute(new ModifyCommandTask(() =>
                {
                    if (part.IsAlive() && part.ConfigurableRoot != configurable)
                        part.ConfigurableRoot = configurable;
                    if (configurable.SetActiveConfiguration(selectedConfigName))
                    {
                        ((IEvaluation)configurable).Update();
                    }
                    AbortAutoPlacementAlongAxisToolIfNoActiveConfig();
                }), Resources.AssemblyConfigurationsChangeActiveCommandText, false, journalString);
                if (selection.Count > 0)
                    window.RootContext.Selection = selection;
                // The temporary configuration from the animation is removed after the real switch,
                // outside ModifyCommand.
                if (tempConfig != null)
                    configurable.DeleteConfiguration(tempConfig);
            }
        }
        /// <summary>
        /// Weighs the cost by rendering mode and lowers the shared step count. Wireframe modes
        /// force the cost to int.MaxValue, and shaded-with-edges modes triple it. A cost above 500
        /// gives 0 steps, above 300 at most 3, and above 200 at most 5. For example, 120 components
        /// in a shaded-with-edges mode give 360 and so 3 steps. Because counter is passed by value,
        /// the caller's counts are not changed. Returns true once the step count is 0.
        /// </summary>
        bool SkipAnimationToEnd(RenderingMode renderingMode, int counter, ref int numberOfAnimationSteps)
        {
            if (renderingMode == RenderingMode.WireframeHlr || renderingMode == RenderingMode.WireframeNoHlr)
            {
                counter = int.MaxValue;
            }
            else if (renderingMode == RenderingMode.ShadedEdgesHLR || renderingMode == RenderingMode.ShadedEdgesShaded || renderingMode == RenderingMode.ShadedEdgesNoHLR)
            {
                counter = counter * 3;
            }

            if (counter > 500)
            {
                numberOfAnimationSteps = 0;
            }
            else if (counter > 300 && numberOfAnimationSteps > 3)
            {
                numberOfAnimationSteps = 3;
            }
            else if (counter > 200 && numberOfAnimationSteps > 5)
            {
                numberOfAnimationSteps = 5;
            }

            return numberOfAnimationSteps == 0;
        }
        partial class CommandAnimator : Animator<double>
        {
            /// <summary>
            /// The animated command whose Ratio each step sets before it is applied.
            /// </summary>
            readonly IAnimatedCommand command;

            /// <summary>
            /// Steps the command's ratio from 0 to 1 in numberSteps steps, one each animation tick;
            /// Animate returns when the last step is done. With skipToEnd only the last step is
            /// applied.
            /// </summary>
            public CommandAnimator(IAnimatedCommand command, int numberSteps, bool skipToEnd)
                : base(0.0, 1.0, numberSteps, Animator<double>.TickInterval, true, skipToEnd)
            {
                this.command = command;
                Step += Animator_Step;
            }

            /// <summary>
            /// Sets the ratio, applies the command to the session and redraws the main form. The
            /// redraw is skipped at ratio 1, the final step, because the real change follows right
            /// after.
            /// </summary>
            void Animator_Step(object sender, AnimatorEventArgs<double> e)
            {
                command.Ratio = e.Ratio;
                Session.Current.ApplyCommand(command);
                if (e.Ratio < 1)
                {
                    MainForm.Instance.Refresh();
                }
            }

            /// <summary>
            /// The ratio is reset to 0 before the base loop starts, so the command begins from its
            /// start state.
            /// </summary>
            public void Animate()
            {
                command.Ratio = 0;

                base.Animate();
            }
        }
        /// <summary>
        /// Keeps each combo in line with the current configurable. Item 0 is the localized default
        /// label and the following items are the configuration names, in order. The loop breaks
        /// after the first live combo. It does nothing while a rename is being typed or while the
        /// drop-down is open.
        /// </summary>
        void AssemblyConfigurationsInput_Update(object sender, EventArgs e)
        {
            if (changingConfigurationName)
                return;

            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            command.Enabled = window != null;
            if (window == null)
                return;

            IConfigurable configurable = CommandContainer.UpdateInfo.Configurable;
            foreach (System.ComponentModel.IComponent c in command.Components)
            {
                DevComponents.DotNetBar.ComboBoxItem configurationsComboBox = c as DevComponents.DotNetBar.ComboBoxItem;
                if (configurationsComboBox != null && !configurationsComboBox.ComboBoxEx.IsDisposed)
                {
                    // Rebuilding the items while the list is open would disturb the pick the user
                    // is making.
                    if (configurationsComboBox.ComboBoxEx.DroppedDown)
                        break;

                    // Tag holds the combo controls that already have the handlers, so each one
                    // gets them only once. They are detached when the control is disposed.
                    HashSet<DevComponents.DotNetBar.Controls.ComboBoxEx> attachedCombos = command.Tag as HashSet<DevComponents.DotNetBar.Controls.ComboBoxEx>;
                    // A combo gets new handlers only when it is not yet in the set.
                    if (attachedCombos == null)
                    {
                        attachedCombos = new HashSet<DevComponents.DotNetBar.Controls.ComboBoxEx>();
                        command.Tag = attachedCombos;
                    }
                    if (attachedCombos.Add(configurationsComboBox.ComboBoxEx))
                    {
                        configurationsComboBox.ComboBoxEx.SelectionChangeCommitted += SelectionChangeCommittedEventHandler;
                        configurationsComboBox.ComboBoxEx.KeyPress += KeyPressEventHandler;
                        configurationsComboBox.ComboBoxEx.LostFocus += LostFocusEventHandler;

                        // Detaches the handlers and removes the combo from the set when the
                        // control is disposed, so a new control gets its own handlers.
                        configurationsComboBox.ComboBoxEx.Disposed += (a, b) =>
                        {
                            configurationsComboBox.ComboBoxEx.SelectionChangeCommitted -= SelectionChangeCommittedEventHandler;
                            configurationsComboBox.ComboBoxEx.KeyPress -= KeyPressEventHandler;
                            configurationsComboBox.ComboBoxEx.LostFocus -= LostFocusEventHandler;
                            attachedCombos.Remove(a as DevComponents.DotNetBar.Controls.ComboBoxEx);
                        };
                    }

                    ComboBox.ObjectCollection items = configurationsComboBox.Items;
                    // Item 0 is added once and then kept; ChangeLanguage relabels it in place.
                    if (configurable != null)
                    {
                        if (items.Count == 0)
                        {
                            items.Add(Resources.AssemblyConfigurationsDefault);
                        }
                    }
                    else
                    {
                        // With no target the combo is cleared, blanked and disabled.
                        configurationsComboBox.Items.Clear();
                        configurationsComboBox.Text = string.Empty;
                        configurationsComboBox.Enabled = false;
                        break;
                    }
                    configurationsComboBox.Enabled = true;

                    List<string> newConfigurations = new List<string>(configurable.Configurations);
                    int newCount = newConfigurations.Count;
                    string newActiveConfig = string.Empty;
                    // The active configuration is asked for only when there are configurations.
                    // With none, the default entry is selected.
                    bool isActiveConfigValid = newCount > 0 ? configurable.TryGetActiveConfiguration(out newActiveConfig) : false;
                    bool configurationsNeedToBeRegenerated = true;
                    int oldCount = items.Count;
                    // Shortcut path: if the items after the default already equal the
                    // configuration names in order, nothing is rebuilt. For example, with items
                    // [Default, A, B], configurations [A, B] and item 2 "B" selected while B is
                    // active, the method stops here. If the selection does not match, the code
                    // goes on to reselect without rebuilding.
                    if (newCount == oldCount - 1)
                    {
                        configurationsNeedToBeRegenerated = !configurationsComboBox.Items.Cast<string>().Skip(1).SequenceEqual<string>(newConfigurations);
                        if (!configurationsNeedToBeRegenerated)
                        {
                            int selectedIndex = configurationsComboBox.SelectedIndex;
                            if (!isActiveConfigValid)
                            {
                                if (selectedIndex != 0)
                                {
                                    configurationsComboBox.SelectedIndex = 0;
                                }
                                break;
                            }
                            else if (selectedIndex > -1 && selectedIndex < oldCount && (string)items[selectedIndex] == newActiveConfig)
                            {
                                break;
                            }
                        }
                    }

                    if (configurationsNeedToBeRegenerated)
                    {
                        // Removes every item except item 0, working from the end so the remaining
                        // indexes stay valid.
                        for (int i = oldCount - 1; i > 0; i--)
                        {
                            items.RemoveAt(i);
                        }
                        foreach (string newConfigurationName in configurable.Configurations)
                        {
                            items.Add(newConfigurationName);
                        }
                    }

                    // The text shows the default label unless the active configuration is found in
                    // the list, in which case that item is selected and its name shown.
                    string newInputBoxText = (string)items[0];
                    oldCount = items.Count;
                    if (oldCount == 1 || !isActiveConfigValid)
                    {
                        configurationsComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        for (int idx = 1; idx < oldCount; idx++)
                        {
                            if ((string)items[idx] == newActiveConfig)
                            {
                                configurationsComboBox.SelectedIndex = idx;
                                newInputBoxText = newActiveConfig;
                                break;
                            }
                        }
                    }

                    // Text is assigned only when it changes, which avoids needless UI updates on
                    // every poll.
                    if (command.Text == newInputBoxText)
                    {
                        break;
                    }
                    command.Text = newInputBoxText;
                    break;
                }
            }
        }

        /// <summary>
        /// Relabels item 0 of each live combo with the default text in the new language. The
        /// configuration names are left as they are.
        /// </summary>
        void AssemblyConfigurationsInput_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command.Text == null)
                command.Text = string.Empty;
            command.Hint = Resources.AssemblyConfigurationsInputHint;
            command.HelpId = AssemblyConfigurationsHelpId;

            foreach (System.ComponentModel.IComponent c in command.Components)
            {
                DevComponents.DotNetBar.ComboBoxItem configurationsComboBox = c as DevComponents.DotNetBar.ComboBoxItem;
                if (configurationsComboBox != null && !configurationsComboBox.ComboBoxEx.IsDisposed)
                {
                    ComboBox.ObjectCollection items = configurationsComboBox.Items;
                    if (items.Count > 0)
                    {
                        items[0] = Resources.AssemblyConfigurationsDefault;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new TracelinesTool onto the active window.
        /// </summary>
        void CreateTracelines_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            window.PushTool(new TracelinesTool(window));
        }

        void CreateTracelines_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                command.Enabled = false;
            }
            else
            {
                IConfigurable configurable = CommandContainer.UpdateInfo.Configurable;
                command.Enabled = configurable != null && configurable.HasActiveConfiguration;
            }
            // Checked reflects whether the traceline tool is the active tool, even when there is
            // no window.
            command.Checked = (ActiveTool is TracelinesTool);
        }

        void CreateTracelines_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AssemblyConfigurationsTracelinesCreate;
            command.Hint = Resources.AssemblyConfigurationsTracelinesCreateHint;
            command.HelpId = AssemblyConfigurationsHelpId;
        }

        void AutoPlacementAlongAxis_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            window.PushTool(new AutoPlacementAlongAxisTool(window));
        }

        /// <summary>
        /// Enabled only when the active configuration is explodable. When a configuration is active
        /// but not explodable, an extra paragraph is added to the hint through the format
        /// placeholder, which otherwise receives ".".
        /// </summary>
        void AutoPlacementAlongAxis_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            bool isExplodable = false;
            bool isAutoPlacementAlongAxisToolActive = false;
            string enableAutoPlacementAlongAxisToolHint = ".";
            if (window != null)
            {
                IConfigurable configurable = CommandContainer.UpdateInfo.Configurable;
                isExplodable = configurable != null && configurable.IsActiveConfigurationExplodable;
                isAutoPlacementAlongAxisToolActive = ActiveTool is AutoPlacementAlongAxisTool;
                if (configurable != null && !isExplodable && configurable.HasActiveConfiguration)
                    enableAutoPlacementAlongAxisToolHint = "\r\n\r\n" + Resources.AutoPlacementAlongAxisEnableHint;
            }
            command.Enabled = isExplodable;
            command.Checked = isAutoPlacementAlongAxisToolActive;
            command.Hint = string.Format(Resources.AutoPlacementAlongAxisHint, enableAutoPlacementAlongAxisToolHint);
        }

        void AutoPlacementAlongAxis_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.AutoPlacementAlongAxis;
            command.Hint = string.Format(Resources.AutoPlacementAlongAxisHint, ".");
            command.HelpId = AssemblyConfigurationsHelpId;
        }

        /// <summary>
        /// Toggles the explodable flag of the active configuration. The undo text is chosen from
        /// the value before the toggle, so a configuration that is currently explodable gets the
        /// "not explodable" text.
        /// </summary>
        void CurrentConfigurationExplodable_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IConfigurable configurable = GetConfigurable();
            if (configurable == null)
                return;

            string activeConfigName;
            if (!configurable.TryGetActiveConfiguration(out activeConfigName))
                return;

            ModifyCommand.Execute(new ModifyCommandTask(() => configurable.IsActiveConfigurationExplodable = !configurable.IsActiveConfigurationExplodable), configurable.IsActiveConfigurationExplodable ? Resources.CurrentConfigurationNotExplodableCommandText : Resources.CurrentConfigurationExplodableCommandText);
        }

        /// <summary>
        /// Requires an active configuration, a configurable that is a part, and no along-axis
        /// placement tool in use. The Tag caches the explodable value last shown, so the image and
        /// hint change only when that value changes.
        /// </summary>
        void CurrentConfigurationExplodable_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                command.Enabled = false;
                return;
            }

            IConfigurable configurable = CommandContainer.UpdateInfo.Configurable;
            command.Enabled = configurable != null && configurable.HasActiveConfiguration && !(ActiveTool is AutoPlacementAlongAxisTool) && configurable as IPart != null;
            // A null Tag, set by ChangeLanguage, starts from false with the locked image. A
            // configurable that is explodable then switches to the unlocked image in the same
            // call.
            if (command.Tag == null)
            {
                command.Tag = false;
                command.Image = lockOn;
                command.Hint = Resources.CurrentConfigurationExplodableHint;
            }
            bool oldValue = (bool)command.Tag;
            bool newValue = configurable != null ? configurable.IsActiveConfigurationExplodable : false;
            if (oldValue != newValue)
            {
                command.Tag = newValue;
                command.Image = newValue ? lockOff : lockOn;
                command.Hint = newValue ? Resources.CurrentConfigurationNotExplodableHint : Resources.CurrentConfigurationExplodableHint;
            }
        }

        void CurrentConfigurationExplodable_ChangeLanguage(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Text = Resources.CurrentConfigurationExplodable;
            command.Hint = Resources.CurrentConfigurationExplodableHint;
            command.HelpId = AssemblyConfigurationsHelpId;
            // Clearing the Tag makes the next Update reapply the image and the hint that match the
            // new language.
            command.Tag = null;
        }

        /// <summary>
        /// Enabled by UpdateTransformToolUI whenever a TransformTool is active and this field has
        /// been set.
        /// </summary>
        static UICommand toolGuideTransformSelectCommand;
        /// <summary>
        /// Shared static helper for a transform command. It is enabled only with a window and a
        /// configurable, and it shows the component move image when a configuration is active.
        /// Checked is set when the active tool is a TransformTool. The optional overrides are
        /// applied last, so they win over the computed state.
        /// </summary>
        public static void UpdateTransformToolUI(CoreCommandContainer commandContainer, UICommand command, IInteractionTool activeTool, bool? enforceEnabled = null, bool? enforceChecked = null)
        {
            if (InteractionWindow.ActiveWindow == null)
            {
                command.Enabled = false;
            }
            else
            {
                command.Enabled = true;
                IConfigurable configurable = commandContainer.UpdateInfo.Configurable;
                if (configurable == null)
                {
                    command.Enabled = false;
                    command.Image = move32;
                }
                else
                {
                    command.Image = configurable.HasActiveConfiguration ? moveComponent32 : move32;
                }
            }

            if (activeTool is TransformTool)
            {
                command.Checked = true;
                if (toolGuideTransformSelectCommand != null)
                    toolGuideTransformSelectCommand.Enabled = true;
            }
            else
            {
                command.Checked = false;
            }

            if (enforceEnabled.HasValue)
                command.Enabled = enforceEnabled.Value;
            if (enforceChecked.HasValue)
                command.Checked = enforceChecked.Value;
        }

        /// <summary>
        /// Records the committed combo index and item for Input_Execute. This is the only handler
        /// shown that sets selectedItem.
        /// </summary>
        void SelectionChangeCommittedEventHandler(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
            if (comboBox == null)
                return;

            selectedIndex = comboBox.SelectedIndex;
            selectedItem = comboBox.SelectedItem as string;
        }
        /// <summary>
        /// Handles renaming by typing into the combo. The default entry, or no selection, cancels
        /// and resets selectedIndex. The first key press after a real entry only sets
        /// changingConfigurationName, and that key is not examined. After that, Enter renames the
        /// entry at selectedIndex to the typed text if the text is not blank and not already a
        /// configuration name, then clears the state.
        /// </summary>
        void KeyPressEventHandler(object sender, KeyPressEventArgs e)
        {
            DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
            if (comboBox == null)
                return;

            if (selectedIndex == -1)
            {
                selectedIndex = comboBox.SelectedIndex;
            }
            if (selectedIndex < 1)
            {
                selectedIndex = -1;
                return;
            }

            if (!changingConfigurationName)
            {
                changingConfigurationName = true;
                return;
            }
            if (e.KeyChar == '\r')
            {
                string newConfigurationName = comboBox.Text;
                if (!string.IsNullOrWhiteSpace(newConfigurationName))
                {
                    IConfigurable configurable = GetConfigurable();
                    if (configurable != null)
                    {
                        if (!configurable.Configurations.Contains(newConfigurationName))
                        {
                            // The old name is read from the combo item and not from the active
                            // configuration.
                            string activeConfigurationName = (string)comboBox.Items[selectedIndex];
                            ModifyCommand.Execute(new ModifyCommandTask(() => configurable.RenameConfiguration(activeConfigurationName, newConfigurationName)), Resources.AssemblyConfigurationsRenameCommandText, false, ModifyAssemblyConfigurationNamePrefix + "[" + activeConfigurationName + "]->[" + newConfigurationName + "]");
                        }
                    }
                }
                changingConfigurationName = false;
                selectedIndex = -1;
            }
        }
        /// <summary>
        /// Losing focus acts like Enter and then always clears the rename state. If no key had been
        /// pressed, the simulated Enter only sets the flag, which is cleared again at once, so
        /// nothing is renamed.
        /// </summary>
        void LostFocusEventHandler(object sender, EventArgs e)
        {
            KeyPressEventHandler(sender, new KeyPressEventArgs('\r'));
            changingConfigurationName = false;
            selectedIndex = -1;
        }
    }
}
