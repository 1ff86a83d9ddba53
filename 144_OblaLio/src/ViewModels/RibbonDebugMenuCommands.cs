/*
 * Builds the whole Debug menu tree once, in the static constructor, and exposes its top as
 * RootCommand. Named placeholder commands for the root and its submenus are registered first so
 * that Wrap can turn names into command view models. Fixed submenus come from name lists, while
 * the visual breakpoint and option submenus are generated from VisualBreakpoint.LabelInfos and
 * IncubatorOptions.Options. Generated items get unique command names and are added to
 * UICommandManager. Breakpoint items flip their own check state, whereas option items change the
 * option and receive their check state back through the Incubators map.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.UICommands;
using RalvoLio.ViewModels;
using System.ComponentModel;

namespace OblaLio.ViewModels
{
    internal static class RibbonDebugMenuCommands
    {
        public static readonly ICommandViewModel RootCommand;

        /// <summary>
        /// Maps each option to its generated menu command so that option changes can update the
        /// command's check mark; filled by CreateIncubatorOptionMenuItem.
        /// </summary>
        private static readonly Dictionary<IncubatorOption, UICommand> Incubators =
            new Dictionary<IncubatorOption, UICommand>();

        /// <summary>
        /// Null or empty names give a null entry instead of a command, so the null markers in the
        /// name lists below become null children in the menus.
        /// </summary>
        private static ICommandViewModel Wrap(string commandName)
        {
            if (string.IsNullOrEmpty(commandName))
                return null;
            return CommandViewModel.Create(commandName);
        }

        static RibbonDebugMenuCommands()
        {
            // These registrations must precede the Wrap calls below, which resolve commands by
            // these names.
            UICommandHelper.CreateTemporaryCommand("DebugMenuRoot", "Debug",
                null, "OblaLio debugging tools and unfinished features");
            UICommandHelper.CreateTemporaryCommand("DebugMenuJournalSubMenu", "Journal");
            UICommandHelper.CreateTemporaryCommand("DebugMenuToolsSubMenu", "Debugging Tools");
            UICommandHelper.CreateTemporaryCommand("DebugMenuLegacySubmenu", "Legacy");
            UICommandHelper.CreateTemporaryCommand("DebugMenuVisualBreakpointsSubmenu", "Visual Breakpoints");
            UICommandHelper.CreateTemporaryCommand("DebugMenuIncubatorOptionsSubmenu", "Incubator Options");
            UICommandHelper.CreateTemporaryCommand("DebugMenuDeveloperOptionsSubmenu", "Developer Options");
            UICommandHelper.CreateTemporaryCommand("DebugMenuAcisOptionsSubmenu", "Acis Debug Options");

            RootCommand = Wrap("DebugMenuRoot");

            var journalRoot = Wrap("DebugMenuJournalSubMenu");
            // Null entries in this list become null children, splitting the submenu into runs of
            // related commands.
            journalRoot.Children = new ObservableCollection<ICommandViewModel>(new[]
            {
                "JournalBreakAt",
                null,
                "JournalRunnerWindow",
                null,
                "JournalReplayRevious",
                "JournalReplay",
                "JournalReplayWithDelay",
                "JournalReplayWithDelayAtStep",
                null,
                "JournalSavePrevious",
                "JournalSaveCurrent",
                "DebugCreateImportGroupTest",
                null,
                "JournalStep",
                "JournalPause",
                "JournalSaveAndContinue",
                null,
                "JournalCreateBook",
                "JournalInsertChapter",
                "JournalRunChapter",
                "JournalDebug",
                "JournalEcho",
                null,
                "JournalShowCursor",
                "JournalAutoUpdateValidations"
            }.Select(i => Wrap(i)));

            var debugRoot = Wrap("DebugMenuToolsSubMenu");
            debugRoot.Children = new ObservableCollection<ICommandViewModel>(new[]
            {
                "DebugWatchSelection",
                "DebugObjectBrowser",
                "DebugSelectByID",
                "DebugCreateVideo",
                null,
                "DebugShowDebugProperties",
                null,
                "DebugShowBoundingBox",
                "DebugShowFaceNormals",
                "DebugShowControlPoints",
                "DebugShowFaceSeam",
                "DebugShowLog",
                "DebugShowOffsetPairs",
                "DebugShowPullPerformanceInfo",
                "DebugShowDraggedFillets",
                "DebugShowWelcomeScreen",
                null,
                "CreateBeam",
                "DebugCreateBlocks",
                "DebugCreateTransformedComponent",
                "DrawSpline",
                "DebugInsertDrawingFromFile",
                "DebugReverseFaceNormal",
                "DebugCheckAngleParse",
                "SetlostSupport",
                "DebugEnableAcisJournaling",
                null,
                "DebugTestProtrusion",
                "DebugTestDepression",
                null,
                "DebugDump",
                "DebugShowDebugWindow"
            }.Select(i => Wrap(i)));

            var legacyRoot = Wrap("DebugMenuLegacySubmenu");
            legacyRoot.Children = new ObservableCollection<ICommandViewModel>(new[]
            {
                "Move2D",
                "Pull2D",
                null,
                "DebugLinearPattern",
                "DebugCircularPattern"
            }.Select(i => Wrap(i)));

            var visualBreakpointRoot = Wrap("DebugMenuVisualBreakpointsSubmenu");
            // Breakpoint, incubator, developer and ACIS submenus are filled from runtime data
            // rather than fixed name lists.
            PopulateVisualBreakpointMenus(visualBreakpointRoot);

            var incubatorRoot = Wrap("DebugMenuIncubatorOptionsSubmenu");
            PopulateIncubatorOptionsMenus(IncubatorOptionType.Incubator, incubatorRoot);

            var developerRoot = Wrap("DebugMenuDeveloperOptionsSubmenu");
            PopulateIncubatorOptionsMenus(IncubatorOptionType.DeveloperOption, developerRoot);

            var acisRoot = Wrap("DebugMenuAcisOptionsSubmenu");
            PopulateIncubatorOptionsMenus(IncubatorOptionType.AcisDebugOption, acisRoot);

            // Root children are the submenu view models, two wrapped commands and a null, followed
            // by a flat list of wrapped command names that keeps its own null entries.
            RootCommand.Children = new ObservableCollection<ICommandViewModel>(
                new[] { journalRoot, Wrap("ShowScriptConsole"), debugRoot, legacyRoot, Wrap("DebugFileReport"), visualBreakpointRoot, null, incubatorRoot, developerRoot, acisRoot }.Concat(new[]{
                null,
                "DebugShowCmdLineInfo",
                "DebugTestPerformance",
                "DebugStartTimer",
                "DebugStopTimer",
                "DebugCheckSketch",
                "DebugCheckModelerBody",
                "DebugRepairModelerBody",
                null,
                "DebugValidateViewSnapshot",
                "DebugValidateViewSnapshotWithUIDecorations",
                "DebugValidateRibbonSnapshot",
                "DebugValidateStructureTreeSnapshot",
                "DebugValidateStatusBarSnapshot",
                null,
                "DebugValidateOptionsPanelEnableSnapshot",
                "DebugValidateContextMenuContents",
                "DebugValidateMiniToolbarContents",
                "GenerateMassProperties",
                "DebugValidateAllDimensions",
                "DebugValidateAllNotes",
                "DebugValidateGDTv2",
                null,
                "CopyMeasuredValue",
                "DebugValidateDrawingSheetInformation",
                "DebugValidateHoleTables",
                "DebugValidateOpenFileTypes",
                "DebugValidateSaveAsFileTypes",
                "DebugValidateUI",
                null,
                "DebugCreateUIReport",
                "DebugSaveRibbonToXml",
                "DebugCreateModelStatisticsReport",
                "DebugTest"
            }.Select(i => Wrap(i))));}

        private static void PopulateVisualBreakpointMenus(ICommandViewModel root)
        {
            // One text-only parent item per distinct Category, in the order GroupBy first meets
            // them, each holding one toggle item per breakpoint label.
            foreach (var grouping in VisualBreakpoint.LabelInfos.GroupBy((l) => l.Category))
            {
                ICommandViewModel groupItem = CommandViewModel.Create(new UICommand { Text = grouping.Key });
                root.Children.Add(groupItem);
                foreach (var info in grouping)
                {
                    groupItem.Children.Add(CreateVisualBreakpointMenuItem(info));
                }
            }
        }

        private static ICommandViewModel CreateVisualBreakpointMenuItem(VisualBreakpoint.LabelInfo breakpoint)
        {
            UICommand command = new UICommand();
            // A fresh GUID per item keeps command names unique in UICommandManager even when
            // labels repeat.
            command.CommandName = string.Format("VisualBreakpointGeneratedMenuItem_{0}", Guid.NewGuid());
            command.Text = breakpoint.Label;
            command.Execute += ToggleVisualBreakpoint_Execute;
            UICommandManager.Instance.UICommands.Add(command);
            return CommandViewModel.Create(command);
        }

        private static void ToggleVisualBreakpoint_Execute(object sender, UICommandEventArgs e)
        {
            // The label in Text identifies the breakpoint: the command's check mark is flipped
            // first, and its new value is passed to SetBreakpoint.
            UICommand command = sender as UICommand;
            command.Checked = !command.Checked;
            VisualBreakpoint.SetBreakpoint(command.Text, command.Checked);
        }

        private static void PopulateIncubatorOptionsMenus(IncubatorOptionType type, ICommandViewModel root)
        {
            // Categorised options come first, one parent per category; a null entry follows only
            // when at least one group was added; uncategorised options are appended last at the
            // top level. Two options in one category plus one with None give the group, a null,
            // then the lone option. The options query is lazy and is evaluated again by each
            // filter.
            var options = IncubatorOptions.Options.Where(o => o.Type == type);

            var grouping = options.Where((o) => o.Category != IncubatorCategory.None)
                .GroupBy((o) => o.Category);

            var ungroupedOptions = options.Where(o => o.Category == IncubatorCategory.None);

            var converter = new IncubatorCategoryConverter();

            foreach (var group in grouping)
            {
                ICommandViewModel groupItem = CommandViewModel.Create(new UICommand { Text = converter.ConvertToString(group.Key) });
                root.Children.Add(groupItem);
                foreach (var option in group)
                {
                    groupItem.Children.Add(CreateIncubatorOptionMenuItem(option));
                }
            }

            if (root.Children.Any())
            {
                root.Children.Add((ICommandViewModel)null);
            }

            foreach (var option in ungroupedOptions)
            {
                root.Children.Add(CreateIncubatorOptionMenuItem(option));
            }
        }

        private static ICommandViewModel CreateIncubatorOptionMenuItem(IncubatorOption option)
        {
            // The command starts with the option's current state and keeps the option in Tag for
            // ToggleIncubator_Execute; Dictionary.Add throws ArgumentException if the same option
            // arrives twice.
            UICommand command = new UICommand();
            command.CommandName = string.Format("IncubatorOptionGeneratedMenuItem_{0}", Guid.NewGuid());
            command.Text = option.Name;
            command.Checked = option.Checked;
            command.Tag = option;
            UICommandManager.Instance.UICommands.Add(command);
            Incubators.Add(option, command);
            option.Changed += IncubatorOption_Changed;
            command.Execute += ToggleIncubator_Execute;
            return CommandViewModel.Create(command);
        }

        private static void IncubatorOption_Changed(object sender, SubjectEventArgs<IncubatorOption> e)
        {
            // Copies the option's new state onto its mapped command.
            IncubatorOption option = sender as IncubatorOption;
            Incubators[option].Checked = option.Checked;
        }

        private static void ToggleIncubator_Execute(object sender, UICommandEventArgs e)
        {
            // Sets the option to the inverse of the command's check mark without touching the
            // command; the only shown path that updates the command's check mark is
            // IncubatorOption_Changed.
            UICommand command = sender as UICommand;
            IncubatorOption option = command.Tag as IncubatorOption;
            option.Checked = !command.Checked;
        }
    }
}
