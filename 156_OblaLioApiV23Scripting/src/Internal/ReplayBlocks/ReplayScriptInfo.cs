using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    using IReplayCommand = OblaLio.Scripting.IReplayCommand;
    /// <summary>
    /// Holds a parsed replay script as ordered lines (plain text, commands, options, data and
    /// parameters) and indexes its parameters by Id for lookup and disposal.
    /// </summary>
    public class ReplayScriptInfo : Disposable, IReplayScriptInfo
    {
        public ReplayScriptInfo(string script, bool isRecord)
        {
            MethodAttributes = new List<Attribute>();
            Lines = new List<IReplayScript>();

            // Parses the script into the different commands and into the result of the script.
            Initialize(script, isRecord);
        }

        public IScope Scope { get; private set; }

        public IList<IReplayScript> Lines { get; }

        public Type ReturnType => null;

        public string MethodName => null;

        public IList<IReplayCommand> Commands
            => Lines.OfType<IReplayCommand>().ToList();

        public IList<IReplayOptionParameter> Options
            => Lines.OfType<IReplayOptionParameter>().ToList();

        public ICollection<Attribute> MethodAttributes { get; }

        public ICollection<IReplayParameter> Parameters => _parameters?.Values;

        public void FinalizeScript(string blockName)
        {
            // Option and data parameters are left out of the names passed to each line.
            var allParameterNames = new HashSet<string>(Parameters
                .Where(p => !(p is IReplayOptionParameter) && !(p is IReplayDataParameter))
                .Select(p => p.Name));
            foreach (var line in Lines)
                line.FinalizeScript(blockName, allParameterNames);
        }

        /// <summary>
        /// Loops over Lines on each read; if Lines changes during the loop, enumeration throws.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S3267:Loops should be simplified with \"LINQ\" expressions", Justification = "The iterator is copied to a potentially mutate list")]
        public string Script
        {
            get
            {
                var script = new StringBuilder();
                foreach (var line in Lines)
                {
                    // Lines that already end in a newline are not given a second one; the result
                    // is trimmed at both ends.
                    if (line.Script.EndsWith("\n"))
                        script.Append(line.Script);
                    else
                        script.AppendLine(line.Script);
                }
                return script.ToString().Trim();
            }
        }

        public string ScriptArgs
        {
            get
            {
                var script = new StringBuilder();
                foreach (var line in Lines)
                {
                    var param = line as ReplayParameter;
                    if (param == null)
                        script.AppendLine(line.Script);
                    else
                    {
                        // Each parameter assignment is wrapped so a failing default is ignored and
                        // a keyword argument of the same name overrides it.
                        script.AppendLine("try:");
                        script.AppendLine("    " + line.Script);
                        script.AppendLine("except:");
                        script.AppendLine("    pass");
                        script.AppendLine(
                            $"if kywArgs != None and kywArgs.Contains('{param.Name}'):");
                        script.AppendLine($"    {param.Name} = kywArgs['{param.Name}']");
                    }
                }
                return script.ToString();
            }
        }

        /// <summary>
        /// Directly referenced names come first in script order, followed by blocks referenced by
        /// parameter values, which may repeat among themselves.
        /// </summary>
        public ICollection<string> GetPossibleReferences()
        {
            var possibleReferences = new List<string>(_orderedPossibleReferences);

            foreach (var param in Parameters)
                foreach (var baseReference in param.Value.GetReferencedBlocks())
                {
                    if (!_possibleReferences.Contains(baseReference.BlockName))
                        possibleReferences.Add(baseReference.BlockName);
                }

            return possibleReferences;
        }

        readonly List<string> _orderedPossibleReferences = new List<string>();
        readonly Dictionary<string, IReplayParameter> _parameters = new Dictionary<string, IReplayParameter>();
        readonly HashSet<string> _possibleReferences = new HashSet<string>();

        public ICollection<string> ParameterNames => _parameters.Keys.ToList();

        /// <summary>
        /// An empty or null name never matches.
        /// </summary>
        public bool TryGetParameter(string name, out IReplayParameter parameter)
        {
            if (string.IsNullOrEmpty(name))
            {
                parameter = null;
                return false;
            }

            // Falls back to the name with an upper or lower case first letter.
            if (_parameters.TryGetValue(name, out parameter))
                return true;

            if (_parameters.TryGetValue((char.ToUpper(name.First()) + name.Substring(1)), out parameter))
                return true;

            return _parameters.TryGetValue((char.ToLower(name.First()) + name.Substring(1)), out parameter);
        }

        /// <summary>
        /// Only parameter values that are IDisposable are disposed; lines themselves are not.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_parameters == null)
                return;

            foreach (var pair in _parameters)
                (pair.Value.Value as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Searches from the end, so the latest line of type T with that return name wins.
        /// </summary>
        public bool TryGetNamedLine<T>(string name, out IReplayCommand command)
            where T : IReplayCommand
        {
            command = null;
            foreach (var line in Lines.OfType<T>().Reverse())
            {
                if (line.ReturnName != name)
                    continue;
                command = line;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This initializes the script history with parameters and options, with
        /// the option to be recording or just replaying the previous command.
        /// </summary>
        /// <param name="script">The complete script for recording a block with parameters and options.</param>
        /// <param name="isRecord">Indicates that the command is being recorded. This actually
        /// indicates that the last line of the script should actually be set as a
        /// command or changed as a result of the command. Will be false if replaying.</param>
        public void Initialize(string script, bool isRecord)
        {
            if (script == null)
                return;

            // Lines that are not replayable are kept as plain script lines.
            string[] splitScript = script.Trim().Split(new[] { "\r\n", "\r", "\n" },
                StringSplitOptions.None);
            // The scope and the lines both come from the trimmed script, so expression line
            // numbers match splitScript indexes.
            Scope = (Session.Current.ScriptingContext.FeatureTrackEnvironment as IScriptEnvironmentBase)?.ParseScript(script.Trim());

            // On a parse error no expressions are read, and every line is kept raw below.
            var expression = Scope == null || Scope.GetErrors().Count > 0
                ? null
                : Scope.GetExpression(1);

            int lastEnd = 0;

            // If we're currently recording the script, if we detect the actual
            // recording of the command (and this only happens once), then we
            // don't allow a recording anymore.
            LineType parameterType = isRecord ? LineType.InputParameter : LineType.None;

            while(expression != null)
            {
                // SourceSpan lines are 1-based; copies every raw line before the expression's
                // first line, e.g. an expression starting on line 4 copies indexes 0 to 2.
                for (; lastEnd < expression.SourceSpan.Start.Line - 1; lastEnd++)
                {
                    if (lastEnd >= splitScript.Length)
                        break;

                    var line = splitScript[lastEnd];

                    // Marker lines are still copied as plain lines below, so the markers survive
                    // in the rebuilt Script.
                    if (line.Trim() == "# Start Parameters")
                    {
                        // If a parameter list is inside the script, we don't
                        // want to record again.

                        isRecord = false;
                        parameterType = LineType.InputParameter;
                    }

                    if (line.Trim() == "# End Parameters")
                        parameterType = LineType.None;

                    if (line.Trim() == "# Start Output Parameters")
                        parameterType = LineType.OutputParameter;
                    if (line.Trim() == "# End Output Parameters")
                        parameterType = LineType.None;

                    Lines.Add(new ReplayScript(line));
                }

                // Used to skip any detail in multiline statements.
                lastEnd = expression.SourceSpan.End.Line;

                // Only the final expression counts as the recorded command, so a recording turns
                // just the last call into a command with parameters.
                bool addDefaultLine = !AddLine(expression, isRecord, expression.Next == null, parameterType);
                if (addDefaultLine)
                    Lines.Add(new ReplayNode(expression));

                expression = expression.Next;
            }

            // Unclosed strings for example have no expressions, but we still need to add the line raw.
            for (; lastEnd < splitScript.Length; lastEnd++)
            {
                var line = splitScript[lastEnd];
                Lines.Add(new ReplayScript(line));
            }


            // Only a fresh recording is regrouped; a replayed script or one that already had a
            // parameter block keeps its line order.
            if (!isRecord)
                return;

            // Option parameters stay where they are; input, output and data lines are moved
            // together under the markers.
            var parameters = Lines.Where(l => (l is IReplayParameter && !(l is IReplayOptionParameter)) ||
                l is ReplayDataCommand).ToList();
            if (parameters.FirstOrDefault() == null)
                return;

            foreach (var parameter in parameters)
                Lines.Remove(parameter);

            Lines.Insert(0, new ReplayScript("# Start Parameters"));
            Lines.Insert(1, new ReplayScript("# End Parameters"));
            // Each line is inserted at index 1, so reversing first keeps the original order
            // between the two markers.
            parameters.Reverse();
            foreach (var parameter in parameters)
                Lines.Insert(1, parameter);
        }

        /// <summary>
        /// Ids are prefixed by the parent Id with an underscore, so an inner parameter "X" of "A"
        /// becomes "A_X"; the first parameter with a given Id wins and later duplicates are not
        /// indexed.
        /// </summary>
        private void AddParameter(IReplayParameter parameter, string baseName)
        {
            parameter.Id = (string.IsNullOrEmpty(baseName) ? string.Empty : baseName + "_") + parameter.DisplayName;
            if (_parameters.ContainsKey(parameter.Id))
                return;
            _parameters[parameter.Id] = parameter;

            var composite = parameter.Value as ReplayCompositeVariableValue;
            if (composite?.InnerParameters == null)
                return;

            foreach (var innerParameter in composite.InnerParameters)
                AddParameter(innerParameter, parameter.Id);
        }

        /// <summary>
        /// Returns whether the line was added as a command, option, data or parameter line.
        /// </summary>
        private bool AddLine(INode node, bool isRecord, bool isLast, LineType type)
        {
            if (node == null)
                return true;

            var assign = node as IAssignmentStatement;
            string assignmentName = string.Empty;
            // Only a single plain name or a single dotted name becomes the assignment name; tuple
            // targets leave it empty.
            if (assign != null && assign.Names.Count == 1 && assign.DottedNames.Count == 0)
                assignmentName = assign.Names[0];
            if (assign != null && assign.Names.Count == 0 && assign.DottedNames.Count == 1)
                assignmentName = assign.DottedNames[0]?.Aggregate((acc, n) => acc + "." + n);

            ICallExpression call;
            IReflectedMemberInfo container;

            if (!TryGetMethod(node, Scope, out call, out container) || call == null || container == null)
            {
                // Without a resolvable call, only named assignments inside a parameter section can
                // become parameters.
                if (string.IsNullOrEmpty(assignmentName) || type == LineType.None)
                    return false;

                // If we don't have a call but we have an assignment, we'll try to replay it as a parameter.
                var parameter = ReplayParameter.Create(assignmentName, assign, this, type == LineType.OutputParameter, out _);
                if (parameter != null)
                {
                    AddParameter(parameter, string.Empty);
                    Lines.Add(parameter);
                    return true;
                }

                // If it's not a valid parameter, then try not to lose any possible references.
                CheckForReferences(node);

                return false;
            }

            foreach (var attrib in container.MemberInfo.GetCustomAttributes(false))
                if (attrib is Attribute a)
                    MethodAttributes.Add(a);

            CheckForReferences(node);

            // Set options/data initialization
            string type2 = container.MemberInfo.DeclaringType?.Namespace ?? string.Empty;

            // This is the CommandOptions that holds the command input options
            if (!string.IsNullOrEmpty(assignmentName) && type2.EndsWith("Scripting.Commands.CommandOptions"))
            {
                // Initializing a command options: if its assigned then we
                // treat it as a ReplayOptionsInitialization
                var line = new ReplayOptionsCommand(call, container, assignmentName);
                Lines.Add(line);
                return true;
            }

            // This is the CommandData that holds the command input data
            if (!string.IsNullOrEmpty(assignmentName) && type2.EndsWith("Scripting.Commands.CommandData"))
            {
                // Initializing a command data: if its assigned then we
                // treat it as a ReplayDataInitialization
                var line = new ReplayDataCommand(call, container, assignmentName);
                Lines.Add(line);
                return true;
            }

            // Unassigned calls, calls outside a parameter section and the recorded last line all
            // become commands rather than parameters.
            if (string.IsNullOrEmpty(assignmentName) || type == LineType.None || (isRecord && isLast))
            {
                var line = new ReplayCommand(call, container, assignmentName);
                // Only the last command gets its arguments turned into parameters, and they are
                // added before the command line itself.
                if (isLast)
                {
                    var parameters = line.ConvertParameters(this);
                    foreach (var parameter in parameters)
                    {
                        AddParameter(parameter, string.Empty);
                        Lines.Add(parameter);
                    }
                }
                line.InitializeParameters(this);
                Lines.Add(line);
                return true;
            }

            var inputParam = ReplayParameter.Create(assignmentName, call, container, type == LineType.OutputParameter, this, out _);
            if (inputParam != null)
            {
                AddParameter(inputParam, string.Empty);
                Lines.Add(inputParam);
            }

            return inputParam != null;
        }

        /// <summary>
        /// Resolves the called member, expanding types to their constructors, and returns true only
        /// when a method or constructor accepts the argument types.
        /// </summary>
        public static bool TryGetMethod(INode expression, IScope scope,
            out ICallExpression callExpression, out IReflectedMemberInfo method)
        {
            method = null;

            callExpression = expression as ICallExpression;
            if (callExpression == null && expression is IAssignmentStatement assign)
                callExpression = assign.Right as ICallExpression;
            if (callExpression == null)
                return false;

            var target = callExpression.GetTargetType(scope.DocumentNamespace);
            var methods = new List<IReflectedMemberInfo>();

            // Try getting regular call
            method = target as IReflectedMemberInfo;
            if (method != null)
                AddMethod(method, methods);

            // Try getting generic group
            var reflectedMemberGroup = target as ReflectedMemberGroup;
            if (reflectedMemberGroup != null)
            {
                foreach (var memberInfoDerivedFromReflect in reflectedMemberGroup.MemberInfos)
                {
                    method = new ReflectedMemberInfo(memberInfoDerivedFromReflect, null, true);
                    AddMethod(method, methods);
                }
            }

            // Try getting generic member group
            var reflectedGenericGroup = target as ReflectedGenericGroup;
            if (reflectedGenericGroup != null)
            {
                foreach (var memberInfoDerivedFromReflect in reflectedGenericGroup.MemberInfos)
                {
                    method = new ReflectedGenericMemberInfo(memberInfoDerivedFromReflect,
                        reflectedGenericGroup.GenericMap);
                    AddMethod(method, methods);
                }
            }

            var paramTypes = callExpression
                .GetParameterTypes(scope.DocumentNamespace)?.Select(t => t?.Assign()).ToList() ??
                             new List<IParsedType>();

            method = null;

            // Pick the valid method whose parameter count is closest to the argument count.
            foreach (var currentMethod in methods)
            {
                if (!currentMethod.AreParametersValid(paramTypes))
                    continue;

                if (method == null)
                    method = currentMethod; // Any valid method is better than null

                var currentBase = currentMethod.MemberInfo as MethodBase;
                if (currentBase != null)
                {
                    var oldBase = method?.MemberInfo as MethodBase;
                    if (oldBase == null || Math.Abs(oldBase.GetParameters().Length - paramTypes.Count) >
                        Math.Abs(currentBase.GetParameters().Length - paramTypes.Count))
                    {
                        method = currentMethod;
                    }
                }
            }

            // Returns false when no candidate accepted the arguments, even if the target resolved.
            return method?.MemberInfo as MethodBase != null;
        }

        private void CheckForReferences(INode node)
        {
            var assign = node as IAssignmentStatement;
            if (assign != null)
            {
                CheckForReferences(assign.Right);
                return;
            }

            var call = node as ICallExpression;
            if (call != null)
            {
                foreach (var arg in call.ArgExpressions)
                    CheckForReferences(arg);
            }

            var memb = node as IMemberExpression;
            if (memb != null)
            {
                var children = memb.GetAllChildren();
                if (children.Count <= 0)
                    return;

                if (!(children[0] is INameExpression name))
                    return;

                // We don't know for sure that this is a reference to a block, but it's enough
                // to make sure that we just rely on any reference to a possible block
                // existing. It'll simply break on replay in the case that this isn't
                // a valid block reference.
                if ((Regex.IsMatch(name.Name, "^B\\d+$") ||
                     Regex.IsMatch(name.Name, "^P\\d+$") ||
                     Regex.IsMatch(name.Name, "^X\\d+$")) &&
                    _possibleReferences.Add(name.Name))
                    _orderedPossibleReferences.Add(name.Name);
            }

            // Call arguments and member children may be visited twice, which is harmless because
            // the HashSet drops repeats.
            foreach (var child in node.GetAllChildren())
                CheckForReferences(child);
        }

        private static void AddMethod(IReflectedMemberInfo member, List<IReflectedMemberInfo> list)
        {
            // Find constructors if this is a type
            var memberInfoAsType = member?.MemberInfo as Type;
            if (memberInfoAsType != null)
            {
                var constructors = memberInfoAsType.GetConstructors();
                var genericTypes = (member as ReflectedGenericMemberInfo)?.GenericTypes;
                foreach (var constructor in constructors)
                {
                    if (genericTypes != null)
                        AddMethod(new ReflectedGenericMemberInfo(constructor, genericTypes), list);
                    else
                        AddMethod(new ReflectedMemberInfo(constructor, null, true), list);
                }
            }
            else
                list.Add(member);
        }

        private enum LineType
        {
            InputParameter, OutputParameter, None
        }
    }
}
