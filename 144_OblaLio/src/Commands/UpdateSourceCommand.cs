/*
 * Re-imports a design part from its source CAD file as a journaled command. TryGetArguments
 * decides whether the active design's root part can be updated, based on the import data stored on
 * it and its file extension. Apply gathers the imported content with GetPartData, records
 * background-script smart variables that point at it, deletes it, runs an ImportDesignCommand onto
 * the same part, then re-matches those variables in ResolveStartVariables, which fills
 * HeuristicResolve. UpdateNodes runs one nested UpdateSourceCommand per part node with shared
 * import data, MoveComps moves components through Transform, and SetTransformTool is a
 * self-unsubscribing event handler that switches to the transform tool.
 */
namespace OblaLio.Commands
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Annotations;
    using Geometry;
    using Journal;
    using Properties;
    using Script;
    using SessionCore;
    using UICommands;
    using TranslatorUtilities;
    using UserInterface;
    using ViewModels.Script;

    public sealed partial class UpdateSourceCommand : DesignCommand, ICommand, ICommandBase, IJournalCommand
    {
        #region Private fields

        /// <summary>
        /// The window whose EvalContext resolves node monikers and which is passed to nested
        /// imports.
        /// </summary>
        private readonly IInteractionWindow _window;
        /// <summary>
        /// Apply uses this first when it is ImportFilePersistenceData, and UpdateNodes hands the
        /// same object to every nested command.
        /// </summary>
        private readonly ICommandBinaryData data;
        /// <summary>
        /// May be null; only the monikers of these evaluations are used, as the filter for
        /// HeuristicResolve.
        /// </summary>
        private readonly IList<IEvaluation> _forceIds;
        private readonly bool ignoreUnmodified;
        private IPart part;
        private string fileName;

        #endregion

        /// <summary>
        /// Re-imports <paramref name="part"/> from <paramref name="fileName"/>, with the part's
        /// stored import data; forceIds and ignoreUnmodified are kept for the re-import.
        /// </summary>
        public UpdateSourceCommand(IInteractionWindow window, IPart part, string fileName, ICommandBinaryData data,
            IList<IEvaluation> forceIds, bool ignoreUnmodified)
            : base(window)
        {
            _window = window;
            this.part = part;
            this.fileName = fileName;
            this.data = data;
            _forceIds = forceIds;
            this.ignoreUnmodified = ignoreUnmodified;
            // Starts empty for each command and grows only in ResolveStartVariables.
            HeuristicResolve = new List<IEvaluation>();
        }

        /// <summary>
        /// The journal's form: the part is re-imported from fileName with the import data stored on
        /// it, no forced ids, unmodified parts included (as the nested per-part imports pass them).
        /// </summary>
        public UpdateSourceCommand(IInteractionWindow window, IPart part, string fileName)
            : this(window, part, fileName, CommandBinaryDataManager.Instance.GetData(part), null, false)
        {
        }

        #region public properties

        /// <summary>
        /// The display name is the text of the "UpdateSourceFromCAD" UI command.
        /// </summary>
        public string Name => UICommandManager.Instance.GetUICommand("UpdateSourceFromCAD").Text;
        public IList<IEvaluation> HeuristicResolve { get; }

        /// <summary>
        /// A List of parts that were changed
        /// </summary>
        public ISet<IPart> ChangedParts { get; set; }

        #endregion

        #region public methods

        public string Signature => "\"" + JournalHelper.BuildOptionsString(fileName) + "\"";

        /// <summary>
        /// Whether this command export replays itself on its own, and thus the command manager should not replay it
        /// </summary>
        public bool IsJournaledBeforeExecuted => true;

        /// <summary>
        /// The part being updated is the only defining evaluation.
        /// </summary>
        protected override ICollection<IEvaluation> DefiningEvaluations
        {
            get { return new List<IEvaluation>() {part}; }
        }

        /// <summary>
        /// Attempts to create a valid instance of the class from
        /// the window and selection.
        /// </summary>
        /// <param name="window">
        /// The window in which to check the current selection.
        /// </param>
        /// <param name="selectedPart">
        /// The part selection to check.
        /// </param>
        /// <returns>
        /// True if the selection is valid; false otherwise.
        /// </returns>
        public static bool TryGetArguments(IInteractionWindow window, out IPart selectedPart)
        {
            // With no window, the out part is null and the result is false.
            if (window == null)
            {
                selectedPart = null;
                return false;
            }

            // When the window's context has no design, the null-conditional leaves selectedPart
            // null. On every later false return it still holds the root part.
            selectedPart = Design.GetDesign(window.EvalContext)?.RootPart;

            if (selectedPart == null)
                return false;

            // Only parts whose stored data is import-file persistence data qualify.
            if (!(CommandBinaryDataManager.Instance.GetData(selectedPart) is
                ImportFilePersistenceData importCommandBinaryData))
                return false;


            var extension = Path.GetExtension(importCommandBinaryData.FileName);
            // Extensions compare case-insensitively, so "Model.SLDASM" counts as an assembly.
            // Assemblies are allowed only when IsDisco is true, and DXF or DWG sources are never
            // allowed.
            if (String.Compare(extension, ".sldasm", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                !ApplicationHelper.Instance.IsDisco)
                return false;
            if (String.Compare(extension, ".dxf", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                String.Compare(extension, ".dwg", StringComparison.InvariantCultureIgnoreCase) == 0)
                return false;

            return CommandBinaryDataManager.Instance.GetData(selectedPart) != null;
        }

        /// <summary>
        /// Fills toDelete with the master objects an import produced in part and in every nested
        /// part not of type Other, recursing into those parts. The out selection is the last stored
        /// selection table seen directly under part; recursive calls discard theirs. A null part
        /// adds nothing.
        /// </summary>
        private void GetPartData(IPart part, ISet<IEvaluation> toDelete, out IStoredSelectionTable selection)
        {
            selection = null;

            if (part == null)
                return;

            foreach (var evaluation in part.WalkChildren<IEvaluation>(null))
            {
                // Deletion always targets masters, so an object reached through an occurrence is
                // deleted once, at its master.
                var masterEval = Occurrence.GetMaster(evaluation);

                switch (evaluation)
                {
                    case IComponent component:
                        var masterC = Occurrence.GetMaster(component);
                        // A component whose source part has type Other is kept, together with
                        // everything under that part.
                        if (!ShouldDeletePart(masterC.Source))
                            continue;
                        else
                        {
                            // The source part's content is collected first, then the master source
                            // part and the component itself are added.
                            GetPartData(masterC.Source, toDelete, out var _);
                            var masterPart = Occurrence.GetMaster(masterC.Source);
                            toDelete.Add(masterPart);
                            toDelete.Add(masterEval);
                        }

                        break;
                    // Bodies, meshes, sketch curve containers, datums, coordinate systems and
                    // named selections all fall through to the same addition.
                    case IMesh _:
                    case INominalBody _:

                    case Sketch.ISketchCurveContainer _:

                    case IDatum _:
                    case ICoordinateSystem _:
                    case INamedSelection _:
                    case ICoordinateSystemAxis _:
                    case IDatumPoint _:
                    case IDatumLine _:

                        toDelete.Add(masterEval);
                        break;
                    case IStoredSelectionTable subSelection:
                        // Each table found overwrites the previous one, so the last one wins.
                        selection = subSelection;

                        break;
                    case IPart subPart:
                        if (ShouldDeletePart(subPart))
                        {
                            GetPartData(subPart, toDelete, out var _);
                            toDelete.Add(masterEval);
                        }

                        break;
                }
            }

            // Any part type other than Other counts as imported content to be replaced.
            bool ShouldDeletePart(IPart partToCheck)
            {
                return partToCheck.Type != PartType.Other;
            }
        }

        /// <summary>
        /// Applies each node's matrix to the component its moniker resolves to, then reports the
        /// moved names. Null or empty input counts as success.
        /// </summary>
        private bool MoveComps(ICollection<IStructureNode> nodes)
        {
            if (nodes == null || nodes.Count == 0)
                return true;

            Dictionary<IComponent, Matrix> compDict;
            try
            {
                // A moniker that does not resolve to a component gives a null key, and two nodes
                // for the same component give a duplicate key. Either makes ToDictionary throw,
                // and false is returned before any component moves.
                compDict = nodes.ToDictionary(m => m.CompMoniker.Resolve(_window.EvalContext) as IComponent,
                    m => m.Transform);
            }
            catch
            {
                return false;
            }

            var names = new List<string>();
            foreach (var kvp in compDict)
            {
                Transform(kvp.Key, kvp.Value);

                names.Add(CaptionHelper.GetName(kvp.Key.SourceOccurrence, true));
            }

            // For names A and B, the message is the formatted count, an empty line, then "A" and
            // "B" on their own lines, since the aggregate prefixes each name with a newline.
            ApplicationManager.Application.ReportStatus(
                String.Format(Resources.TransformParts, names.Count) + "\n" +
                names.Aggregate("", (s, name) => s + "\n" + name), StatusMessageType.Information, null);
            return true;
        }

        /// <summary>
        /// Re-imports each part node from its own file path through a nested UpdateSourceCommand.
        /// changedParts is created before any return, so callers always get a set, empty on failure
        /// or empty input.
        /// </summary>
        private bool UpdateNodes(IDictionary<string, IStructurePartNode> update, out ISet<IPart> changedParts)
        {
            changedParts = new HashSet<IPart>();

            if (update == null || update.Count == 0)
                return true;

            Dictionary<IStructurePartNode, IPart> partDict;
            try
            {
                // Keys are the node objects. A node whose moniker does not resolve to a part gives
                // a null value and returns false; an exception while resolving or building the map
                // also returns false. In both cases nothing has been imported yet.
                partDict = update.ToDictionary(k => k.Value,
                    k => k.Value.Moniker.Resolve(_window.EvalContext) as IPart);

                if (partDict.Values.Any(p => p == null))
                    return false;
            }
            catch
            {
                return false;
            }


            // Progress has one step per part, with a singular message when there is only one.
            if (update.Count == 1)
                ProgressTracker.Instance.Start(Resources.ImportingModifiedPart, 1);
            else
                ProgressTracker.Instance.Start(String.Format(Resources.ImportingModifiedParts,
                    update.Count), update.Count);

            // The progress popup setting is switched off during the nested imports and restored in
            // the finally block, even if an import throws.
            var setting = UserSettings.Default.ShowProgressPopup;
            UserSettings.Default.ShowProgressPopup = false;
            var names = new List<string>();
            try
            {
                foreach (var kvp in partDict)
                {
                    ProgressTracker.Instance.Step(string.Format(Resources.ImportingPart, kvp.Key.FilePath));
                    // Each nested command uses the node's file path and this command's data, with
                    // no forced ids and ignoreUnmodified false.
                    var command = new UpdateSourceCommand(_window, kvp.Value, kvp.Key.FilePath, data, null, false);
                    Session.Current.ExecuteCommand(command);
                    names.Add(kvp.Key.Name);
                    changedParts.Add(kvp.Value);
                }
            }
            finally
            {
                UserSettings.Default.ShowProgressPopup = setting;
            }

            ProgressTracker.Instance.End();

            // The singular or plural resource is chosen to match the single-part progress message.
            if (update.Count == 1)
                ApplicationManager.Application.ReportStatus(
                    Resources.ImportedPart + "\n" + names.Aggregate("", (s, name) => s + "\n" + name),
                    StatusMessageType.Information);
            else
                ApplicationManager.Application.ReportStatus(
                    String.Format(Resources.ImportedParts, names.Count) + "\n" +
                    names.Aggregate("", (s, name) => s + "\n" + name), StatusMessageType.Information);
            return true;
        }

        /// <summary>
        /// Turns a matrix expressed relative to the component's occurrence into one for the master,
        /// as Minv·T·M, where M is the occurrence's transform from the master. The result is
        /// applied on the left of the master's transform. When M is identity, the master transform
        /// simply becomes trans times its old value.
        /// </summary>
        public static void Transform(IComponent component, Matrix trans)
        {
            var tempInverse = TransformOcc.GetTransformFromMaster(component);

            var finalMat = tempInverse.Inverse * trans * tempInverse;

            var master = Occurrence.GetMaster(component);
            master.Transform = finalMat * master.Transform;
        }

        private void ResolveStartVariables(BackgroundScriptEnvironment environment,
            Dictionary<IMoniker, IMasterSmartVariable> smartVarMap, List<IMoniker> origId)
        {
            // Without a background environment nothing is matched, and HeuristicResolve stays
            // empty.
            if (environment == null)
                return;

            Session.Current.ScriptingContext.TryRunTemporarySwitch(environment, () =>
            {
                var evalBinding = new Commands.ScriptObject.V2.EvalBindingInfo();
                foreach (var kvp in smartVarMap)
                {
                    var basicMoniker = kvp.Key as BasicMoniker;
                    // A moniker that resolves again in the part's context already got its object
                    // back from the re-import and is skipped, as is any moniker that is not a
                    // BasicMoniker.
                    if (basicMoniker == null || kvp.Key.Resolve(part.Context) != null)
                        continue;

                    Commands.ScriptObject.SmartVariableResolveManager.Instance.Resolve(kvp.Value,
                        new Commands.ScriptObject.V2.ExternalAcceptanceCriteria());
                    var match = kvp.Value.Match(new Commands.ScriptObject.V2.ExternalAcceptanceCriteria());
                    // Because of the evaluation order, the binding is added for any live match
                    // before origId is checked. Only the HeuristicResolve entry is limited to
                    // monikers of the forced ids.
                    if (match == null || !match.IsAlive || !evalBinding.Add(
                            new Commands.ScriptObject.V2.AmbiguousModifySwitchInfo(match.Object as IEvaluation,
                                InteractionWindow.ActiveWindow.Document.GetObjectId(basicMoniker.Id))) ||
                        !origId.Contains(kvp.Key))
                        continue;

                    HeuristicResolve.Add(match.Object as IEvaluation);
                }

                // All collected bindings are committed together after the loop.
                evalBinding.Complete();
            });
        }

        private void SetTransformTool(object sender, EventArgs args)
        {
            // The handler detaches itself first, so each subscription switches the tool only once.
            Session.Current.CommandCompleted -= SetTransformTool;
            SetToolCommand.Execute(base.Window,
                new TransformTool(base.Window, TransformToolMode.Objects),
                UICommandManager.Instance.GetUICommand("Transform").Text);
        }

        /// <summary>
        /// Re-imports the part from fileName: what an import made in it (GetPartData: its bodies,
        /// sketches, datums and selections, and the parts of its components but those of type Other)
        /// is deleted, and the file is imported onto the part again with the part's import data (the
        /// data given, else the data stored on the part, else new data for the file), so the objects
        /// the file's labels name as before take their object ids back. Smart variables of the
        /// running background script that named deleted objects are matched again afterwards; those
        /// of the forced ids that had to be matched are given in HeuristicResolve. ChangedParts holds
        /// the part.
        /// </summary>
        public void Apply()
        {
            // Import data comes from the given data, else the data stored on the part, else new
            // data created for fileName.
            var importData = data as ImportFilePersistenceData
                             ?? CommandBinaryDataManager.Instance.GetData(part) as ImportFilePersistenceData
                             ?? ImportFilePersistenceData.CreatePersistenceData(fileName);
            // Null when there is no scripting context or the active environment is not a
            // background script.
            var environment = Session.Current.ScriptingContext?.ActiveEnvironment as BackgroundScriptEnvironment;

            var toDelete = new HashSet<IEvaluation>();
            GetPartData(part, toDelete, out IStoredSelectionTable _);

            var smartVarMap = new Dictionary<IMoniker, IMasterSmartVariable>();
            // Smart variables are recorded by moniker while the evaluations still exist, before
            // DeleteObjects runs. If two evaluations share a moniker, the later one replaces the
            // earlier.
            if (environment != null)
            {
                Session.Current.ScriptingContext.TryRunTemporarySwitch(environment, () =>
                {
                    var manager = Session.Current.ScriptingContext.ScriptObjectManager;
                    foreach (var evaluation in toDelete)
                    {
                        var smartVariable = manager?.GetMasterSmartVariable(evaluation);
                        if (smartVariable != null && evaluation.Moniker != null)
                            smartVarMap[evaluation.Moniker] = smartVariable;
                    }
                });
            }

            // Null entries and entries without a moniker are skipped. A null _forceIds leaves this
            // list empty, so HeuristicResolve gets no entries.
            var origId = new List<IMoniker>();
            if (_forceIds != null)
                origId.AddRange(_forceIds.Where(e => e?.Moniker != null).Select(e => (IMoniker)e.Moniker));

            DeleteHelper.DeleteObjects(toDelete);

            TranUtil.SuffixAndType entry;
            TranUtil.SuffixAndType.FindType(fileName, out entry);
            // The import targets the same design and part, and the command is disposed once the
            // session has executed it.
            using (var importCommand = new ImportDesignCommand(_window, entry, fileName, null, null, null,
                       Design.GetDesign(_window.EvalContext), part, true, false, importData))
            {
                Session.Current.ExecuteCommand(importCommand);
            }

            // This runs after the import, so monikers restored by the import resolve again and are
            // skipped.
            ResolveStartVariables(environment, smartVarMap, origId);
            // ChangedParts is replaced with a new set on each Apply.
            ChangedParts = new HashSet<IPart> { part };
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }
    }

    #endregion
}
