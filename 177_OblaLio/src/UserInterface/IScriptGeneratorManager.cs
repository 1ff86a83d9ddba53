/*
 * Declares the contract for producing script artefacts for a given API version: selection objects,
 * script text, parameter code, feature-track blocks and replay values. It also hands out
 * version-specific helpers such as sketch generators, block value helpers and result factories.
 * Most generation members take an optional nullable apiVersion, while the helper getters require a
 * concrete int, so callers must know a version before asking for a helper. What a null version
 * resolves to is left to the implementation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ScriptFoundation.Services;

namespace OblaLio.UserInterface

{
    public interface IScriptGeneratorManager
    {
        /// <summary>
        /// Unlike most members here, apiVersion has no default; only count is optional and defaults
        /// to 0.
        /// </summary>
        Api.Scripting.IScriptGenerator GetInitializer(Type initializerType, int apiVersion, int count = 0);

        /// <summary>
        /// The three GenerateSelection overloads build the same result type from evaluations, from
        /// selection points or from a selection string. Only the evaluation and point forms accept
        /// ignoreRunning, and both default it to false.
        /// </summary>
        Api.Scripting.IScriptSelectionObject GenerateSelection(IList<IEvaluation> evals, int? apiVersion = null, bool ignoreRunning = false);

        /// <summary>
        /// Without wrapEvaluations the picked evaluations are not attached to the result as its Value.
        /// </summary>
        Api.Scripting.IScriptSelectionObject GenerateSelection(IList<ISelectionPoint> points, int? apiVersion = null, bool ignoreRunning = false, bool wrapEvaluations = true);

        Api.Scripting.IScriptSelectionObject GenerateSelection(string selection, int? apiVersion = null);

        string GenerateScript(IScripter scripter, int? apiVersion = null);

        /// <summary>
        /// Both type and name may be omitted, since type is nullable and name defaults to null.
        /// </summary>
        string GenerateCodeForParameter(object obj, ScriptValueType? type, int? apiVersion = null, string name = null);

        string GenerateFeatureTrackOutputParameter(MemberInfo info, string blockName, string newBlockName, int? apiVersion = null);

        /// <summary>
        /// Unlike most members here, blockNumber, addBlock and type have no defaults and must
        /// always be supplied; only apiVersion is optional.
        /// </summary>
        OblaLio.Scripting.IBlockBase GenerateScriptBlock(OblaLio.Scripting.IFeatureTrackScriptMoniker moniker, int blockNumber, bool addBlock, ReplayBlockType type, int? apiVersion = null);

        /// <summary>
        /// The version parameter is named api here rather than apiVersion, and pureNumeric defaults
        /// to false.
        /// </summary>
        OblaLio.Scripting.IReplayParameterValue GenerateReplayParameterValue(string value, int? api = null, bool pureNumeric = false);

        ISketchScriptGeneratorBase GetSketchGenerator(int apiVersion);

        OblaLio.Scripting.IFeatureTrackTypeManager GetFeatureTrackTypeGenerator(int? apiVersion);

        object WrapObject(IScriptObject obj, object arg, object environment, int? apiVersion = null);

        OblaLio.Scripting.IFeatureTrackBlockValueHelper GetBlockValueHelper(int apiVersion);

        OblaLio.Scripting.IBlockResultFactory GetResultFactory(int apiVersion);

        Type GetSelectionType(int apiVersion);

        void RecordState(int apiVersion);
    }
}
