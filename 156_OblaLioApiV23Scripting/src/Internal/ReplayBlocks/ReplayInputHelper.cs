using ScriptEditorContracts.ViewModels;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.ReplayBlocks;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Internal.ReplayBlocks;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Task = OblaLio.Task;
    using Session = OblaLio.UserInterface.Session;
    using WorkbenchSettings = OblaLio.Api.V23.Scripting.Commands.CommandOptions.WorkbenchSettings;
    public static class ReplayInputHelper
    {
        #region helper Methods
        /// <summary>
        /// Keyed by the owning block, so each block reuses one updater for the lifetime of the
        /// process; entries are never removed here.
        /// </summary>
        private static readonly Dictionary<IBlockBase, IParameterUpdater> _updaterMap = new Dictionary<IBlockBase, IParameterUpdater>();

        /// <summary>
        /// Creates  a block selection depending on the options chosen
        /// </summary>
        /// <param name="includePrevious">Whether or not the previous block should be included in the list</param>
        /// <param name="includeNext">Whether or not the next block should be included in the list</param>
        /// <param name="includeSelf">whether or not the current block should be included</param>
        /// <param name="type">The type of the object that the block should represent</param>
        /// <param name="expressionOnly">If true, non-expression arguments (such as commands and record blocks) will not be included in the list</param>
        public static IBlockSelector CreateBlockSelection(bool includePrevious = true, bool includeNext = false,
            bool includeSelf = false, string type = null, bool expressionOnly = false, bool isTestValue = false)
        {
            return new BlockSelector(includePrevious, includeNext, includeSelf, type, expressionOnly, isTestValue);
        }

        /// <summary>
        ///  Creates  a block selection depending on the options chosen
        /// </summary>
        /// <param name="includePrevious">Whether or not the previous block should be included in the list</param>
        /// <param name="includeNext">Whether or not the next block should be included in the list</param>
        /// <param name="includeSelf">whether or not the current block should be included</param>
        /// <param name="selectedBlock">The currently selected block</param>
        /// <param name="type">The type of the object that the block should represent</param>
        /// <param name="expressionOnly">If true, non-expression arguments (such as commands and record blocks) will not be included in the list</param>
        public static IBlockSelector CreateBlockSelection(bool includePrevious, bool includeNext, bool includeSelf, IBlockBase selectedBlock,
            string type, bool expressionOnly = false, bool isTestValue = false)
        {
            return new BlockSelector(includePrevious, includeNext, includeSelf, selectedBlock, type, expressionOnly, isTestValue);
        }

        /// <summary>
        /// Gets the parameter updater stored for the block, or creates one which sets the parameter with the update command and then replays from the RegenerateFrom block
        /// </summary>
        /// <param name="self">self-reference for the block. This is used to store the updater in a local collection</param>
        /// <param name="parameter">Parameter to be updated</param>
        /// <param name="testBlock">The test block stored with the updater</param>
        /// <param name="loopCount">The maximum number of times the updater should update the parameter before exiting. The updater will always exit after this many run updates</param>
        /// <param name="update">The python command which will update the Parameter</param>
        /// <param name="regenerateFrom">The block to replay from after each update</param>
        public static IParameterUpdater GetCreateParameterUpdater(IBlockBase self, IBlockBase parameter,
            IBlockBase testBlock, int loopCount, string update, IBlockBase regenerateFrom)
        {
            // Once an updater exists, later calls ignore the new arguments and return the stored
            // one unchanged.
            if (_updaterMap.TryGetValue(self, out IParameterUpdater updater))
                return updater;
            var toRet = new ParameterUpdater(parameter, testBlock, loopCount, update, regenerateFrom);

            _updaterMap[self] = toRet;
            return toRet;
        }

        [IgnoreValidation("commandData")]
        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static void LoadInitialFile(string fileName, WorkbenchSettings settings, ICommandBinaryData commandData)
        {
            // Settings are stored on the command data too, so they travel with the recorded
            // command.
            if (commandData is IHasWorkbenchSettings data)
                data.Settings = settings.ToInternal();
            // The load runs on the main thread; a false result from the file manager is turned
            // into LoadFileException.
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                // The settings are applied only for the duration of the load and are undone when
                // the using block ends.
                using (new OblaLio.Api.V23.Scripting.Commands.ApplyWorkbenchSettings(settings.ToInternal()))
                { 
                    if (!Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.FileManager.LoadInitialFile(fileName, commandData, false))
                        throw new LoadFileException();
                }
            }));
        }

        [IgnoreValidation("commandData")]
        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static void LoadInitialFile(string fileName, ICommandBinaryData commandData)
        {
            ScriptHelper.ExecuteAllOnMainThread((new Task(() =>
            {
                if(!Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.FileManager.LoadInitialFile(fileName, commandData, false))
                    throw new LoadFileException();
            })));
        }

        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static void LoadInitialFile(string fileName)
        {
            ScriptHelper.ExecuteAllOnMainThread((new Task(() =>
            {
                if (!Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.FileManager.LoadInitialFile(fileName, null, false))
                    throw new LoadFileException();
            })));
        }


        /// <summary>
        /// Delegates to the feature-track manager, which owns the per-block control.
        /// </summary>
        public static IOptimizationControl GetCreateOptimizationControl(IBlockBase self)
        {
            return Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.GetCreateOptimizationControl(self);
        }

        #endregion
    }
}
