/*
 * Builds a toolbox of script tool blocks as a chain linked by NextBlock and PreviousBlock,
 * starting from a private start block, and mirrors that chain into the flat Tools collection for
 * display. CompleteInitialization loads Toolbox.xml from the app data folder. ReadXmlFile turns
 * top-level Directory and File elements into group blocks and tool blocks, links each one after
 * the previous, then calls Refresh. InsertCustomExpression splices a single tool into the chain,
 * and the selection methods walk the chain from the start block. Scripts are parsed through the
 * session's current feature-track environment, but blocks are created by the factory in
 * FeatureTrackToolEnvironment's context. Many other members simply forward to the session's
 * current feature-track manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using InterpreterContracts.Results;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Script;
using TypeDerivationContracts.Common;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;

namespace OblaLio.Scripting.Managers
{
    /// <summary>
    /// Singleton manager for the toolbox chain. Its Context is the toolbox environment's context,
    /// while its pass-through members go to the session's manager, so the two can be different
    /// objects.
    /// </summary>
    public class FeatureTrackToolManager : IOblaLioFeatureTrackManger, IFeatureTrackManager, 
                            IDisposable, IFeatureTrackCommandManager, IFeatureTrackBlockManager, IFeatureTrackParameterManager
    {

        /// <summary>
        /// Created on the first read of Instance, with no locking.
        /// </summary>
        private static FeatureTrackToolManager _instance;

        /// <summary>
        /// Head of the tool chain. Refresh starts from its NextBlock, so the start block itself
        /// never appears in Tools.
        /// </summary>
        private readonly IFeatureTrackBlockViewModel _startTool;

        public int SmartVariableVersion { get; set; } = 2;
        /// <summary>
        /// Private, so Instance is the only way to get a manager. The start block is handed this
        /// manager as its owner.
        /// </summary>
        private FeatureTrackToolManager()
        {
            Tools = new ObservableCollection<IFeatureTrackBlockViewModel>();
            _startTool = new FeatureTrackStartBlockViewModel(this, new FeatureTrackBlockViewMoniker(-2));
        }

        public void CompleteInitialization()
        {
            // The result is the app data folder plus FeatureTracking\Toolbox\Toolbox.xml. When the
            // file is missing, the chain and Tools stay as the constructor left them.
            string path = Path.Combine(Program.OblaLioAppDataDirectory(), "FeatureTracking\\Toolbox", "Toolbox.xml");
            if (!File.Exists(path))
            {
                return;
            }
            ReadXmlFile(path);
        }

        /// <summary>
        /// Rebuilds the chain from the start block. The first block read overwrites
        /// _startTool.NextBlock, so a chain loaded earlier is replaced, not appended to.
        /// </summary>
        public void ReadXmlFile(string fileName)
        {
            var xmlDoc = new XmlDocument();
            // With no resolver, external resources that the XML refers to are not fetched while it
            // loads.
            xmlDoc.XmlResolver = null;
            // A missing or malformed file throws here, and the exception is not caught in this
            // method.
            xmlDoc.Load(fileName);
            // The document element is taken as the root, so an XML declaration or a leading
            // comment before it is skipped.
            var start = xmlDoc.DocumentElement;
            if (start == null)
            {
                return;
            }
            // prev is the tail of the chain, and each accepted block is linked after it.
            var prev = _startTool;
            // Only elements named Directory or File are used; comments, text and other elements
            // fall through the switch.
            foreach (XmlNode node in start.ChildNodes)
            {
                var name = node.Name;
                switch (name)
                {
                    case "Directory":
                        // File names are resolved against the XML file's own folder, and that
                        // folder is passed unchanged into nested directories, so nesting adds no
                        // path segments.
                        var next = ReadDirectory(node, Path.GetDirectoryName(fileName));
                        // A failed entry is skipped and the tail does not move. For example,
                        // Directory, an unreadable File, then a File gives the chain start, Dir,
                        // File.
                        if (next == null)
                        {
                            continue;
                        }
                        prev.NextBlock = next;
                        next.PreviousBlock = prev;
                        prev = next;
                        break;

                    case "File":
                        var nextFile = ReadFile(node, Path.GetDirectoryName(fileName));
                        if (nextFile != null)
                        {
                            prev.NextBlock = nextFile;
                            nextFile.PreviousBlock = prev;
                            prev = nextFile;
                        }
                        break;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Returns the value of the "name" attribute, or an empty string when the node has none or
        /// has no attribute collection.
        /// </summary>
        private static string GetName(XmlNode node)
        {
            var content = string.Empty;
            if (node.Attributes != null)
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    if (attribute.Name == "name")
                    {
                        content = attribute.InnerText;
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// Builds all children depth-first in document order before it creates the group block. If
        /// the factory fails or returns something other than a group view model, the method returns
        /// null and the children already built are discarded. Children go into the group through
        /// AddChild; they are not linked by NextBlock here.
        /// </summary>
        private IFeatureTrackBlockViewModel ReadDirectory(XmlNode directory, string tempDirectoryPath)
        {
            var group = new List<IFeatureTrackBlockViewModel>();
            foreach (XmlNode node in directory.ChildNodes)
            {
                switch (node.Name)
                {
                    case "File":
                        var file = ReadFile(node, tempDirectoryPath);
                        if (file == null)
                        {
                            continue;
                        }
                        group.Add(file);
                        break;

                    case "Directory":
                        var groupBlock = ReadDirectory(node, tempDirectoryPath);
                        if (groupBlock != null)
                        {
                            group.Add(groupBlock);
                        }
                        break;
                }
            }
            if (!Context.BlockFactory.TryCreateToolboxGroupBlock(GetName(directory), out IFeatureTrackBlockViewBase block, out var _))
            {
                return null;
            }
            // The factory's result has to be a group view model, because AddChild and ImageKey are
            // set on that type.
            var groupItem = block as IFeatureTrackGroupBlockViewModel;
            if (groupItem == null)
            {
                return null;
            }
            foreach (var item in group)
            {
                groupItem.AddChild(item, false);
            }
            groupItem.ImageKey = "FileOpenIcon";
            return groupItem;
        }

        /// <summary>
        /// Returns null when the file is missing, when the script does not parse (this also reports
        /// an error status), or when the factory fails or returns a block that is not an
        /// IOblaLioFeatureTrackBlockViewModel.
        /// </summary>
        private IFeatureTrackBlockViewModel ReadFile(XmlNode node, string tempDirectoryPath)
        {
            var save = Path.Combine(tempDirectoryPath, GetName(node));
            if (!File.Exists(save))
            {
                return null;
            }
            var script = File.ReadAllText(save);
            if (!IsValidScript(script))
            {
                OblaLio.ApplicationManager.Application.ReportStatus("Invalid script", StatusMessageType.Error, null);
                return null;
            }
            var title = "Custom";
            // The pattern needs a space after "Name", and "." stops at a line break, so the title
            // is the rest of the first matching line. For example, "# Block Name Edge Finder\r"
            // gives "Edge Finder" after Trim. Without the marker the title stays "Custom".
            var nameBlock = Regex.Match(script, "# Block Name .*");
            if (nameBlock.Success)
            {
                title = nameBlock.Value.Substring("# Block Name".Length).Trim();
            }
            var icon = "PenIcon";
            // Works like the title: the first "# Block Image" line supplies the image key, and
            // "PenIcon" is the default.
            var imageBlock = Regex.Match(script, "# Block Image .*");
            if (imageBlock.Success)
            {
                icon = imageBlock.Value.Substring("# Block Image".Length).Trim();
            }
            // The block is tested as IOblaLioFeatureTrackBlockViewModel because Title and ImageKey
            // are set through that type.
            if (!Context.BlockFactory.TryCreateToolBlock(script, string.Empty, true, false, out IFeatureTrackBlockViewBase toolBlock, out var _) 
                || !(toolBlock is IOblaLioFeatureTrackBlockViewModel tool))
            {
                return null;
            }
            tool.Title = title;
            tool.ImageKey = icon;
            return tool;
        }

        public static FeatureTrackToolManager Instance => _instance ?? (_instance = new FeatureTrackToolManager());

        /// <summary>
        /// A flat list for the view, holding each chained tool followed by its drop zone. It is
        /// rebuilt by Refresh and reset by Clear.
        /// </summary>
        public ObservableCollection<IFeatureTrackBlockViewModel> Tools { get; }

        public IFeatureTrackBlockViewModel LastSelected { get; set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Raised by OnBlockScriptEdit.
        /// </summary>
        public event EventHandler<EventArgs> BlockScriptEdited;

        /// <summary>
        /// These pass-through members return null when the session's manager is not an
        /// IOblaLioFeatureTrackManger. They throw if the session, context or environment is null.
        /// </summary>
        public IScriptReplayRunManager RunManager => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.RunManager;

        public IFeatureTrackBlockViewModel StartBlock => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.StartBlock;

        public IFeatureTrackBlockViewModel StartParameter => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.StartParameter;

        public IFeatureTrackBlockViewModel ActiveBlock => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.ActiveBlock;

        /// <summary>
        /// Walks the chain from the start block on every read and returns a new list each time.
        /// </summary>
        public IList<IFeatureTrackBlockViewModel> SelectedBlocks => _startTool.GetForwardFlattened().Where(b => b.Selected).ToList();

        /// <summary>
        /// Null when Tools is empty.
        /// </summary>
        public IFeatureTrackBlockViewModel LastDropZone => Tools.LastOrDefault()?.DropZone;

        public void ActivateBlock(IFeatureTrackBlockViewModel block)
        {

        }

        /// <summary>
        /// Parses with the session's current environment, and a null parse counts as invalid.
        /// Errors whose message is exactly "'return' outside function" are ignored, so a toolbox
        /// script may use a top-level return. For example, a script with only that error is valid;
        /// the same script with one more syntax error is not.
        /// </summary>
        public bool IsValidScript(string script)
        {
            var parsed = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.ParseScript(script);
            if (parsed == null)
            {
                return false;
            }
            return parsed.GetErrors() == null
                || parsed.GetErrors().Count(e => e.Message != "'return' outside function") == 0;
        }

        /// <summary>
        /// Inserts a new tool right after last. If last is a drop zone, its drop indicator is
        /// hidden and its owning block is used instead. Whatever followed last is relinked after
        /// the new tool. Returns null if the script is
        /// invalid or no block can be built.
        /// </summary>
        public IFeatureTrackBlockViewModel InsertCustomExpression(IFeatureTrackBlockViewModel last, string expression, bool journal = false)
        {
            if (last is IFeatureTrackDropZoneBlockViewModel drop)
            {
                drop.ShowDrop = false;
                last = drop.MainItem;
            }
            if (!IsValidScript(expression))
            {
                OblaLio.ApplicationManager.Application.ReportStatus("Invalid script", StatusMessageType.Error, null);
                return null;
            }
            var title = "Custom";
            // Title and icon come from the marker lines, using the same rules as ReadFile.
            var nameBlock = Regex.Match(expression, "# Block Name .*");
            if (nameBlock.Success)
            {
                title = nameBlock.Value.Substring("# Block Name".Length).Trim();
            }
            var icon = "PenIcon";
            var imageBlock = Regex.Match(expression, "# Block Image .*");
            if (imageBlock.Success)
            {
                icon = imageBlock.Value.Substring("# Block Image".Length).Trim();
            }
            if (!Context.BlockFactory.TryCreateToolBlock(expression, string.Empty, true, false, out IFeatureTrackBlockViewBase toolBlock, out IBlockBase _) || !(toolBlock is IOblaLioFeatureTrackBlockViewModel tool))
            {
                return null;
            }
            tool.Title = title;
            tool.ImageKey = icon;
            // Splices the new tool in after last. For example, start, A, B with last = A becomes
            // start, A, T, B, and B's PreviousBlock becomes T.
            var following = last.NextBlock;
            last.NextBlock = tool;
            tool.PreviousBlock = last;
            tool.NextBlock = following;
            if (following != null)
            {
                following.PreviousBlock = tool;
            }
            // Rebuilds Tools so the new tool and its drop zone appear in chain order.
            Refresh();
            return tool;
        }

        public void CompleteDeserialization(IFeatureTrackBlockViewModel startBlock, bool refresh)
        {

        }

        public int IncrementBlockCount()
        {
            return 1;
        }

        public void OnEscape()
        {

        }

        public void OnWindowChange()
        {

        }

        public void OnBlockScriptEdit(string script)
        {
            // The edited script text is not passed on; handlers receive EventArgs.Empty.
            BlockScriptEdited?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Detaches the chain from the start block and leaves only the start block's drop zone in
        /// Tools. The detached blocks keep their links to each other.
        /// </summary>
        public void Clear()
        {
            Tools.Clear();
            Tools.Add(_startTool.DropZone);
            _startTool.NextBlock = null;
        }

        public bool StartScriptDebug(IFeatureTrackBlockViewModel block)
        {
            return false;
        }

        public void EndScriptDebug(IScriptResult result)
        {

        }

        /// <summary>
        /// First asks the session's manager to open its script view. Only script blocks are then
        /// loaded into the editor.
        /// </summary>
        public void OpenScript(IFeatureTrackBlockViewModel item)
        {
            if(OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager is IFeatureTrackManager ftm)
            {
                ftm.OpenScript();
            }
            if (item is IScriptBlockViewModel)
            {
                FeatureTrackEditorViewModel.Instance.SetOpenScript(item);
            }
        }

        public void OnMouseUp(IFeatureTrackBlockViewModel vm)
        {
            // Clears the anchor that a later shift-click would use for a range.
            LastSelected = null;
        }

        /// <summary>
        /// A null item clears every selection and the anchor. A plain click selects only the item
        /// and makes it the anchor. Ctrl toggles the item, and it becomes the anchor only when
        /// turned on. Shift with no anchor selects the item and sets it as the anchor. Shift with
        /// an anchor selects a range.
        /// </summary>
        public void Select(IFeatureTrackBlockViewModel item, bool shift, bool ctrl, bool fromMouse = true)
        {
            if (item == null)
            {
                LastSelected = null;
                foreach (var block in _startTool.GetForwardFlattened())
                {
                    block.Selected = false;
                }
                return;
            }
            if (!ctrl && !shift)
            {
                foreach (var block in _startTool.GetForwardFlattened())
                {
                    block.Selected = false;
                }
                item.Selected = true;
                LastSelected = item;
                return;
            }
            if (ctrl && !shift)
            {
                item.Selected = !item.Selected;
                if (item.Selected)
                {
                    LastSelected = item;
                }
                return;
            }
            if (LastSelected == null)
            {
                item.Selected = true;
                LastSelected = item;
                return;
            }
            if (item is IFeatureTrackDropZoneBlockViewModel drop)
            {
                // A drop zone stands for its owning block when a range is built.
                item = drop.MainItem;
            }
            // When the anchor is in the item's flattened sequence, blocks are selected in the
            // order that sequence yields them, stopping once the anchor is reached. Otherwise the
            // anchor's sequence is walked until the item is reached. Nothing is cleared first, so
            // the range adds to any existing selection.
            if (item.GetForwardFlattened(includePrevious:true, includeNext:true).ToList().Contains(LastSelected))
            {
                foreach (var block in item.GetForwardFlattened(includePrevious: true, includeNext: true))
                {
                    block.Selected = true;
                    if (block == LastSelected)
                    {
                        break;
                    }
                }
            }
            else
            {
                foreach (var block in LastSelected.GetForwardFlattened(includePrevious: true, includeNext: true))
                {
                    block.Selected = true;
                    if (block == item)
                    {
                        break;
                    }
                }
            }
        }

        public void AcceptScriptChange()
        {
            // Acts only when the editor is currently driven by this manager.
            if (FeatureTrackEditorViewModel.Instance.FeatureTrackManager != this)
            {
                return;
            }
            FeatureTrackEditorViewModel.Instance.AcceptChange();
        }

        public void CloseAll()
        {

        }

        /// <summary>
        /// Returns the selected blocks in chain order, with the seed included where the chain has
        /// it. A seed that is not in the chain is put first. For example, with chain A, B, C, only
        /// C selected and seed B, the result is B, C.
        /// </summary>
        public IList<IFeatureTrackBlockViewModel> GetSelected(IFeatureTrackBlockViewModel seed)
        {
            var blocks = _startTool.GetForwardFlattened().Where(b => b.Selected || b == seed).ToList();
            if (!blocks.Contains(seed))
            {
                blocks.Insert(0, seed);
            }
            return blocks;
        }

        public IFeatureTrackBlockViewModel GetFromIndex(int index)
        {
            return null;
        }

        public ICollection BuildContextMenu()
        {
            return null;
        }

        public ICollection BuildParameterContextMenu()
        {
            return null;
        }

        public ICollection BuildVariableContextMenu()
        {
            return null;
        }

        /// <summary>
        /// False when the environment or its manager is null. Session.Current and ScriptingContext
        /// themselves are not null-checked.
        /// </summary>
        public bool IsRunning => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.IsRunning == true;

        public bool IsSketching => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.IsSketching == true;

        public bool FromTester
        {
            get => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.FromTester == true;
            // Unlike the getter, the setter uses no null-conditional, so it throws when the
            // environment or manager is null.
            set => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.FromTester = value;
        }

        public bool IsManagerActive
        {
            get => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.IsManagerActive == true;
            set => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.IsManagerActive = value;
        }

        public IFeatureTrackFileManager FileManager => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.FileManager;

        public ICollection<IBlockBase> ReplayParameters => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.ReplayParameters;

        public ICollection<IBlockBase> ReadonlyReplayParameters => OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager?.ReadonlyReplayParameters;

        public void RecordSketch(object datum)
        {

        }

        /// <summary>
        /// Rebuilds Tools from the chain, excluding the start block. For example, start, A, B gives
        /// A, A's drop zone, B, B's drop zone. The loop runs until it reaches a NextBlock that is
        /// null.
        /// </summary>
        public void Refresh(bool forceOnRolling = false)
        {
            Tools.Clear();
            for (var tool = _startTool.NextBlock; tool != null; tool = tool.NextBlock)
            {
                Tools.Add(tool);
                Tools.Add(tool.DropZone);
            }
        }

        public bool LoadAndRun(bool withInitialFile = true)
        {
            return false;
        }

        public void RecordScript(IScripter scripter)
        {

        }

        public void CommitUndoSteps(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, string name)
        {

        }

        public void CommitEndingSketchStep(IList<IFeatureTrackSketchUndoStep> sketchSteps)
        {

        }

        public void OnUndoRedo()
        {

        }

        public bool ApplyParameterChanges()
        {
            return false;
        }

        public bool CanCurrentCommandEndSketch()
        {
            return false;
        }

        public ICollection<IBlockBase> GetAllBlocks()
        {
            return null;
        }

        public ICollection<IBlockBase> GetSelectedBlocks()
        {
            return null;
        }

        public ICollection<IBlockBase> GetSelectedParameters()
        {
            return null;
        }

        public void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false)
        {

        }

        public ICollection<ISmartVariable> GetAndCleanRecordedSmartVariable()
        {
            return null;
        }

        public IList<IFeatureTrackBlockViewBase> GetParametersOfType(Type type, IFeatureTrackBlockViewBase startBlock)
        {
            return null;
        }

        public void RemoveIfUnused(IFeatureTrackBlockViewBase parameter)
        {

        }

        /// <summary>
        /// Explicit interface members that forward to the session's manager, or return null when
        /// that manager is not an IOblaLioFeatureTrackManger.
        /// </summary>
        IList<IBlockBase> IFeatureTrackCommandManager.Blocks => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.Blocks;
        IList<IBlockBase> IFeatureTrackCommandManager.Parameters => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.Parameters;

        public ObservableCollection<IFeatureTrackBlockViewModel> BlockViews => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.BlockViews;
        public ObservableCollection<IFeatureTrackBlockViewModel> ParameterViews => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.ParameterViews;
        /// <summary>
        /// Blocks are built through the toolbox environment's context, which Initialize sets there.
        /// ReadFile and InsertCustomExpression therefore depend on that context being present.
        /// </summary>
        public IFeatureTrackBlockContext Context => FeatureTrackToolEnvironment.Instance.FeatureTrackContext;
        public IFeatureTrackSketchBlockViewModel ActiveSketchBlock
        {
            get => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.ActiveSketchBlock;
            // Writes are dropped without notice when the session's manager is not an
            // IOblaLioFeatureTrackManger.
            set 
            { 
                var man = (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger);
                if (man == null)
                {
                    return;
                }
                man.ActiveSketchBlock = value;
            }
        }

        public IDocument Document
        {
            get => (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger)?.Document;
            // Like ActiveSketchBlock, this setter ignores the value when the session's manager has
            // the wrong type.
            set 
            {
                var man = (OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManger);
                if (man == null)
                {
                    return;
                }
                man.Document = value;
            }
        }

        public Flag FileLoading => false;

        public void LoadStart()
        {

        }

        public void CancelSketch(IFeatureTrackSketchBlockViewModel sketchBlock)
        {

        }

        /// <summary>
        /// Unlike OpenScript, this passes the item to the editor whatever its block type.
        /// </summary>
        public void OpenParameter(IFeatureTrackBlockViewModel item, IScriptParameter parameter)
        {
            if(OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager is IFeatureTrackManager ftm)
            {
                ftm.OpenScript();
            }
            FeatureTrackEditorViewModel.Instance.SetOpenParameter(item, parameter);
        }

        public IList<IFeatureTrackBlockViewBase> GetBlocks(IFeatureTrackBlockViewBase startBlock, string type, bool includePrevious, bool includeSelf, bool includeNext, bool expressionsOnly)
        {
            return new List<IFeatureTrackBlockViewBase>();
        }
    }
}
