/*
 * Runs script work against one shared parameter script environment. ParameterScriptLock makes that
 * environment active with a given document for the span of a using block, and puts back the
 * previous environment and document on dispose. ParameterScriptHelper builds parameter scripts by
 * intercepting the command that a tiny handle move would run. It also runs measure scripts to read
 * back a numeric variable or the evaluations a selection line resolves to, and rewrites selection
 * lines by remapping their evaluations. Each script-running method takes a lock first, and the
 * lazily created environment's interpreter holds the variables that later lookups read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V18.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.FeatureTracking.Context;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

using ScriptFoundation.Services;

using Melmedex.HistoryTracking.Managers;

using TypeDerivationContracts.Namespace;
using IronPythonTypeDerivationEngine.Expressions;
using TypeDerivationContracts.Expressions;

namespace OblaLio
{
    /// <summary>
    /// Temporarily makes the parameter script environment active for a document and restores the previous one on dispose
    /// </summary>
    public class ParameterScriptLock : IDisposable
    {
        /// <summary>
        /// Constructing the lock switches state at once, so it belongs in a using block. Nested
        /// locks restore correctly only when disposed in reverse order, since each one puts back
        /// exactly what it saw.
        /// </summary>
        public ParameterScriptLock(IDocument doc)
        {
            // Both the active environment and the parameter document are captured before either is
            // changed, so Dispose can restore both.
            oldEnv = Session.Current.ScriptingContext.ActiveEnvironment;
            var parameterEnv = ParameterScriptHelper.ParameterEnvironment;
            oldDoc = parameterEnv.CurrentParameterDocument;
            parameterEnv.CurrentParameterDocument = doc;
            Session.Current.ScriptingContext.ActiveEnvironment = parameterEnv;
        }

        public void Dispose()
        {
            ParameterScriptHelper.ParameterEnvironment.CurrentParameterDocument = oldDoc;
            Session.Current.ScriptingContext.ActiveEnvironment = oldEnv;
        }

        IDocument oldDoc;
        IScriptEnvironment oldEnv;
    }

    public class ParameterScriptHelper
    {
        static ParameterScriptEnvironment _parameterEnvironment;
        public static ParameterScriptEnvironment ParameterEnvironment
        {
            get
            {
                // Created once on first access and reused after that. FastLoad is turned off
                // before the environment is built, and recording is enabled on it.
                if (_parameterEnvironment == null)
                {
                    LoadManager.Instance.FastLoad = false;
                    _parameterEnvironment = new ParameterScriptEnvironment(Melmedex.HistoryTracking.Managers.ScriptAPIContextManager.GetContext(ScriptHelper.MaxApiVersion));
                    _parameterEnvironment.RecordEnabled = true;
                    _parameterEnvironment.CurrentParameterDocument = null;
                }
                return _parameterEnvironment;
            }
        }

        /// <summary>
        /// Gets the script by moving the handle by a relative 0.000001 and capturing the command
        /// that move would run, instead of letting it execute. Returns null for handles marked
        /// invalid for parameters, or when no command is raised.
        /// </summary>
        public static string GenerateScriptForCurrentHandle(IDocument doc, ITrackTransformHandle handle)
        {
            string script = null;
            using (new ParameterScriptLock(doc))
            {
                if (handle is IPossiblyNonParameterizableHandle possibleNpHandle && possibleNpHandle.InvalidForParameter)
                {
                    return null;
                }

                // Cancelling in BeforeExecuteCommand keeps the intercepted command from changing
                // the document, and only its script text is kept. If several commands fire, the
                // last one's script is returned.
                EventHandler<BeforeExecuteEventArgs> commandHandler = (sender, e) =>
                {
                    ICommandReplayable replayable = e.Command as ICommandReplayable;
                    script = GetParameterScriptFromCommand(doc, replayable);
                    e.Cancel = true;
                };


                Session.Current.BeforeExecuteCommand += commandHandler;
                // Sound is muted during the move. Sound and the handler subscription are restored
                // in finally even if the move throws, so the session is not left subscribed.
                bool oldSound = Sounds.SoundEnabled;
                try
                {
                    Sounds.SoundEnabled = false;
                    handle.GoToRelativeValue(0.000001, null);
                }
                finally
                {
                    Sounds.SoundEnabled = oldSound;
                    Session.Current.BeforeExecuteCommand -= commandHandler;
                }
            }
            return script;
        }

        /// <summary>
        /// Generates script text for the command through a background script, then wraps it in a
        /// feature-track script block so its parameters can be listed. A null replayable, or a
        /// command that is not an IScripter, gives null.
        /// </summary>
        static string GetParameterScriptFromCommand(IDocument doc, ICommandReplayable replayable)
        {
            string script = null;
            using(new ParameterScriptLock(doc))
            {
                replayable?.StartExecutableCommand();
                IScripter scripter = replayable?.GetExecutableCommand() as IScripter;
                if (scripter != null)
                {
                    BackgroundScript backgroundScript = new BackgroundScript("Parameter", ParameterEnvironment);
                    backgroundScript.TryGenerateScript(scripter, true, out var generatedScript);
                    // This feature-track context becomes the session's active context and stays
                    // set after the method returns.
                    FeatureTrackContext bgContext = new FeatureTrackContext(_parameterEnvironment, null);
                    Session.Current.ScriptingContext.ActiveContext = bgContext;
                    FeatureTrackScriptMoniker moniker = new FeatureTrackScriptMoniker(1);
                    var scriptBlock = FeatureTrackBlockFactory.Instance.CreateScriptBlock(moniker, "test", bgContext);
                    bgContext.BlockTracker.AddBlock(scriptBlock);
                    ScriptBlockInfo block = new ScriptBlockInfo(bgContext, generatedScript, scriptBlock);

                    script = block.Script;

                    // For each parameter whose value is a numeric expression, every occurrence of
                    // its definition code in the script is replaced by "<name> = val", which turns
                    // it into an input. For a parameter named width, the definition becomes "width
                    // = val". TryGetInputNameModifyScript later looks for this exact suffix.
                    foreach (var prm in block.Parameters)
                    {
                        if (prm.Parameter.Value is INumericalExpressionValue)
                        {
                            var oldParamDef = prm.Code;
                            var newParamDef = $"{prm.Name} = val";
                            script = script.Replace(oldParamDef, newParamDef);
                        }
                    }

                }
            }
            return script;
        }

        /// <summary>
        /// Runs the whole measure script, then walks its parsed statements in order and returns the
        /// first assignment whose target variable now holds a double, together with that variable's
        /// name. An empty script, a run error or no such assignment gives false, with 0.0 and an
        /// empty name.
        /// </summary>
        public static bool TryGetValueFromMeasureScript(IDocument doc, string measureScript, out double currentValue, out string currentValueName)
        {
            using(new ParameterScriptLock(doc))
            {
                currentValue = 0.0;
                currentValueName = "";
                if (string.IsNullOrEmpty(measureScript))
                {
                    return false;
                }
                BackgroundScript backgroundScript = new BackgroundScript("Parameter", ParameterEnvironment);
                backgroundScript.Code = measureScript;
                var scriptResult = backgroundScript.RunNoCommand();
                if (scriptResult.HasError)
                {
                    return false;
                }
                // Only the first assigned name of each assignment is checked. The value read is
                // the variable's state after the full run, not its value at that statement.
                var statements = _parameterEnvironment.ParseScript(measureScript).GetExpression(1);
                for (; statements != null; statements = statements.Next)
                {
                    var assignment = statements as AssignmentStatement;
                    if (assignment != null)
                    {
                        string variable = assignment.Names.First();
                        if (_parameterEnvironment.Interpreter.TryGetVariable(variable, out var value))
                        {
                            if (value is double doubleValue)
                            {
                                currentValue = doubleValue;
                                currentValueName = variable;
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Attempts to guess the ValueInfo type (units) of a measure/modify score variable
        /// </summary>
        public static ValueInfo<double> InferValueInfoFromVariableName(string name)
        {
            // Matching ignores case and is checked in the order volume, area, angle, so a name
            // such as "areaVolume" counts as volume. Any other name, including an empty one, falls
            // back to length, and a null name throws.
            if (name.ToLower().Contains("volume"))
            {
                return VolumeValueInfo.Instance;
            }
            else if (name.ToLower().Contains("area"))
            {
                return AreaValueInfo.Instance;
            }
            else if (name.ToLower().Contains("angle"))
            {
                return AngleValueInfo.Instance;
            }
            else
            {
                return LengthValueInfo.Instance;
            }
        }

        /// <summary>
        /// Compares a parameter-style value to an expected value.
        /// Using these methods avoids imprecisions caused by Reynold decompositions and other
        /// minor imprecision introduced by serialization.
        /// </summary>
        /// <param name="variableName">
        /// VariableName is used to decide what dimension the value has (not well foolproofed)
        /// </param>
        public static bool CompareParameterValue(double paramValue, double expectedValue, string variableName)
        {
            // The tolerance is picked from the inferred unit: angles use the angle test, volumes
            // the squared-length test, and areas, lengths and anything else the length test. For
            // example, two values for a variable named "angle1" are compared with AngleIsZero on
            // their difference.
            Func<double, bool> isZeroFunction;
            var valueInfo = InferValueInfoFromVariableName(variableName);
            if (valueInfo == null)
            {
                isZeroFunction = Accuracy.LengthIsZero;
                valueInfo = LengthValueInfo.Instance;
            }
            else if (valueInfo is AngleValueInfo)
            {
                isZeroFunction = Accuracy.AngleIsZero;
            }
            else if (valueInfo is AreaValueInfo)
            {
                isZeroFunction = Accuracy.LengthIsZero;
            }
            else if (valueInfo is VolumeValueInfo)
            {
                isZeroFunction = Accuracy.LengthSquaredIsZero;
            }
            else
            {
                isZeroFunction = Accuracy.LengthIsZero;
            }
            return isZeroFunction(paramValue - expectedValue);
        }

        /// <summary>
        /// Runs each line containing Selection.CreateByIds( on its own and collects the evaluations
        /// of every selection variable it assigns. Other lines are never executed, so a selection
        /// line cannot use their variables. On the first line that errors, the evaluations gathered
        /// so far are returned, and measureScript must not be null.
        /// </summary>
        public static ICollection<IEvaluation> GetMeasureScriptEvaluations(IDocument doc, string measureScript)
        {
            using (new ParameterScriptLock(doc))
            {
                List<IEvaluation> evaluations = new List<IEvaluation>();
                var lines = measureScript.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                foreach (var line in lines)
                {
                    if (line.Contains("Selection.CreateByIds("))
                    {
                        BackgroundScript backgroundScript = new BackgroundScript("Parameter", ParameterEnvironment);
                        backgroundScript.Code = line;
                        var scriptResult = backgroundScript.RunNoCommand();
                        if (scriptResult.HasError)
                        {
                            // Returning here gives a partial list that includes earlier lines'
                            // evaluations.
                            return evaluations;
                        }
                        var statements = _parameterEnvironment.ParseScript(line).GetExpression(1);
                        for (; statements != null; statements = statements.Next)
                        {
                            var assignment = statements as AssignmentStatement;
                            if (assignment != null)
                            {
                                string variable = assignment.Names.First();
                                if (_parameterEnvironment.Interpreter.TryGetVariable(variable, out var value))
                                {
                                    if (value is IScriptEvaluationSelection selection)
                                    {
                                        evaluations.AddRange(selection.Evaluations);
                                    }
                                }
                            }
                        }
                    }
                }
                return evaluations;
            }
        }
        /// <summary>
        /// Rebuilds the script line by line. Each selection line is re-run, its evaluations are
        /// passed through the delegate, and the line is regenerated from the mapped evaluations;
        /// every other line is copied unchanged. Returns false if a selection line errors or the
        /// delegate returns null for any evaluation, leaving newScript with only the part built so
        /// far.
        /// </summary>
        public static bool TryRemapScript(IDocument doc, string oldScript, RemapEvaluation remapDelegatEvaluation, out string newScript)
        {
            using (new ParameterScriptLock(doc))
            {
                newScript = null;
                var lines = oldScript.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                foreach (var line in lines)
                {
                    if (line.Contains("Selection.CreateByIds("))
                    {
                        List<IEvaluation> evaluations = new List<IEvaluation>();
                        BackgroundScript backgroundScript = new BackgroundScript("Parameter", ParameterEnvironment);
                        backgroundScript.Code = line;
                        var scriptResult = backgroundScript.RunNoCommand();
                        if (scriptResult.HasError)
                        {
                            return false;
                        }
                        // newScript stays null until the first selection line. Appending to null
                        // in C# treats it as empty, so a script without selection lines comes back
                        // as its lines, each followed by a newline.
                        newScript = newScript ?? "";
                        var statements = _parameterEnvironment.ParseScript(line).GetExpression(1);
                        for (; statements != null; statements = statements.Next)
                        {
                            var assignment = statements as AssignmentStatement;
                            if (assignment != null)
                            {
                                string variable = assignment.Names.First();
                                if (_parameterEnvironment.Interpreter.TryGetVariable(variable, out var value))
                                {
                                    if (value is IScriptEvaluationSelection selection)
                                    {
                                        foreach (var eval in selection.Evaluations)
                                        {
                                            var newEval = remapDelegatEvaluation(eval);
                                            if (newEval != null)
                                            {
                                                evaluations.Add(newEval);
                                            }else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The name is everything before the first '=', spaces included. For "sel =
                        // Selection.CreateByIds(...)" it is "sel ", so the output line starts "sel
                        // = ".
                        var varName = line.Split('=')[0];

                        newScript += $"{varName} = ";
                        // The selection is regenerated by the session's script generator from the
                        // collected evaluations, whatever form the original call had.
                        var selectionVar = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(evaluations);
                        newScript += $"{selectionVar.GenerateSelection(false)}\n";
                    }
                    else
                    {
                        // Splitting keeps a trailing empty line, so input that ends in a newline
                        // gains one more newline at the end.
                        newScript += $"{line}\n";
                    }
                }
                return true;
            }
        }


        /// <summary>
        /// Works like TryRemapScript but does not fail on mapping: each evaluation is swapped for
        /// the delegate's replacements, or kept when it gives null. The delegate's return value is
        /// ignored. If a selection line errors, the text built up to that line is returned as it
        /// stands.
        /// </summary>
        public static string RemapScript(IDocument doc, string oldScript, TryGetReplacement tryGetReplacement)
        {
            using(new ParameterScriptLock(doc))
            {
                string newScript = "";
                var lines = oldScript.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                foreach (var line in lines)
                {
                    if (line.Contains("Selection.CreateByIds("))
                    {
                        List<IEvaluation> evaluations = new List<IEvaluation>();
                        BackgroundScript backgroundScript = new BackgroundScript("Parameter", ParameterEnvironment);
                        backgroundScript.Code = line;
                        var scriptResult = backgroundScript.RunNoCommand();
                        if (scriptResult.HasError)
                        {
                            return newScript;
                        }
                        var statements = _parameterEnvironment.ParseScript(line).GetExpression(1);
                        for (; statements != null; statements = statements.Next)
                        {
                            var assignment = statements as AssignmentStatement;
                            if (assignment != null)
                            {
                                string variable = assignment.Names.First();
                                if (_parameterEnvironment.Interpreter.TryGetVariable(variable, out var value))
                                {
                                    if (value is IScriptEvaluationSelection selection)
                                    {
                                        foreach (var eval in selection.Evaluations)
                                        {
                                            tryGetReplacement(eval, out var replacements);
                                            if(replacements != null)
                                            {
                                                evaluations.AddRange(replacements);
                                            }else
                                            {
                                                // A null replacement list keeps the original
                                                // evaluation, so unmapped parts of a selection
                                                // survive.
                                                evaluations.Add(eval);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        var varName = line.Split('=')[0];

                        newScript += $"{varName} = ";
                        var selectionVar = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(evaluations);
                        newScript += $"{selectionVar.GenerateSelection(false)}\n";
                    }
                    else
                    {
                        newScript += $"{line}\n";
                    }
                }
                return newScript;
            }
        }

        /// <summary>
        /// Used to get the InputNames defined by the user on the Modify Script page
        /// </summary>
        /// <returns>The first similar line without the " = val" part. Returns false if no modify script</returns>
        public static bool TryGetInputNameModifyScript(string modifyScript, out string inputType)
        {
            // Returns the first line containing " = val" with every occurrence of that text
            // removed, so "width = val" gives "width". Any leading indentation on that line is
            // kept.
            inputType = "";
            if (string.IsNullOrEmpty(modifyScript))
            {
                return false;
            }
            var lines = modifyScript.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            foreach (var line in lines)
            {
                if (line.Contains(" = val"))
                {
                    inputType = line.Replace(" = val", "");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the parameter system if the measure script is valid - e.g doesn't throw an error
        /// </summary>
        /// <returns>False if the script throws an error</returns>
        public static bool IsMeasureScriptValid(IDocument doc, string measureScript)
        {
            // Valid here means the script runs and also assigns a double to some variable, not
            // only that it runs without error.
            return TryGetValueFromMeasureScript(doc, measureScript, out _, out _);
        }

        /// <summary>
        /// Tests the modify script
        /// </summary>
        /// <returns>False if the script throws an error</returns>
        public static bool IsModifyScriptValid(IDocument doc, string modifyScript)
        {
            // Only the first line containing Selection.Create, which also matches CreateByIds, is
            // run, and it alone decides the result. Later lines are not checked, a script without
            // such a line counts as valid, and modifyScript must not be null.
            using (new ParameterScriptLock(doc))
            {
                var lines = modifyScript.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                foreach (var line in lines)
                {
                    if (line.Contains("Selection.Create"))
                    {
                        BackgroundScript backgroundScript = new BackgroundScript("Parameter", ParameterEnvironment);
                        backgroundScript.Code = line;
                        var scriptResult = backgroundScript.RunNoCommand();
                        return !scriptResult.HasError;
                    }
                }
                return true;
            }
        }
    }
}
