/*
 * Models one named parameter of a replay command and builds it from parsed script syntax. The
 * static Create overloads first call CreateParameter, which picks the parameter class from how
 * many dot-separated parts the name has and, for a dotted name, looks up the owning command in the
 * script info. The new parameter then gets its value from ReplayParameterValueFactory, using the
 * call expression or the right-hand side of an assignment together with the script scope.
 * FinalizeScript later prefixes output names with the block name and passes finalization on to the
 * value.
 */
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptFoundation.Source;
using OblaLio.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Scripting.Utils;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using IReplayCommand = OblaLio.Scripting.IReplayCommand;
    public class ReplayParameter : IReplayParameter
    {
        private string _id;

        public ReplayParameter(string name, IReplayCommandBase command)
            : this(name, command, false)
        {
        }

        public ReplayParameter(string name, IReplayCommandBase command, bool isOutput)
        {
            Command = command;
            IsOutput = isOutput;
            Name = name;
            // Takes the last non-empty dot-separated segment, so "box.width" gives "width" and
            // "box." gives "box"; an empty name gives null, and DisplayName stays null.
            var shortName = name.Split('.').LastOrDefault(n=>!string.IsNullOrEmpty(n));
            // Only a leading lowercase letter is capitalised: "width" becomes "Width", while
            // "Width" or "_w" is kept as it is.
            if (!string.IsNullOrEmpty(shortName) &&  char.IsLower(shortName.First()))
            {
                DisplayName = shortName.Substring(0, 1).ToUpper() + shortName.Substring(1);
            }
            else
            {
                DisplayName = shortName;
            }
        }

        public IReplayCommandBase Command { get; set; }

        public bool FromParameterBlock { get; set; }

        public string DisplayName { get; }

        public string Hint { get; set; }

        public bool IsOutput { get; }

        public string Id
        {
            // Falls back to Name until an explicit Id is assigned; assigning null restores that
            // fallback.
            get { return _id ?? Name; }
            set { _id = value; }
        }

        public string Name { get; private set; }

        public string Script
        {
            // Requires Value to be set, which happens only through Initialize or the value-taking
            // Create overload.
            get { return Name + " = " + Value.ValueString; }
        }

        public void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
            // Only output parameters are qualified, and the StartsWith check keeps repeated calls
            // from prefixing twice: with block "B1", "Out" becomes "B1.Out" and stays that way on
            // a second call.
            if (IsOutput && !Name.StartsWith(blockName + "."))
            {
                Name = blockName + "." + Name;
            }
            Value.FinalizeScript(blockName, parameterNames);
        }

        public IReplayParameterValue Value { get; private set; }

        public static ReplayParameter Create(string name, ICallExpression callExpression, IReflectedMemberInfo method, bool isOutput, ReplayScriptInfo info, out IParameterValidationAttribute attribute)
        {
            ReplayParameter replayParameter;
            // False means the name had more than one dot; true with a null parameter means the
            // command was not found or was neither an options command nor a data command.
            if (!CreateParameter(name, info, isOutput, out replayParameter, out attribute))
            {
                return null;
            }
            if (replayParameter == null)
            {
                return null;
            }
            replayParameter.Initialize(callExpression, info.Scope);
            return replayParameter;
        }

        public static ReplayParameter Create(string name, IAssignmentStatement assignmentStatement, ReplayScriptInfo info, bool isOutput, out IParameterValidationAttribute attribute)
        {
            attribute = null;
            ReplayParameter replayParameter;
            IParameterValidationAttribute internalAttribute;
            if (!CreateParameter(name, info, isOutput, out replayParameter, out internalAttribute))
            {
                return null;
            }
            if (replayParameter == null)
            {
                return null;
            }
            replayParameter.Initialize(assignmentStatement.Right, info.Scope);
            // The attribute is handed out only once a parameter was actually created, so every
            // null return leaves it null.
            attribute = internalAttribute;
            return replayParameter;
        }

        public static ReplayParameter Create(string name, IReplayParameterValue value, bool isOutput)
        {
            // Used when a value already exists: there is no command and no expression parsing, and
            // Value is assigned directly.
            return new ReplayParameter(name, null, isOutput){Value=value};
        }

        public void Initialize(IExpression expression, IScope scope)
        {
            Value = ReplayParameterValueFactory.CreateParameterValue(expression, scope, IsOutput, false);
        }

        private static bool CreateParameter(string name, ReplayScriptInfo info, bool isOutput, out ReplayParameter parameter, out IParameterValidationAttribute attribute)
        {
            var splitName = name.Split('.');
            attribute = null;
            parameter = null;
            Type type = null;
            // One part is a plain name with no command lookup and no attribute; two parts, as in
            // "Cmd.Prop", resolve Cmd as a named line of the script; anything longer fails.
            switch (splitName.Length)
            {
                case 1:
                    parameter = new ReplayParameter(name, null, isOutput);
                    break;
                case 2:
                    var commandName = splitName[0].Trim();
                    IReplayCommand command;
                    if (!info.TryGetNamedLine<IReplayCommand>(commandName, out command))
                    {
                        // An unknown command is not a failure: the method returns true with a null
                        // parameter, which Create turns into a null result.
                        return true;
                    }
                    if (command is ReplayOptionsCommand)
                    {
                        type = command.CommandType;
                        parameter = new ReplayOptionsParameter(name, command, isOutput);
                    }
                    else
                    {
                        // Commands that are neither options nor data commands leave parameter and
                        // type null.
                        if (command is ReplayDataCommand)
                        {
                            type = command.CommandType;
                            parameter = new ReplayDataParameter(name, command, isOutput);
                        }
                    }
                    break;
                default:
                    return false;
            }
            // Plain names and unrecognised commands end here without a validation attribute.
            if (type == null)
            {
                return true;
            }
            try
            {
                // Reads the validation attribute from the public property of the command type that
                // matches the second name segment, so "Cmd.Count" looks up property Count. Any
                // reflection error, such as an ambiguous match, is swallowed and leaves the
                // attribute null.
                var property = type.GetProperty(splitName[1]);
                attribute = property?.GetCustomAttribute<BaseParameterValidationAttribute>();
            }
            catch
            {
                // ok
            }

            return true;
        }
    }
}
