using System;
using System.Collections.Generic;
using System.Reflection;
using InterpreterContracts.Results;
using OblaLio.Scripting_Legacy;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Scripting
{
	/// <summary>
	/// Denotes the execution state of the replay engine.
	/// </summary>
	public enum DebuggerState
	{
		/// <summary>
		/// The values are implicit, so Terminating is 0 and is the default of an unset field.
		/// Inserting a member shifts every later value.
		/// </summary>
		Terminating,
		Step,
		StepIn,
		StepOut,
		Continue,
		Current,
		Line,
		/// <summary>
		/// The legacy script editor's name for a run that was stopped: the same state as Terminating.
		/// </summary>
		Stop = Terminating
	}

	/// <summary>
	/// Reveals whether each command was able to be tracked.
	/// </summary>
	public enum FeatureTrackState
	{
		/// <summary>
		/// No tested state causes an exception.
		/// </summary>
		UpToDate,
		/// <summary>
		/// A testable condition causes an exception, but we haven't tested.
		/// </summary>
		UpdateRequired,
		/// <summary>
		/// A caught condition has generated an exception and we record that.
		/// </summary>
		Error,
	}

	/// <summary>
	/// The raw form of a D&D block
	/// </summary>
	public interface IBlockBase : IFeatureTrackObject
	{
		/// <summary>
		/// Internal property
		/// </summary>
		IFeatureTrackScriptMoniker __ScriptMoniker { get; }

		/// <summary>
		/// Raised when the block's script changes. The argument carries the change.
		/// </summary>
		event EventHandler<ScriptChangedArgs> __ScriptUpdated;
		/// <summary>
		/// Start and completion of a block run are reported as a pair of events. Both pass the
		/// executing context of that run.
		/// </summary>
		event EventHandler<IFeatureTrackExecutingContext> __ExecuteStarted;
		event EventHandler<IFeatureTrackExecutingContext> __ExecuteComplete;

		/// <summary>
		/// A settable flag that callers toggle. The contract does not fix when the implementation
		/// reads it.
		/// </summary>
		bool __DoParseScript { get; set; }
		bool __Force { get; set; }

		/// <summary>
		/// Error and warning text are kept as plain strings that callers may set. A block result
		/// reports them separately.
		/// </summary>
		string __Error { get; set; }
		string __Warning { get; set; }

		/// <summary>
		/// Clears the block's command data. It is kept separate from resetting the script.
		/// </summary>
		void __ClearCommandData();

		/// <summary>
		/// The type is matched by name as a string, not by a Type object.
		/// </summary>
		bool __IsOfType(string type);

		/// <summary>
		/// The block name, script name and script text are read-only here. A rename goes through
		/// the block context's Rename.
		/// </summary>
		string __Name { get; }
		string __ScriptName { get; }
		string __Script { get; }
		/// <summary>
		/// The scope in which the script is parsed.
		/// </summary>
		IScope __Scope { get; }

		IScriptInfo __ScriptInfo { get; }

		/// <summary>
		/// The parameter names are exposed as an ordered list.
		/// </summary>
		IList<string> __ParameterNames { get; }

		/// <summary>
		/// The script objects the block takes as input. Other parts track which of them are smart
		/// variables.
		/// </summary>
		ICollection<IScriptObject> __InputScriptObjects { get; }

		bool __Initialized { get; }

		/// <summary>
		/// Releases the smart variables this block bound.
		/// </summary>
		void __UnbindSmartVariables();

		/// <summary>
		/// Returns false when the script is not accepted. isRecord and validate are passed with
		/// each call rather than stored on the block.
		/// </summary>
		bool __TrySetScript(string script, bool isRecord, bool validate, IFeatureTrackBlockContext context);

		/// <summary>
		/// Looks a parameter up by name and returns it through the out argument. The out value is
		/// only meaningful when the result is true.
		/// </summary>
		bool __TryGetParameter(string name, out IFeatureTrackObject parameter);

		/// <summary>
		/// Hiding is described by two flags, whether the block may be hidden and whether it is. The
		/// contract does not tie one to the other.
		/// </summary>
		bool __CanHide { get; set; }
		bool __IsHidden { get; set; }
		/// <summary>
		/// The enclosing block, with the same type as this one.
		/// </summary>
		IBlockBase __Parent { get; }

		/// <summary>
		/// The before and after notifications for a parameter value change. Each receives the
		/// context for the change.
		/// </summary>
		void __OnParameterChanged(IScriptBlockParameterObject subject, ParameterValueChangedArgs args, IFeatureTrackBlockContext context);
		void __OnParameterChanging(IScriptBlockParameterObject subject, ParameterValueChangingArgs args, IFeatureTrackBlockContext context);
		/// <summary>
		/// Called while a block is being read back. renames maps old names to new ones, idMap maps
		/// old script monikers to new ones, and guidMap maps old GUIDs to new ones. Together they
		/// let references be rewired, for example after a paste whose ids clash.
		/// </summary>
		void __OnDeserializing(IFeatureTrackBlockContext context, Dictionary<string, string> renames, Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap, Dictionary<Guid, Guid> guidMap);
		/// <summary>
		/// The counterpart to __OnDeserializing, taking only the context.
		/// </summary>
		void __OnDeserialized(IFeatureTrackBlockContext context);
	}

	/// <summary>
	/// The results form a block run.
	/// </summary>
	public interface IBlockResult
	{
		/// <summary>
		/// Success and ErrorMessage are read-only, while the warning, status events and exception
		/// can be set after the run.
		/// </summary>
		bool Success { get; }

		string ErrorMessage { get; }

		string WarningMessage { get; set; }

		/// <summary>
		/// Status entries gathered during the run. The list can be replaced as a whole.
		/// </summary>
		IList<IStatusLog> StatusEvents { get; set; }

		/// <summary>
		/// The exception raised during the run, if one was recorded.
		/// </summary>
		System.Exception Exception { get; set; }

		/// <summary>
		/// The created, modified and deleted objects are queried by type. T picks which kind of
		/// object comes back.
		/// </summary>
		ICollection<T> GetCreated<T>();

		ICollection<T> GetModified<T>();

		ICollection<T> GetDeleted<T>();

		/// <summary>
		/// Brings the result up to date from a command tracker.
		/// </summary>
		void UpdateInfo(ICommandTracker info);
	}

	/// <summary>
	/// A factory class for creating Block results.
	/// </summary>
	public interface IBlockResultFactory
	{
		/// <summary>
		/// Create a BlockResult
		/// </summary>
		/// <returns>The BlockResult</returns>
		IBlockResult CreateResult();
	}

	/// <summary>
	/// Any special input data from a UI thread
	/// </summary>
	public interface ICustomInput
	{
		/// <summary>
		/// The specific input data
		/// </summary>
		string Code { get; }
	}

	/// <summary>
	/// An interface for selecting a block, named or not.
	/// </summary>
	public interface IBlockSelector : ICustomInput
	{
		/// <summary>
		/// Just a test value to prevent test data from going to execution
		/// </summary>
		bool IsTestValue { get; }

		/// <summary>
		/// Whether a special block should be included in the list, which is the previous block
		/// </summary>
		bool IncludePrevious { get; }

		/// <summary>
		/// Whether a special block should be included in the list, which is the next block
		/// </summary>
		bool IncludeNext { get; }

		/// <summary>
		/// Whether a special block should be included in the list, which is the containing block
		/// </summary>
		bool IncludeSelf { get; }

		/// <summary>
		/// The type of block to restrict the selection to all blocks of that type
		/// </summary>
		string Type { get; }

		/// <summary>
		/// Whether to only allow expression in the list. Expressions are denoted by a '.' as the first token.
		/// </summary>
		bool ExpressionsOnly { get; }

		/// <summary>
		/// The list of blocks to select from
		/// </summary>
		IList<IBlockBase> Blocks { get; }

		/// <summary>
		/// The selected object
		/// </summary>
		IBlockBase SelectedBlock { get; set; }
	}

	/// <summary>
	/// A refinement characteristic that carries the name it is serialized under. The name can be
	/// changed after creation.
	/// </summary>
	public interface ICustomRefineCharacteristic
	{
		string SerializeName { get; set; }
	}

	/// <summary>
	/// A value representing a method calls on another block
	/// </summary>
	public interface IExpressionValue : IParsedNode, IFeatureTrackObject
	{
		/// <summary>
		/// Any error message
		/// </summary>
		string Error { get; set; }

		/// <summary>
		/// The type of value, as multithreaded behavior requires parsing before execution
		/// </summary>
		Type Type { get; }

		/// <summary>
		/// The containing parameter
		/// </summary>
		IScriptParameter Parent { get; }

		/// <summary>
		/// The block being called
		/// </summary>
		IBlockBase ParameterBlock { get; set; }

		/// <summary>
		/// Attempt to execute the expression value.
		/// </summary>
		/// <param name="context">The context</param>
		/// <param name="value">Any output</param>
		/// <returns>Whether the method was able to run to completion</returns>
		bool TryRun(IFeatureTrackBlockContext context, out object value);
	}

	/// <summary>
	/// Creates a block paired with its view. Each Try method reports failure by returning false,
	/// and its out values are only meaningful when it returns true.
	/// </summary>
	public interface IFeatureTrackBlockAndViewFactory
	{
		bool TryCreateSimulationBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		/// <summary>
		/// Unlike the others, this method returns only a view and no block.
		/// </summary>
		bool TryCreateToolMethodBlock(string filePath, out IFeatureTrackBlockViewBase model);

		/// <summary>
		/// viewOnly and forceDouble are passed per call and are not stored on the factory.
		/// </summary>
		bool TryCreateToolBlock(string script, string name, bool viewOnly, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		/// <summary>
		/// The optional arguments default to a recorded, visible, non-temporary block named "B".
		/// canHide and hidden are independent.
		/// </summary>
		bool TryCreateScriptBlock(string script, string description, out IFeatureTrackBlockViewBase model, out IBlockBase block, bool recorded = true, string blockName = "B", bool canHide = false, bool hidden = false, bool temp = false);

		bool TryCreateVariableBlock(string script, string name, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		bool TryCreateMethodBlock(string script, string name, bool viewOnly, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		bool TryCreateParameterBlock(string script, string title, IBlockBase definingBlock, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		/// <summary>
		/// legacyNumber is passed at creation, so the factory decides at that point which numbering
		/// the start block uses.
		/// </summary>
		bool TryCreateStartBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block, bool legacyNumber);

		bool TryCreateParameterStartBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block);

		bool TryCreateToolboxGroupBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		bool TryCreateGroupBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		bool TryCreateSketchBlock(string script, out IFeatureTrackBlockViewBase model, out IBlockBase block);

		/// <summary>
		/// A notification called on open.
		/// </summary>
		void OnOpen();

		/// <summary>
		/// Ids are long values, matching the Id of a view moniker.
		/// </summary>
		long GetNewId();

		/// <summary>
		/// Some clipboards do not have ids that are unique within the document so bump any ids that clash.
		/// </summary>
		/// <param name="value"></param>
		void BumpId(IFeatureTrackBlockViewBase value);
	}

	/// <summary>
	/// The per-run environment shared by blocks. It gives access to the factory, trackers,
	/// interpreter and result conversion.
	/// </summary>
	public interface IFeatureTrackBlockContext
	{
		/// <summary>
		/// The API version and the smart-variable version are integers that this context reports.
		/// </summary>
		int ApiVersion { get; }
		int SmartVariableVersion { get; }
		/// <summary>
		/// Holds the copied views together with their blocks as pairs. The factory's BumpId handles
		/// ids that clash when these are pasted.
		/// </summary>
		IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> Clipboard { get; set; }
		IFeatureTrackBlockAndViewFactory BlockFactory { get; }
		IFeatureTrackDependencyTracker BlockDependencyTracker { get; }
		IFeatureTrackBlockTracker BlockTracker { get; }
		IFeatureTrackBlockScriptObjectTracker ScriptObjectTracker { get; }
		/// <summary>
		/// Can be set, so the context of the current run can be swapped.
		/// </summary>
		IFeatureTrackExecutingContext ExecutingContext { get; set; }
		IFeatureTrackTypeManager ResultManager { get; }

		string GetFullState(IBlockBase block);

		/// <summary>
		/// Returns a new long id, the same type as a view moniker's Id.
		/// </summary>
		long NextId();

		/// <summary>
		/// Returns false when the rename is not applied.
		/// </summary>
		bool Rename(IBlockBase block, string name);

		/// <summary>
		/// On failure the reason is passed back through error.
		/// </summary>
		bool TryRunCode(string code, out string error);

		/// <summary>
		/// One overload takes an expression that is already parsed and the other takes source text.
		/// Both return the value through the out argument when they return true.
		/// </summary>
		bool TryComputeExpression(IExpression expression, out object value);

		bool TryComputeExpression(string expression, out object value);

		/// <summary>
		/// Reads a named value from the interpreter. The out value is only meaningful when the
		/// method returns true.
		/// </summary>
		bool TryGetValueFromInterpreter(string name, out object value);

		/// <summary>
		/// Parses the provided script in the context of the context and returns the resulting document scope
		/// </summary>
		/// <param name="script"></param>
		/// <returns></returns>
		IDocumentScope ParseScript(string script);

		/// <summary>
		/// Executes the provided script as if the interpreter were in + mode
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		IScriptResult RunCommand(string command);

		/// <summary>
		/// Executes a provided script without checking whether it's a directive. This is meant for separating combined code.
		/// </summary>
		/// <param name="script"></param>
		/// <returns></returns>
		IScriptResult RunScriptNoCommand(string script);

		/// <summary>
		/// Executes the provided script and serializes any errors. The error is null if the run succeeded.
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		string CheckForErrors(string code);

		/// <summary>
		/// Previews a single parameter of the given block without committing it.
		/// </summary>
		void PreviewParameter(IScriptParameter parameter, IBlockBase block);

		void PreviewObject(object obj);

		/// <summary>
		/// Pushes a set of named objects into the interpreter in one call.
		/// </summary>
		void SetVariables(IDictionary<string, object> scriptObjects);

		/// <summary>
		/// Binds a name to a CLR type in the interpreter.
		/// </summary>
		void SetType(string name, Type type);
	}

	/// <summary>
	/// Drives replay for a document. It owns the document events, runs, undo commits, selection and
	/// optimizer access.
	/// </summary>
	public interface IFeatureTrackBlockManager
	{
		/// <summary>
		/// IsRunning and IsSketching are read-only, so callers watch them rather than set them.
		/// </summary>
		int SmartVariableVersion { get; }
		bool IsRunning { get; }
		bool IsSketching { get; }

		/// <summary>
		/// Indicates whether the manager is from the Tester. Useful for distinguishing when using tools, which are disabled in the Tester.
		/// </summary>
		bool FromTester { get; set; }
		/// <summary>
		/// Whether the manager is active. When this is false all editing is inactive.
		/// </summary>
		bool IsManagerActive { get; set; }
		IFeatureTrackFileManager FileManager { get; }
		/// <summary>
		/// The replay parameters are exposed as the whole set and as writable and read-only
		/// subsets.
		/// </summary>
		ICollection<IBlockBase> ReplayParameters { get; }
		ICollection<IBlockBase> WritableReplayParameters { get; }
		ICollection<IBlockBase> ReadonlyReplayParameters { get; }
		FeatureTrackState State { get; }

		/// <summary>
		/// Three notifications, one each for a document opening, its initial document loading and
		/// its closing.
		/// </summary>
		void OnDocOpened();
		void OnInitDocLoaded();
		void OnDocClose();

		/// <summary>
		/// Returns whether the run reached the end. forceLoad defaults to false.
		/// </summary>
		bool RunToEnd(bool forceLoad = false);
		void CleanUpParametersAndGroups();
		void CleanUpGroups();
		void RecordSketch(object datum);
		/// <summary>
		/// forceOnRolling defaults to false.
		/// </summary>
		void Refresh(bool forceOnRolling = false);
		void OnParametersLoaded();
		/// <summary>
		/// Returns whether loading and running succeeded. likeScript defaults to false.
		/// </summary>
		bool LoadAndRun(bool likeScript = false);
		void RecordScript(IScripter scripter);
		/// <summary>
		/// Commits a temporary step together with the final step under one name. addToLast selects
		/// whether the step is added to the last one recorded.
		/// </summary>
		void CommitUndoSteps(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, string name, bool addToLast);
		/// <summary>
		/// Commits the collected sketch steps when sketch mode ends.
		/// </summary>
		void CommitEndingSketchStep(IList<IFeatureTrackSketchUndoStep> sketchSteps);
		void OnUndoRedo();
		/// <summary>
		/// Returns whether the parameter changes were applied.
		/// </summary>
		bool ApplyParameterChanges();
		bool CanCurrentCommandEndSketch();

		/// <summary>
		/// Maps old version GUIDs to new ones. It can be replaced as a whole.
		/// </summary>
		Dictionary<Guid, Guid> VersionMap { get; set; }

		/// <summary>
		/// Sets the block from which the next run starts. undo tells whether this is part of an
		/// undo.
		/// </summary>
		void SetRunFrom(IBlockBase block, bool undo);
		/// <summary>
		/// Attaches a callback to a block together with a loop count. The callback returns a bool.
		/// </summary>
		void SetUpdateTool(IBlockBase block, Func<bool> update, int loopCount);

		ICollection<IBlockBase> GetAllBlocks();
		ICollection<IBlockBase> GetSelectedBlocks();
		ICollection<IBlockBase> GetSelectedParameters();

		/// <summary>
		/// Gets the optimization control data for the provided block, which is associated with the preceding run.
		/// </summary>
		/// <param name="block"></param>
		/// <returns></returns>
		IOptimizationControl GetCreateOptimizationControl(IBlockBase block);
		/// <summary>
		/// Unlike GetCreateOptimizationControl, this is a lookup only, so a block without control
		/// data may yield nothing.
		/// </summary>
		IOptimizationControl GetOptimizationControl(IBlockBase block);

		/// <summary>
		/// The optimizer state that applies at the moment of the call.
		/// </summary>
		IOptimizationState GetCurrentState();
	}

	/// <summary>
	/// Maps blocks to the smart variables they produce, and keeps command information keyed by
	/// GUID.
	/// </summary>
	public interface IFeatureTrackBlockScriptObjectTracker
	{
		/// <summary>
		/// Returns the smart variables for the block as a collection, which may be empty.
		/// </summary>
		ICollection<ISmartVariable> MapBlock(IBlockBase block);

		ISmartVariable GetSmartVariable(Guid id);

		bool ContainsId(Guid id);

		bool IsSmartVariable(string name);

		/// <summary>
		/// Goes the other way, from a variable to the block that recorded it.
		/// </summary>
		IBlockBase GetRecordingBlock(ISmartVariable variable);

		ICommandTracker GetCommandInfo(Guid id);

		/// <summary>
		/// Adds a batch of command trackers in one call.
		/// </summary>
		void AddCommandInfo(IEnumerable<ICommandTracker> info);
	}

	/// <summary>
	/// The interface for a Block manager.
	/// </summary>
	public interface IFeatureTrackBlockTracker
	{
		/// <summary>
		/// Gets the containing block of a snippet of parsed code
		/// </summary>
		IBlockBase SelfBlock { get; set; }

		/// <summary>
		/// Block names and parameter names are kept as sets, so each name can appear only once.
		/// </summary>
		ISet<string> BlockNames { get; }

		ISet<string> ParameterNames { get; }

		/// <summary>
		/// Returns a name based on baseName that is not yet in use.
		/// </summary>
		string GetFreeName(string baseName);

		/// <summary>
		/// One overload registers a block with its view and the other registers the block alone.
		/// </summary>
		void AddBlock(IFeatureTrackBlockViewBase view, IBlockBase block);

		void AddBlock(IBlockBase block);

		/// <summary>
		/// Removal is by view, not by block.
		/// </summary>
		void RemoveBlock(IFeatureTrackBlockViewBase block);

		/// <summary>
		/// A block can be looked up by script moniker, by general moniker or by name. Each returns
		/// false when it is not found.
		/// </summary>
		bool TryGetBlock(IFeatureTrackScriptMoniker viewMoniker, out IBlockBase block);

		bool TryGetBlock(IFeatureTrackMoniker viewMoniker, out IBlockBase block);

		bool TryGetBlock(string name, out IBlockBase block);

		/// <summary>
		/// A view can be looked up by view moniker or by name, and false means not found.
		/// </summary>
		bool TryGetView(IFeatureTrackBlockViewMoniker viewMoniker, out IFeatureTrackBlockViewBase block);

		bool TryGetView(string name, out IFeatureTrackBlockViewBase block);

		bool IsApplied(IBlockBase block);
	}

	public interface IFeatureTrackBlockValueHelper
	{
		/// <summary>
		/// Computes a value from a setup script followed by a value statement.
		/// </summary>
		object ComputeValue(string preScript, string valueStatement);
	}

	/// <summary>
	/// The base interface of a view that uses a backing block.
	/// </summary>
	public interface IFeatureTrackBlockViewBase : IFeatureTrackObject
	{
		/// <summary>
		/// A view exposes both its own moniker and the block behind it.
		/// </summary>
		IFeatureTrackBlockViewMoniker ViewMoniker { get; }
		IBlockBase Block { get; }

		/// <summary>
		/// Tells whether the block should be registered with the interpreter.
		/// </summary>
		bool AddBlockToInterpreter { get; }

		/// <summary>
		/// BlockTitle, BlockType, BlockBaseType and IsApplied are read-only on the view.
		/// </summary>
		bool IsApplied { get; }

		string BlockTitle { get; }

		string BlockType { get; }

		string BlockBaseType { get; }

		/// <summary>
		/// Receives changes to the script of the block behind the view.
		/// </summary>
		void OnScriptChanged(ScriptChangedArgs args);

		/// <summary>
		/// Final run-time initialization.
		/// </summary>
		/// <returns>
		/// Whether initialization was successful.
		/// </returns>
		bool CompleteInitialize();

		/// <summary>
		/// Called after a run so the view can bring itself up to date.
		/// </summary>
		void UpdateAfterRun();
	}

	/// <summary>
	/// How to get information about D&D objects
	/// </summary>
	public interface IFeatureTrackBlockViewMoniker : IFeatureTrackMoniker
	{
		/// <summary>
		/// A long id, produced by the factory's GetNewId.
		/// </summary>
		long Id { get; }

		/// <summary>
		/// Resolves straight to a view. The script moniker can be fetched separately.
		/// </summary>
		IFeatureTrackBlockViewBase Resolve(IFeatureTrackBlockContext context);

		/// <summary>
		/// Converts to the script-side moniker. IFeatureTrackScriptMoniker.GetBlockMoniker goes the
		/// other way.
		/// </summary>
		IFeatureTrackScriptMoniker GetScriptMoniker();
	}

	/// <summary>
	/// When undoing a step that change the come out of sketch mode, then this object is used to give the previous state.
	/// </summary>
	public interface IFeatureTrackChangeSketchModeUndoAction : IUndoAction
	{
		/// <summary>
		/// The sketch mode to restore and the manager it applies to.
		/// </summary>
		bool IsSketching { get; }

		IFeatureTrackBlockManager Manager { get; }
	}

	/// <summary>
	/// This module has the life time of the document and is block independent.
	/// </summary>
	public interface IFeatureTrackDependencyTracker
	{
		/// <summary>
		/// Dependencies between parameter containers are tracked apart from the dependencies
		/// between blocks by moniker.
		/// </summary>
		ISet<IParameterContainer> GetSelfDependencies(IParameterContainer parameter);

		/// <summary>
		/// Both searches return an ordered list of blocks reached from the given moniker. They
		/// differ only in traversal order.
		/// </summary>
		IList<IBlockBase> BreadthFirstSearch(IFeatureTrackMoniker block, IFeatureTrackBlockContext context);

		IList<IBlockBase> DepthFirstSearch(IFeatureTrackMoniker block, IFeatureTrackBlockContext context);

		/// <summary>
		/// Gets all blocks that this current node depends on including the current block
		/// </summary>
		/// <param name="block">The node</param>
		ISet<IBlockBase> GetChildrenBlocks(IFeatureTrackMoniker block, IFeatureTrackBlockContext context);

		/// <summary>
		/// Clears every self dependency of the depender.
		/// </summary>
		void ClearSelfDependencies(IParameterContainer depender);

		/// <summary>
		/// Adds one dependee. Returns false when the link is not set.
		/// </summary>
		bool TrySetSelfDependencies(IParameterContainer depender, IParameterContainer dependee);

		/// <summary>
		/// Sets the full set of dependees in one call. Returns false when it is not applied.
		/// </summary>
		bool TrySetDependencies(IFeatureTrackMoniker depender, ISet<IFeatureTrackMoniker> dependees);

		/// <summary>
		/// Adds a single edge. Returns false when it is not added.
		/// </summary>
		bool TryAddDependency(IFeatureTrackMoniker depender, IFeatureTrackMoniker dependee);

		bool HasDependency(IFeatureTrackMoniker depender, IFeatureTrackMoniker dependee);

		/// <summary>
		/// Removes all downstream dependencies of a node. This includes all children and their children recursively. The node itself remains.
		/// </summary>
		/// <param name="node">The node to clear.</param>
		void RemoveDown(IFeatureTrackMoniker node);

		/// <summary>
		/// Gets all blocks that this current node depends on including the current block
		/// </summary>
		/// <param name="node">The node</param>
		ISet<IFeatureTrackMoniker> WalkDown(IFeatureTrackMoniker node);

		/// <summary>
		/// Gets all blocks that depend on this current node including the current block
		/// </summary>
		/// <param name="node">The node</param>
		ISet<IFeatureTrackMoniker> WalkUp(IFeatureTrackMoniker node);

		/// <summary>
		/// Gets the monikers of blocks that this current node depends on
		/// </summary>
		/// <param name="node">The node</param>
		ISet<IFeatureTrackMoniker> GetParents(IFeatureTrackMoniker node);

		/// <summary>
		/// Gets the monikers of blocks that depend on this current node
		/// </summary>
		/// <param name="node">The node</param>
		ISet<IFeatureTrackMoniker> GetChildren(IFeatureTrackMoniker node);
	}

	/// <summary>
	/// This is an error thrown after the run completes, so all code that can error out must throw this error.
	/// </summary>
	public interface IFeatureTrackException : IScriptException
	{
		/// <summary>
		/// The stack of blocks held for the error. It can be set, so the whole stack can be
		/// replaced.
		/// </summary>
		Stack<IBlockBase> BlockStack { get; set; }
	}

	/// <summary>
	/// The state of a single run. It holds a state string and a document state, and is told about
	/// start, script completion and completion.
	/// </summary>
	public interface IFeatureTrackExecutingContext
	{
		string State { get; }
		IScriptObjectTrackerBase DocumentState { get; }
		IFeatureTrackBlockContext Context { get; }

		/// <summary>
		/// Sets the state text and the document state together.
		/// </summary>
		void SetState(string state, IScriptObjectTrackerBase documentState);

		void OnStart();
		void OnScriptComplete();
		void OnComplete();
	}

	/// <summary>
	/// An interface for saving and restoring files asociated wiith D&D
	/// </summary>
	public interface IFeatureTrackFileManager : IDisposable
	{
		/// <summary>
		/// Copies the file stream to a local file location (since the original location will likely go away in an untitled document) and returns the new locatio.
		/// </summary>
		/// <param name="file">The stream of the currently opened file.</param>
		/// <param name="name">The name of the file.</param>
		string CopyInitialFile(System.IO.Stream file, string name = null);
		/// <summary>
		/// Images are saved to and loaded from a stream. Each returns whether it succeeded.
		/// </summary>
		bool SaveImages(System.IO.Stream stream);
		bool LoadImages(System.IO.Stream stream);
		/// <summary>
		/// onlySelected and includeStart default to false, which writes all blocks except the start
		/// block.
		/// </summary>
		bool SerializeBlocks(System.IO.Stream stream, bool onlySelected = false, bool includeStart = false);
		bool SerializeParameters(System.IO.Stream stream);
		/// <summary>
		/// The version byte comes with the stream, so the reader can handle older layouts.
		/// </summary>
		bool DeserializeBlocks(System.IO.Stream stream, byte version);
		bool DeserializeParameters(System.IO.Stream stream, byte version);
		/// <summary>
		/// prompt controls whether the user may be asked anything during the load.
		/// </summary>
		bool LoadInitialFile(string fileName, object commandData, bool prompt);
		void SaveInitial();
		/// <summary>
		/// onlySelected defaults to false, which covers all blocks.
		/// </summary>
		ISet<IScriptObject> GetUsedScriptObjects(bool onlySelected = false);
	}

	/// <summary>
	/// The base interface for a moinker with no type-specific resolve method.
	/// </summary>
	public interface IFeatureTrackMoniker
	{
		/// <summary>
		/// Resolves to the object behind the moniker. The out value is only meaningful when the
		/// result is true.
		/// </summary>
		bool TryResolve(IFeatureTrackBlockContext context, out IFeatureTrackObject result);
	}

	/// <summary>
	/// The interface of a strongly-typed model.
	/// </summary>
	public interface IFeatureTrackMoniker<T> : IFeatureTrackMoniker where T : IFeatureTrackObject
	{
		/// <summary>
		/// The typed form of TryResolve. T is limited to feature-track objects.
		/// </summary>
		bool TryTypedResolve(IFeatureTrackBlockContext context, out T result);
	}

	/// <summary>
	/// The base of blocks, views and parameters. Each exposes a moniker and a script state string.
	/// </summary>
	public interface IFeatureTrackObject
	{
		IFeatureTrackMoniker Moniker { get; }
		string ScriptState { get; }
	}

	public interface IFeatureTrackParameterManager
	{
		/// <summary>
		/// valueType is nullable, so callers can pass no value type at all.
		/// </summary>
		IList<IFeatureTrackBlockViewBase> GetParametersOfType(Type type, IFeatureTrackBlockViewBase startBlock, ScriptValueType? valueType);

		void RemoveIfUnused(IFeatureTrackBlockViewBase parameter);
	}

	/// <summary>
	/// The results from a run.
	/// </summary>
	public interface IFeatureTrackResult
	{
		/// <summary>
		/// The same shape as IBlockResult but without a warning or UpdateInfo.
		/// </summary>
		bool Success { get; }

		string ErrorMessage { get; }

		IList<IStatusLog> StatusEvents { get; set; }

		System.Exception Exception { get; set; }

		ICollection<T> GetCreated<T>();

		ICollection<T> GetModified<T>();

		ICollection<T> GetDeleted<T>();
	}

	/// <summary>
	/// How to get information about Scripting_Legacy objects
	/// </summary>
	public interface IFeatureTrackScriptMoniker : IFeatureTrackMoniker
	{
		/// <summary>
		/// Resolves straight to a block, the counterpart of the view moniker's Resolve.
		/// </summary>
		IBlockBase Resolve(IFeatureTrackBlockContext context);

		IFeatureTrackBlockViewMoniker GetBlockMoniker();
	}

	/// <summary>
	/// An undo step that represents a sketch step
	/// </summary>
	public interface IFeatureTrackSketchUndoStep : IFeatureTrackUndoStep
	{
		/// <summary>
		/// The scripter and datum of a sketch step. Both can be set after the step is created.
		/// </summary>
		IScripter Scripter { get; set; }
		object Datum { get; set; }
	}

	/// <summary>
	/// An instance to convert internal objects to API objects
	/// </summary>
	public interface IFeatureTrackTypeManager
	{
		/// <summary>
		/// Gets the <see cref="PropertyInfo"/> that reveals information about a property of the API object
		/// </summary>
		/// <remarks>
		/// Internal API properties may have a SelectionProperty of a SpecialSelectionBase internal type.
		/// </remarks>
		/// <typeparam name="TEval"></typeparam>
		/// <param name="name"></param>
		/// <returns></returns>
		PropertyInfo GetProperty<TEval>(string name);


		/// <summary>
		/// Gets the <see cref="PropertyInfo"/> that reveals information about a Selection property of the API object
		/// </summary>
		/// <remarks>
		///	The selection property always is the type SpecialSelectionBase
		/// </remarks>
		/// <typeparam name="TEval"></typeparam>
		/// <param name="name"></param>
		/// <returns></returns>
		PropertyInfo GetSelectionProperty<TEval>(string name);

		/// <summary>
		/// Converts an object to a Serializable form that the serializer can handle.
		/// </summary>
		/// <param name="internalObject"></param>
		/// <returns></returns>
		object ConvertToApiType(object internalObject);

		/// <summary>
		/// Converts a collection to the serializable form that the serializer can handle.
		/// </summary>
		/// <typeparam name="TEval"></typeparam>
		/// <param name="internalObject"></param>
		/// <returns></returns>
		IScriptSelectionBase ConvertToApiSelection<TEval>(ICollection<TEval> internalObject);
	}

	/// <summary>
	/// An undo step wrapper around a command
	/// </summary>
	public interface IFeatureTrackUndoStep
	{
		/// <summary>
		/// Undoable and Mergeable are read-only. Merge returns a step, while Add is void and
		/// changes this one.
		/// </summary>
		bool Undoable { get; }
		bool Mergeable { get; }
		IFeatureTrackBlockViewBase ReplayBlock { get; }

		/// <summary>
		/// Reverses the step.
		/// </summary>
		void Reverse();
		void FinalizeSketch();
		/// <summary>
		/// Merge returns a step rather than changing either input in place.
		/// </summary>
		IFeatureTrackUndoStep Merge(IFeatureTrackUndoStep other);
		void Add(IFeatureTrackUndoStep other);

		string Name { get; }
	}

	/// <summary>
	/// An object that is able to get the parent moniker, but not the parent object
	///</summary>
	public interface IHasParentMoniker
	{
		/// <summary>
		/// The parent moniker
		/// </summary>
		IFeatureTrackMoniker Parent { get; }
	}

	/// <summary>
	/// An interface for blockviews that can have parameters
	/// </summary>
	public interface IHasReplayParameters
	{
		/// <summary>
		/// The parameter names the view exposes, looked up through TryGetParameter.
		/// </summary>
		ICollection<string> ParameterNames { get; }

		bool TryGetParameter(string name, out IReplayParameter parameter);
	}

	/// <summary>
	/// A parameter whose dispaly name and description properties should be localized
	/// </summary>
	public interface ILocalizedParameterAttribute
	{
		/// <summary>
		/// Gets the name to be displayed to the user in the parameter dialog.
		/// </summary>
		/// <returns>Display name</returns>
		string GetLocalParameterName();

		/// <summary>
		/// Gets the tip to be displayed to the user in the D&D UI.
		/// </summary>
		/// <returns></returns>
		string GetLocalParameterTip();
	}

	/// <summary>
	/// An interface for controlling the optimizer. This allows resetting more easily
	/// </summary>
	public interface IOptimizationControl
	{
		/// <summary>
		/// The block from which to regenerate, the past states and the next state. RegenerateFrom
		/// and NextState can be set.
		/// </summary>
		IBlockBase RegenerateFrom { get; set; }
		IList<IOptimizationState> History { get; }
		IOptimizationState NextState { get; set; }
	}

	/// <summary>
	/// An interface for storing state for the optimizer
	/// </summary>
	public interface IOptimizationState
	{
		/// <summary>
		/// State values are stored by name as plain objects, so callers cast them on read.
		/// </summary>
		object GetValue(string name);
		void SetValue(string name, object value);
	}

	/// <summary>
	/// An interface that a parameter requires on a block for updating child values
	/// </summary>
	public interface IParameterContainer : IFeatureTrackObject, IParsedNode
	{
		/// <summary>
		/// Parameters are looked up by name as a direct parent, a child parameter or a direct-child
		/// test.
		/// </summary>
		IScriptParameter GetDirectParent(string name);
		IScriptParameter GetChildParameter(string name);
		bool IsDirectChild(string name);

		/// <summary>
		/// Receives the full parameter list.
		/// </summary>
		void Initialize(IList<IScriptParameter> parameters);

		void OnParameterChanging(IScriptParameter subject, ParameterValueChangingArgs args, IFeatureTrackBlockContext context);

		void OnParameterChanged(IScriptParameter subject, ParameterValueChangedArgs args, IFeatureTrackBlockContext context);

		/// <summary>
		/// Returns the new child value text for the change that is being made.
		/// </summary>
		string ChangeChildValue(IScriptParameter subject, ParameterValueChangingArgs args, IFeatureTrackBlockContext context);
	}

	/// <summary>
	/// A texbox where the value can be updated (i.e. variable structure updater
	/// </summary>
	public interface IParameterUpdater : ICustomInput
	{
		/// <summary>
		/// Parameter is read-only, while TestBlock, LoopCount, UpdateParam and RegenerateFrom can
		/// be set before Update.
		/// </summary>
		IBlockBase Parameter { get; }

		IBlockBase TestBlock { get; set; }

		int LoopCount { get; set; }

		string UpdateParam { get; set; }

		IBlockBase RegenerateFrom { get; set; }

		/// <summary>
		/// Applies the update with the values currently set.
		/// </summary>
		void Update();
	}

	/// <summary>
	/// A localized parameter whose value can be restricted in some way.
	/// </summary>
	public interface IParameterValidationAttribute : ILocalizedParameterAttribute
	{
		/// <summary>
		/// Gets the name of the parameter.
		/// </summary>
		string ParameterName { get; }

		/// <summary>
		/// Gets the string holding the comment we use to associate the parameter to the permitted values.
		/// </summary>
		string Comment { get; }

		/// <summary>
		/// Returns whether the provided string is a valid value for the parameter type.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		bool IsValid(string value);
	}

	/// <summary>
	/// A representation of a part of a script in code, provides tools to manipulate
	/// </summary>
	public interface IParsedNode
	{
		/// <summary>
		/// The user visible code post application
		/// </summary>
		string Code { get; }

		/// <summary>
		/// The internal only capable of being understood by the interpreter
		/// </summary>
		string CodeState { get; }

		/// <summary>
		/// The node for the parsed syntax
		/// </summary>
		INode Node { get; }

		/// <summary>
		/// Apply information about a previous run to produce correct code
		/// </summary>
		/// <param name="info">information about previous run</param>
		/// <param name="selfify">Whether local method calls should dereference from the current containing block</param>
		string PostProcessCode(IScriptInfo info, bool selfify, out bool hasChange);

		/// <summary>
		/// Recalculates the code
		/// </summary>
		void Update();

	}

	/// <summary>
	/// An interface for serializing the title and the block state.
	/// </summary>
	public interface IReplayBlockUndoAction : IUndoAction
	{
		/// <summary>
		/// The Block state.
		/// </summary>
		IFeatureTrackBlockViewBase Block { get; }

		/// <summary>
		/// The block title
		/// </summary>
		string BlockTitle { get; }

		/// <summary>
		/// Called when the action hits an error.
		/// </summary>
		void OnError();
	}

	/// <summary>
	/// An instance that is capable of serializing commands.
	/// </summary>
	public interface IReplayCommand : IReplayCommandBase, IReplayScript
	{
		/// <summary>
		/// The MethodBase.
		/// </summary>
		System.Reflection.MethodBase Method { get; }
	}

	/// <summary>
	/// Represents a run-time implementation of a command.
	/// </summary>
	public interface IReplayCommandBase : IReplayScript
	{
		/// <summary>
		/// The variable name of the command on the left hand side.
		/// </summary>
		string ReturnName { get; }

		/// <summary>
		/// The type of command this wraps defined as a ApiMemberType.
		/// </summary>
		System.Type CommandType { get; }

		/// <summary>
		/// The documentation generated from the underlying API source code.
		/// </summary>
		string Doc { get; }

		/// <summary>
		/// Called when the replay engine transitions between blocks, performing execution-time locking. Creates a list of <see cref="IReplayParameter"/> instances that represent initialized fields to be passed to the controller.
		/// </summary>
		/// <param name="info">A tracker for the run-level objects, which can detect changes.</param>
		/// <returns>A list of <see cref="IReplayParameter"/>'s</returns>
		ICollection<IReplayParameter> ConvertParameters(IReplayScriptInfo info);
	}

	/// <summary>
	/// The composite value that makes up the parameter value
	/// </summary>
	public interface IReplayCompositeParameterValue : IReplayParameterValue, IDisposable
	{
		/// <summary>
		/// The parameters that makeup the inner value
		/// </summary>
		IList<IReplayParameter> InnerParameters { get; }

		/// <summary>
		/// The method being called
		/// </summary>
		MethodBase InnerMethod { get; }

		/// <summary>
		/// The non-qualified method
		/// </summary>
		string DisplayName { get; }
	}

	/// <summary>
	/// A custom parameter value that also carries a method name.
	/// </summary>
	public interface IReplayCustomMethodParameterValue : IReplayCustomParameterValue
	{
		string MethodName { get; }
	}
	public interface IReplayCustomParameterValue : IReplayParameterValue, IDisposable
	{
		/// <summary>
		/// Updates the value from its text form.
		/// </summary>
		void UpdateValueString(string value);
	}

	public interface IReplayCustomVariableBlock : IReplayParameterBlockInterface, IReplayBlockBase_Legacy
	{
		/// <summary>
		/// Initializes the block from script text.
		/// </summary>
		void Initialize(string script);
	}

	/// <summary>
	/// A numeric variable created directly by the user
	/// </summary>
	public interface IReplayNumericParameterBlock : IReplayParameterBlockInterface, OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy, IHasReplayParameters
	{
		/// <summary>
		/// The value of the block
		/// </summary>
		IReplayPureNumericParameterValue ParameterValue { get; }
	}
}
