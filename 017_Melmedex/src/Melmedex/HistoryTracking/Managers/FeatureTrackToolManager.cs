/*
 * Builds and maintains a toolbox as a chain of block view models linked through NextBlock and
 * PreviousBlock, headed by a start block that is never shown itself. CompleteInitialization first
 * gathers the files of a custom methods folder into one group placed right after the start block,
 * then reads a Toolbox.xml whose Directory and File entries are appended at the end of the chain.
 * Refresh flattens the top level of the chain into Tools, pairing each block with its drop zone,
 * and is called after every change to the links. Selection state lives on the blocks themselves,
 * with LastSelected as the anchor for shift ranges. Most remaining interface members either
 * forward to the session's active feature track manager or return fixed values.
 */
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Class that manages the initialization of the toolbox.
    /// </summary>
    public class FeatureTrackToolManager : IFeatureTrackToolManager, IOblaLioFeatureTrackManager, OblaLio.UserInterface.IFeatureTrackCommandManager
    {


        /// <summary>
        /// Version number.
        /// </summary>
        public int SmartVariableVersion { get; set; } = 2;

        /// <summary>
        /// Map between block IDs.
        /// </summary>
        public Dictionary<Guid, Guid> VersionMap { get; set; } = new Dictionary<Guid, Guid>();


        /// <summary>
        /// Created on first access to Instance; there is no way to replace or reset it afterwards.
        /// </summary>
        private static FeatureTrackToolManager _instance;
        /// <summary>
        /// Head of the toolbox chain, created once in the constructor; it is excluded from Tools
        /// because Refresh starts at its NextBlock, and every selection walk and flattening begins
        /// here.
        /// </summary>
        private readonly IFeatureTrackBlockViewModel _startTool;
        /// <summary>
        /// Set once the XML has been read, or once it is known there is no XML file; ReadXmlFile
        /// returns immediately while it is true, so the chain is never appended to twice.
        /// </summary>
        private bool _initializationComplete;
        /// <summary>
        /// The single custom methods group, null until one is created; once set, ReadCustomScripts
        /// returns early and AddCustomMethod adds to this group instead of making another.
        /// </summary>
        private IFeatureTrackGroupBlockViewModel _customGroup;

        /// <summary>
        /// Contructor of the class.
        /// </summary>
        private FeatureTrackToolManager()
        {
            // Tools has to exist before anything calls Refresh, which clears and refills it rather
            // than replacing it, so bound views keep the same collection.
            Tools = new ObservableCollection<IFeatureTrackBlockViewModel>();
            // The session's scripting context must already be available when Instance is first
            // read, because the start block comes from its view model factory.
            _startTool = OblaLio.UserInterface.Session.Current.ScriptingContext.HistoryTrackViewModelFactory
                .CreateStartBlockViewModel(this, new FeatureTrackBlockViewMoniker(-2), true) as IFeatureTrackBlockViewModel;
        }

        /// <summary>
        /// Null until CompleteInitialization runs; a ReadCustomScripts call before that finds no
        /// directory and returns without doing anything.
        /// </summary>
        public string CustomScriptDir { get; private set; }
        /// <summary>
        /// Complete the initialization.
        /// </summary>
        public void CompleteInitialization()
        {
            // For an AppDataFolder of D:\Data this gives
            // D:\Data\FeatureTracking\Toolbox\Toolbox.xml, and the custom scripts folder below is
            // the CustomMethods sibling in the same Toolbox folder.
            var filename = Path.Combine(OblaLio.UserInterface.Session.Current.ScriptingContext.AppDataFolder,
                "FeatureTracking", "Toolbox", "Toolbox.xml");
            CustomScriptDir = Path.Combine(OblaLio.UserInterface.Session.Current.ScriptingContext.AppDataFolder,
                "FeatureTracking", "Toolbox", "CustomMethods");
            // Custom scripts are read before the XML so their group sits directly after the start
            // block; ReadXmlFile then walks to the end of the chain and appends behind it.
            ReadCustomScripts();
            // Without an XML file, initialization is marked complete here so that any later
            // ReadXmlFile call returns at once.
            if (!File.Exists(filename))
            {
                _initializationComplete = true;
                return;
            }
            ReadXmlFile(filename);
        }

        /// <summary>
        /// Reads and adds the custom scripts to the toolbox.
        /// </summary>
        public void ReadCustomScripts()
        {
            // A group already exists, so rereading would insert a second one into the chain.
            if (_customGroup != null)
            {
                return;
            }

            if (!Directory.Exists(CustomScriptDir))
            {
                return;
            }
            // An empty folder creates no group, which leaves _customGroup null so AddCustomMethod
            // can still create one later.
            if (Directory.GetFiles(CustomScriptDir).Length == 0)
            {
                return;
            }

            // Blocks are gathered before the group is created, so a failure to create the group
            // discards them and leaves no partial group in the chain.
            var temps = new List<IFeatureTrackBlockViewModel>();
            foreach (var file in Directory.GetFiles(CustomScriptDir))
            {
                // Each file that the factory accepts becomes one method block, whatever its extension.
                if (!Context.BlockFactory.TryCreateToolMethodBlock(file, out IFeatureTrackBlockViewBase tempMethod))
                {
                    // Files the factory rejects are skipped silently; if every file is rejected,
                    // the group is still created, just with no children.
                    continue;
                }
                temps.Add(tempMethod as IFeatureTrackBlockViewModel);
            }

            IFeatureTrackBlockViewBase custom;
            // On failure _customGroup stays null, so a later call to this method or to
            // AddCustomMethod can try again.
            if (!Context.BlockFactory.TryCreateToolboxGroupBlock("Custom Methods", out custom, out _))
            {
                return;
            }

            if (!(custom is IFeatureTrackGroupBlockViewModel group))
            {
                return;
            }

            foreach (var tempMethod in temps)
            {
                group.AddChild(tempMethod, false);
            }
            group.ImageKey = "FileOpenIcon";
            // These three steps splice the group between the start block and whatever was first
            // before, so the custom group always appears at the top of the toolbox.
            group.NextBlock = _startTool.NextBlock;
            _startTool.NextBlock = group;
            group.PreviousBlock = _startTool;
            _customGroup = group;
            // Only top-level links changed, so rebuilding Tools is enough for the new group to
            // appear.
            Refresh();
        }

        /// <summary>
        /// Reads the xml file that fills the toolbox.
        /// </summary>
        /// <param name="fileName">Path.</param>
        public void ReadXmlFile(string fileName)
        {
            // Makes the method run at most once after a successful read; a failed load leaves the
            // flag false, so a later call can try again.
            if (_initializationComplete)
            {
                return;
            }

            // With no resolver, external resources referenced by the XML are not fetched while
            // loading.
            var doc = new XmlDocument { XmlResolver = null };
            // A malformed or unreadable file throws out of this method before the flag is set.
            doc.Load(fileName);
            var root = doc.DocumentElement;

            // An empty document returns without marking initialization complete.
            if (root == null)
            {
                return;
            }

            // Walks to the current tail, which is the custom group when one was inserted, so new
            // entries go after everything already in the chain.
            var last = _startTool;
            while (last.NextBlock != null)
            {
                last = last.NextBlock;
            }

            // Only child elements named exactly Directory or File produce blocks; any other node,
            // including comments and whitespace, is ignored.
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Directory":
                        // Relative names resolve against the XML file's own folder, so a File
                        // named Trim in D:\Data\FeatureTracking\Toolbox\Toolbox.xml reads
                        // D:\Data\FeatureTracking\Toolbox\Trim.
                        var directory = ReadDirectory(node, Path.GetDirectoryName(fileName));
                        if (directory == null)
                        {
                            // A directory that could not become a group is left out, and the tail
                            // stays where it was.
                            continue;
                        }
                        last.NextBlock = directory;
                        directory.PreviousBlock = last;
                        last = directory;
                        break;
                    case "File":
                        // A missing, invalid or rejected file yields null and is simply not linked
                        // in.
                        var file = ReadFile(node, Path.GetDirectoryName(fileName));
                        if (file != null)
                        {
                            last.NextBlock = file;
                            file.PreviousBlock = last;
                            last = file;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Tools is rebuilt once after all entries are linked rather than after each one.
            Refresh();
            _initializationComplete = true;
        }

        /// <summary>
        /// Returns the value of the attribute called exactly "name" and the last one wins if
        /// several match; a node without it yields an empty string.
        /// </summary>
        private static string GetName(XmlNode node)
        {
            var name = string.Empty;
            if (node.Attributes == null)
            {
                return name;
            }

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "name")
                {
                    name = attribute.InnerText;
                }
            }
            return name;
        }

        /// <summary>
        /// Child blocks are collected first and then added to a new group, recursing for nested
        /// Directory elements, so the result is a tree held inside the group rather than links in
        /// the top-level chain.
        /// </summary>
        private IFeatureTrackBlockViewModel ReadDirectory(XmlNode directory, string tempDirectoryPath)
        {
            ICollection<IFeatureTrackBlockViewModel> nodes = new List<IFeatureTrackBlockViewModel>();

            foreach (XmlNode node in directory.ChildNodes)
            {
                switch (node.Name)
                {
                    case "File":
                        // The same base folder is passed unchanged, so files inside nested
                        // Directory elements also resolve against the XML folder, not a subfolder
                        // named after the directory.
                        var file = ReadFile(node, tempDirectoryPath);
                        if (file == null)
                        {
                            continue;
                        }
                        nodes.Add(file);
                        break;
                    case "Directory":
                        // A nested directory that fails to become a group is dropped, while its
                        // siblings are kept.
                        var directoryNode = ReadDirectory(node, tempDirectoryPath);
                        if (directoryNode != null)
                        {
                            nodes.Add(directoryNode);
                        }
                        break;
                    default:
                        break;
                }
            }

            IFeatureTrackBlockViewBase dirBlock;
            // A directory without a name attribute passes an empty string as the group name; a
            // group is still created when it has no usable children.
            if (!Context.BlockFactory.TryCreateToolboxGroupBlock(GetName(directory), out dirBlock, out _))
            {
                return null;
            }

            if (!(dirBlock is IFeatureTrackGroupBlockViewModel group))
            {
                return null;
            }

            foreach (var node in nodes)
            {
                group.AddChild(node, false);
            }
            // Every XML directory group gets the same icon as the custom methods group.
            group.ImageKey = "FileOpenIcon";

            return group;
        }

        /// <summary>
        /// Returns null when the file is missing, fails validation or cannot be turned into a
        /// OblaLio block. Only the validation failure is reported on the status bar.
        /// </summary>
        private IFeatureTrackBlockViewModel ReadFile(XmlNode node, string tempDirectoryPath)
        {
            // With no name attribute this becomes the base folder path itself, which File.Exists
            // reports as missing, so the entry returns null.
            var file = Path.Combine(tempDirectoryPath, GetName(node));

            if (!File.Exists(file))
            {
                return null;
            }

            // Parsing happens before any block is created, so an invalid script reports to the
            // status bar and never reaches the factory.
            var script = File.ReadAllText(file);

            if (!IsValidScript(script))
            {
                OblaLio.ApplicationManager.Application.ReportStatus("Invalid script", OblaLio.StatusMessageType.Error, null);
                return null;
            }

            var name = "Custom";
            // The first line containing the marker is used; the dot stops at the line break, and
            // Trim removes spaces and any carriage return, so "# Block Name Fillet edges" gives
            // the title "Fillet edges".
            var matcher = System.Text.RegularExpressions.Regex.Match(script, @"# Block Name .*");
            if (matcher.Success)
            {
                name = matcher.Value.Substring("# Block Name".Length).Trim();
            }

            // Default icon for toolbox file blocks when the script has no image marker line.
            var image = "PenIcon";
            matcher = System.Text.RegularExpressions.Regex.Match(script, @"# Block Image .*");
            if (matcher.Success)
            {
                image = matcher.Value.Substring("# Block Image".Length).Trim();
            }


            if (!Context.BlockFactory.TryCreateToolBlock(script, String.Empty, true, false, out IFeatureTrackBlockViewBase block, out _))
            {
                return null;
            }

            // Title and image can only be set on OblaLio block view models; other block types
            // are rejected.
            if (!(block is IOblaLioFeatureTrackBlockViewModel vm))
            {
                return null;
            }

            vm.Title = name;
            vm.ImageKey = image;

            return vm;
        }

        /// <summary>
        /// Lazy singleton created on first read; the constructor is private, so this is the only
        /// way to get an instance.
        /// </summary>
        public static FeatureTrackToolManager Instance => _instance ?? (_instance = new FeatureTrackToolManager());

        /// <summary>
        /// Collection of blocks in the toolbox.
        /// </summary>
        public ObservableCollection<IFeatureTrackBlockViewModel> Tools { get; }

        /// <summary>
        /// Last block that was selected.
        /// </summary>
        public IFeatureTrackBlockViewModel LastSelected { get; set; }

        /// <inheritdoc/>
        public void Dispose()
        {
        }

        /// <inheritdoc/>
        public event EventHandler<EventArgs> BlockScriptEdited;

        /// <inheritdoc/>
        public bool IsDebugging()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool SimStateChanged { get; set; }

        /// <inheritdoc/>
        public IScriptReplayRunManager RunManager => (
            OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)
            ?.RunManager;

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel StartBlock => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)
            ?.StartBlock;

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel StartParameter => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)
            ?.StartParameter;

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel ActiveBlock => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)
            ?.ActiveBlock;

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel StartTool => _startTool;

        /// <inheritdoc/>
        public IList<IFeatureTrackBlockViewModel> SelectedBlocks =>
            _startTool.GetForwardFlattened()
                .Where(b => b.Selected)
                .ToList();

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel LastDropZone => Tools.LastOrDefault()?.DropZone;

        /// <inheritdoc/>
        public bool AllowFeatureTrackCommand()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void ForceRegenerate(IFeatureTrackBlockViewModel block, bool undoSketch)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void OnScriptComplete()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void ActivateBlock(IFeatureTrackBlockViewModel block)
        {
            return;
        }

        /// <inheritdoc/>
        public bool IsValidScript(string script)
        {
            // The script is parsed in the session's active environment without being run.
            var output = OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ParseScript(script);
            if (output == null)
            {
                return false;
            }
            // A parse result without an error list counts as valid.
            if (output.GetErrors() == null)
            {
                return true;
            }
            // Errors whose message is exactly "'return' outside function" are ignored, so a script
            // with a top-level return still passes; for errors of that message plus one syntax
            // error, the count is 1 and the script is rejected.
            return output.GetErrors().Count(e => e.Message != "'return' outside function") == 0;
        }

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel InsertCustomExpression(IFeatureTrackBlockViewModel last, string expression, bool journal = false)
        {
            // A drop zone is replaced by the block it belongs to, and its drop indicator is hidden
            // before validation, so it is hidden even when the expression is rejected.
            if (last is IFeatureTrackDropZoneBlockViewModel zone)
            {
                zone.ShowDrop = false;
                last = zone.MainItem;
            }
            if (!IsValidScript(expression))
            {
                // Same status message as for invalid toolbox files; the caller receives null and
                // nothing in the chain changes.
                OblaLio.ApplicationManager.Application.ReportStatus("Invalid script", OblaLio.StatusMessageType.Error, null);
                return null;
            }

            var name = "Custom";
            var matcher = System.Text.RegularExpressions.Regex.Match(expression, @"# Block Name .*");
            if (matcher.Success)
            {
                name = matcher.Value.Substring("# Block Name".Length).Trim();
            }
            // The default icon here differs from the one used for blocks read from toolbox files.
            var image = "PenOpen";
            matcher = System.Text.RegularExpressions.Regex.Match(expression, @"# Block Image .*");
            if (matcher.Success)
            {
                image = matcher.Value.Substring("# Block Image".Length).Trim();
            }

            if (!Context.BlockFactory.TryCreateToolBlock(expression, String.Empty, true, false, out IFeatureTrackBlockViewBase block, out _))
            {
                return null;
            }
            if (!(block is IOblaLioFeatureTrackBlockViewModel vm))
            {
                return null;
            }

            vm.Title = name;
            vm.ImageKey = image;
            // The new block is linked as the successor of the target block, and whatever
            // followed the target is relinked after it.
            var following = last.NextBlock;
            // Inserting after a block that ends the chain leaves following null, so only the new
            // block's links are set.
            last.NextBlock = vm;
            vm.PreviousBlock = last;
            vm.NextBlock = following;
            if (following != null)
            {
                following.PreviousBlock = vm;
            }
            // Rebuilds Tools so the new block and its drop zone appear right after the target.
            Refresh();

            return vm;
        }

        /// <inheritdoc/>
        public void CompleteDeserialization(IFeatureTrackBlockViewModel startBlock, bool refresh)
        {
            return;
        }

        /// <inheritdoc/>
        public int IncrementBlockCount()
        {
            // Every call returns 1, whatever the number of blocks.
            return 1;
        }

        /// <inheritdoc/>
        public void OnEscape()
        {
            return;
        }

        /// <inheritdoc/>
        public void OnWindowChange()
        {
            return;
        }

        /// <inheritdoc/>
        public void OnBlockScriptEdit(string script)
        {
            // Only the notification is raised; the script text is not stored or passed on.
            BlockScriptEdited?.Invoke(this, EventArgs.Empty);
            return;
        }

        /// <inheritdoc/>
        public bool StartScriptDebug(IFeatureTrackBlockViewModel block)
        {
            return false;
        }

        /// <inheritdoc/>
        public void EndScriptDebug(InterpreterContracts.Results.IScriptResult result)
        {
            return;
        }

        /// <inheritdoc/>
        public void OpenScript(IFeatureTrackBlockViewModel item)
        {
            (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager)
                ?.OpenScript(null);

            // The active manager's OpenScript is always called with null first, but only script
            // block items are then opened in the view model.
            if (item is IScriptBlockViewModel)
            {
                OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackViewModel.SetOpenScript(item);
            }
        }

        /// <inheritdoc/>
        public void OnMouseUp(IFeatureTrackBlockViewModel vm)
        {
            // Clearing the anchor after a mouse release means the next shift click without a fresh
            // plain click selects just the clicked item.
            LastSelected = null;
        }

        /// <inheritdoc/>
        public void Select(IFeatureTrackBlockViewModel item, bool shift, bool ctrl, bool fromMouse = true)
        {
            // A null item clears every selection in the chain along with the anchor.
            if (item == null)
            {
                LastSelected = null;
                foreach (IFeatureTrackBlockViewModel tool in _startTool.GetForwardFlattened())
                {
                    tool.Selected = false;
                }
                return;
            }

            // Plain click gives single selection and makes the item the anchor for later shift
            // clicks.
            if (!ctrl && !shift)
            {
                foreach (IFeatureTrackBlockViewModel tool in _startTool.GetForwardFlattened())
                {
                    tool.Selected = false;
                }

                item.Selected = true;
                LastSelected = item;
                return;
            }

            // Ctrl alone toggles the item; the anchor moves only when the item becomes selected,
            // and deselecting leaves the old anchor in place.
            if (ctrl && !shift)
            {
                item.Selected = !item.Selected;
                if (item.Selected)
                {
                    LastSelected = item;
                }

                return;
            }

            // Shift with no anchor behaves like a plain click, except that other selections are
            // not cleared.
            if (LastSelected == null)
            {
                item.Selected = true;
                LastSelected = item;
                return;
            }

            // A drop zone stands for its block, so a range ends at the block it belongs to.
            if (item is IFeatureTrackDropZoneBlockViewModel zone)
            {
                item = zone.MainItem;
            }

            // The range is walked forward from whichever end comes first; with chain A, B, C, D,
            // anchor B and a shift click on D, D's forward list lacks B, so the walk starts at B
            // and selects B, C and D before stopping at D.
            if (item.GetForwardFlattened(false, true, true).Contains(LastSelected))
            {
                // Blocks outside the range keep their current state, since shift never clears
                // other selections.
                foreach (var tool in item.GetForwardFlattened(false, true, true))
                {
                    tool.Selected = true;
                    if (tool == LastSelected)
                    {
                        return;
                    }
                }
            }
            else
            {
                foreach (var tool in LastSelected.GetForwardFlattened(false, true, true))
                {
                    tool.Selected = true;
                    if (tool == item)
                    {
                        return;
                    }
                }
            }
        }

        /// <inheritdoc/>
        public void AcceptScriptChange()
        {
            // Changes are accepted only when this instance is the manager currently attached to
            // the session's view model.
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackViewModel.FeatureTrackManager != this)
            {
                return;
            }
            OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackViewModel.AcceptChange(false);
        }

        /// <inheritdoc/>
        public bool TryCreateBlock(string script, out InterpreterContracts.Results.IScriptResult result)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void CloseAll()
        {
            return;
        }

        /// <inheritdoc/>
        public IList<IFeatureTrackBlockViewModel> GetSelected(IFeatureTrackBlockViewModel seed)
        {
            // The seed is kept even when it is not selected, so the result is never empty for a
            // non-null seed.
            var list = _startTool.GetForwardFlattened()
                .Where(b => b.Selected || b == seed)
                .ToList();
            if (!list.Contains(seed))
            {
                // A seed that is not in the chain at all is placed first; for selected blocks B
                // and C and an outside seed S the result is S, B, C.
                list.Insert(0, seed);
            }

            return list;
        }

        /// <inheritdoc/>
        public IFeatureTrackBlockViewModel GetFromIndex(int index)
        {
            return null;
        }

        /// <inheritdoc/>
        public ICollection BuildContextMenu()
        {
            return null;
        }

        /// <inheritdoc/>
        public ICollection BuildParameterContextMenu()
        {
            return null;
        }

        /// <inheritdoc/>
        public ICollection BuildVariableContextMenu()
        {
            return null;
        }

        /// <inheritdoc/>
        public bool IsRunning => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.IsRunning ?? false;

        /// <inheritdoc/>
        public bool IsSketching => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.IsSketching ?? false;

        /// <inheritdoc/>
        public bool FromTester
        {
            // The getter tolerates a missing environment or manager, while the setter writes
            // straight through to the active manager.
            get => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.FromTester ?? false;
            set => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.FromTester = value;
        }

        /// <inheritdoc/>
        public bool IsManagerActive
        {
            // Same pass-through as FromTester, reading and writing the active manager's flag.
            get => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.IsManagerActive ?? false;
            set => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.IsManagerActive = value;
        }

        /// <inheritdoc/>
        public IFeatureTrackFileManager FileManager => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.FileManager;

        /// <inheritdoc/>
        public ICollection<IBlockBase> ReplayParameters => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.ReplayParameters;

        /// <summary>
        /// Both lists come straight from the active manager and are null when it is missing.
        /// </summary>
        public ICollection<IBlockBase> ReadonlyReplayParameters => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.ReadonlyReplayParameters;

        public ICollection<IBlockBase> WritableReplayParameters => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.WritableReplayParameters;

        /// <inheritdoc/>
        public FeatureTrackState State => FeatureTrackState.UpToDate;

        /// <inheritdoc/>
        public void OnDocOpened()
        {
            return;
        }

        /// <inheritdoc/>
        public void OnInitDocLoaded()
        {
            return;
        }

        /// <inheritdoc/>
        public void OnDocClose()
        {
            return;
        }

        /// <inheritdoc/>
        public bool RunToEnd(bool forceLoad = false)
        {
            return true;
        }

        /// <inheritdoc/>
        public void CleanUpParametersAndGroups()
        {
            return;
        }

        /// <inheritdoc/>
        public void CleanUpGroups()
        {
            return;
        }

        /// <inheritdoc/>
        public void RecordSketch(object datum)
        {
            return;
        }

        /// <inheritdoc/>
        public void Refresh(bool forceOnRolling = false)
        {
            // The chain, not Tools, holds the structure, so Tools is rebuilt from scratch; for
            // start, G, X the result is G, G's drop zone, X, X's drop zone.
            Tools.Clear();
            // Only the top-level NextBlock chain is listed, so children held inside groups do not
            // appear in Tools.
            var current = _startTool.NextBlock;
            while (current != null)
            {
                Tools.Add(current);
                Tools.Add(current.DropZone);
                current = current.NextBlock;
            }
        }

        /// <inheritdoc/>
        public void OnParametersLoaded()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool LoadAndRun(bool withInitialFile = true)
        {
            return false;
        }

        /// <inheritdoc/>
        public void RecordScript(OblaLio.IScripter scripter)
        {
            return;
        }

        /// <inheritdoc/>
        public void CommitUndoSteps(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, string name, bool addToLast)
        {
            return;
        }

        /// <inheritdoc/>
        public void CommitEndingSketchStep(IList<IFeatureTrackSketchUndoStep> sketchSteps)
        {
            return;
        }

        /// <inheritdoc/>
        public void OnUndoRedo()
        {
            return;
        }

        /// <inheritdoc/>
        public bool ApplyParameterChanges()
        {
            return false;
        }

        /// <inheritdoc/>
        public bool CanCurrentCommandEndSketch()
        {
            return false;
        }

        /// <inheritdoc/>
        public void SetRunFrom(IBlockBase block, bool undo)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void SetUpdateTool(IBlockBase block, Func<bool> update, int loopCount)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public ICollection<IBlockBase> GetAllBlocks()
        {
            return null;
        }

        /// <inheritdoc/>
        public ICollection<IBlockBase> GetSelectedBlocks()
        {
            return null;
        }

        /// <inheritdoc/>
        public ICollection<IBlockBase> GetSelectedParameters()
        {
            return null;
        }

        /// <inheritdoc/>
        public IOptimizationControl GetCreateOptimizationControl(IBlockBase block)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public IOptimizationControl GetOptimizationControl(IBlockBase block)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public IOptimizationState GetCurrentState()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false)
        {
            return;
        }

        /// <inheritdoc/>
        public void RecordCreatedOverride(ICollection<OblaLio.IEvaluation> created)
        {
            return;
        }

        /// <inheritdoc/>
        public ICollection<OblaLio.ISmartVariable> GetAndCleanRecordedSmartVariable()
        {
            return null;
        }

        /// <inheritdoc/>
        public IList<IFeatureTrackBlockViewBase> GetParametersOfType(Type type, IFeatureTrackBlockViewBase startBlock, OblaLio.ScriptValueType? valueType)
        {
            return null;
        }

        /// <inheritdoc/>
        public void RemoveIfUnused(IFeatureTrackBlockViewBase parameter)
        {
            return;
        }

        /// <summary>
        /// Passes through to the active history manager, or returns null when that manager is not a
        /// OblaLio one.
        /// </summary>
        IList<IBlockBase> OblaLio.UserInterface.IFeatureTrackCommandManager.Blocks => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as OblaLio.UserInterface.IFeatureTrackCommandManager)?.Blocks;

        /// <summary>
        /// Null when the active manager does not implement the command manager interface.
        /// </summary>
        IList<IBlockBase> OblaLio.UserInterface.IFeatureTrackCommandManager.Parameters => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as OblaLio.UserInterface.IFeatureTrackCommandManager)?.Parameters;

        /// <summary>
        /// Both view collections belong to the active manager; the toolbox's own blocks are in
        /// Tools.
        /// </summary>
        public ObservableCollection<IFeatureTrackBlockViewModel> BlockViews => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)?.BlockViews;

        public ObservableCollection<IFeatureTrackBlockViewModel> ParameterViews => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)?.ParameterViews;

        public bool OpeningSketch { get; set; }

        /// <summary>
        /// Blocks are created through the tool environment's context, not the session's active
        /// manager, and it is read again on every access.
        /// </summary>
        public IFeatureTrackBlockContext Context => FeatureTrackToolEnvironment.Instance.FeatureTrackContext;

        public IFeatureTrackSketchBlockViewModel ActiveSketchBlock
        {
            // Null when the active manager is not a OblaLio one.
            get => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)?.ActiveSketchBlock;
            set
            {
                // Ignored when the active history manager is not a OblaLio one.
                var smart = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager;
                if (smart == null)
                    return;
                smart.ActiveSketchBlock = value;
            }
        }
        public IFeatureTrackEnvironment ScriptEnvironment => null;

        public OblaLio.IDocument Document
        {
            // Reads and writes the active manager's document; the setter does nothing when that
            // manager is not a OblaLio one.
            get => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)?.Document;
            set
            {
                var smart = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager;
                if (smart == null)
                    return;
                smart.Document = value;
            }
        }
        public OblaLio.Flag FileLoading => false;

        public void LoadStart()
        {
        }

        public void CancelSketch(IFeatureTrackSketchBlockViewModel sketchBlock)
        {

        }

        public void OpenParameter(IFeatureTrackBlockViewModel item, IScriptParameter parameter)
        {
            (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager)
                ?.OpenScript(null);
            // Unlike OpenScript, the parameter is opened for any kind of item.
            OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackViewModel.SetOpenParameter(item, parameter);
        }

        public void OpenSelectionTool(IScriptParameter parameter, IBlockBase block)
        {
            throw new NotImplementedException();
        }

        public void OnSketchEnding()
        {
            return;
        }

        public IList<IFeatureTrackBlockViewBase> GetBlocks(IFeatureTrackBlockViewBase startBlock, string type, bool includePrevious, bool includeSelf, bool includeNext, bool expressionsOnly)
        {
            // A new empty list is returned on each call, never null.
            return new List<IFeatureTrackBlockViewBase>();
        }

        public IFeatureTrackBlockViewModel AddCustomMethod(string filePath)
        {
            // The method block is created first, so a file the factory rejects returns null
            // without creating a group.
            if (!(Context.BlockFactory.TryCreateToolMethodBlock(filePath, out IFeatureTrackBlockViewBase method)))
            {
                return null;
            }
            // The group is created on first use and spliced in directly after the start block,
            // with the former first block's back link updated to point at it.
            if (_customGroup == null)
            {
                if (!Context.BlockFactory.TryCreateToolboxGroupBlock("Custom Methods", out IFeatureTrackBlockViewBase group, out _))
                {
                    return null;
                }
                if (!(group is IFeatureTrackGroupBlockViewModel vm))
                {
                    return null;
                }
                vm.ImageKey = "FileOpenIcon";
                vm.NextBlock = _startTool.NextBlock;
                if (vm.NextBlock != null)
                {
                    vm.NextBlock.PreviousBlock = vm;
                }
                _startTool.NextBlock = vm;
                vm.PreviousBlock = _startTool;
                _customGroup = vm;
            }

            // The new method is added as a child of the group, not as a top-level link.
            _customGroup.AddChild(method as IFeatureTrackBlockViewModel, true);
            // Rebuilds Tools so a newly created group appears; the added method itself sits inside
            // the group.
            Refresh();
            return method as IFeatureTrackBlockViewModel;
        }
    }
}
