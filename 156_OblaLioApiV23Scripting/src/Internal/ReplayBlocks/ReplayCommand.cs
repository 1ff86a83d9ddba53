/*
 * Wraps one parsed call expression and the method it reflects, and keeps a one-line script of the
 * form "result = target(args)". The constructor first builds that script from the argument texts
 * as written. ConvertParameters turns arguments that are not plain names into named replay
 * parameters, then rewrites the script to pass those names. InitializeParameters instead attaches
 * documentation hints and validation attributes to parameters that already exist, matched through
 * arguments that are plain names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using OblaLio.Commands.Script;
using OblaLio.Scripting;

using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;

using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Expressions;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public class ReplayCommand : ReplayCommandBase, IReplayCommand
    {
        /// <summary>
        /// The documentation and validation attributes stay null when method is null. Method and
        /// CommandType are also null then, which makes both parameter methods return early.
        /// </summary>
        public ReplayCommand(ICallExpression expression, IReflectedMemberInfo method, string name)
        {
            _expression = expression;
            _documentation = method?.GetDocumentation();
            _attributes = method?.MemberInfo?.GetCustomAttributes<BaseParameterValidationAttribute>();

            ReturnName = name;
            Doc = _documentation?.Summary;
            Method = method?.MemberInfo as MethodBase;
            CommandType = Method?.ReflectedType;

            UpdateScript(expression.ArgExpressions.Select(t => t.Text).ToList());
        }

        public MethodBase Method { get; }

        public override ICollection<IReplayParameter> ConvertParameters(IReplayScriptInfo info)
        {
            var newParameters = new List<IReplayParameter>();
            
            if (Method == null)
            {
                return newParameters;
            }

            var paramterNames = new List<string>();
            // Seeding the set with the script's existing parameter names keeps new names from
            // colliding with them.
            var usedNames = new HashSet<string>(info.ParameterNames);
            var parameters = Method.GetParameters();

            for (int i = 0; i < _expression.ArgExpressions.Count; i++)
            {
                // More arguments than method parameters abandons the whole conversion. It returns
                // an empty list and leaves Script unchanged.
                if (i >= parameters.Length)
                {
                    return new List<IReplayParameter>();
                }

                var argument = _expression.ArgExpressions[i];
                var parameter = parameters[i];
                // Arguments bound to ICommandInfo parameters get no replay parameter and no name,
                // so they are left out of the rewritten call.
                if (typeof(ICommandInfo).IsAssignableFrom(parameter.ParameterType))
                {
                    continue;
                }

                // An argument that is already a name is passed through unchanged and reserved, so
                // later generated names avoid it.
                if (argument is INameExpression name)
                {
                    usedNames.Add(name.Name);
                    paramterNames.Add(name.Name);
                    continue;
                }

                // Any other expression becomes a new parameter named after the method parameter,
                // made unique. The scope is null when info is not a ReplayScriptInfo.
                var uniqueName = GetUniqueName(parameter.Name, usedNames);
                var replayParam = new ReplayParameter(uniqueName, this);
                replayParam.Initialize(argument, (info as ReplayScriptInfo)?.Scope);
                newParameters.Add(replayParam);
                // The call text and the ReplayParameter both use the unique name.
                paramterNames.Add(uniqueName);
                // Attributes and documentation are matched by the method parameter's declared
                // name, not the unique name it may have been given.
                replayParam.Value.ValidationAttribute =
                    _attributes.FirstOrDefault(a => a.ParameterName == parameter.Name);
                replayParam.Hint = _documentation.Parameters.FirstOrDefault(p => p.Name == parameter.Name)?.Summary;
            }

            UpdateScript(paramterNames);
            

            return newParameters;
        }

        /// <summary>
        /// Unlike ConvertParameters, this stops at surplus arguments instead of discarding earlier
        /// work, and it only touches arguments that are plain names. When several parameters share
        /// a name, the last one in info.Parameters is updated.
        /// </summary>
        public override void InitializeParameters(IReplayScriptInfo info)
        {
            // Without a reflected method there is nothing to initialize.
            if (Method == null)
            {
                return;
            }

            var parameters = Method.GetParameters();
            for (int i = 0; i < _expression.ArgExpressions.Count; i++)
            {
                if (i >= parameters.Length)
                {
                    break;
                }

                var argument = _expression.ArgExpressions[i];
                var parameter = parameters[i];
                if (!(argument is INameExpression name))
                {
                    continue;
                }

                var param = info?.Parameters?.LastOrDefault(p => p?.Name == name.Name);
                if (param == null)
                {
                    continue;
                }

                param.Hint = _documentation.Parameters.FirstOrDefault(p => p.Name == parameter.Name)?.Summary;
                param.Value.ValidationAttribute =
                    _attributes.FirstOrDefault(a => a.ParameterName == parameter.Name);
            }
        }

        /// <summary>
        /// Reserves and returns name if it is free. Otherwise it increments a trailing number, or
        /// appends "1" when there is none, and tries again recursively. For example, with "x" and
        /// "x1" taken, "x" gives "x2", and "item9" gives "item10". Trailing digits too large for
        /// int fail TryParse, so "1" is appended to them.
        /// </summary>
        private string GetUniqueName(string name, HashSet<string> usedNames)
        {
            if (!usedNames.Contains(name))
            {
                usedNames.Add(name);
                return name;
            }

            var match = Regex.Match(name, @"\d+$");
            if (!match.Success || !int.TryParse(match.Value, out var number))
            {
                return GetUniqueName(name + "1", usedNames);
            }

            return GetUniqueName(name.Substring(0, name.Length - match.Length) + (number + 1), usedNames);
        }

        /// <summary>
        /// Example: ReturnName "r", target text "Foo.Bar" and names p and q give "r = Foo.Bar(p,
        /// q)". No "(" is added when the trimmed target text already ends with one.
        /// </summary>
        private void UpdateScript(IList<string> parameterNames)
        {
            var builder = new StringBuilder();
            if (!string.IsNullOrEmpty(ReturnName))
            {
                builder.Append(ReturnName + " = ");
            }
            builder.Append(_expression.Target.Text.Trim());
            if (!builder.ToString().EndsWith("("))
            {
                builder.Append("(");
            }

            var first = true;
            foreach (var parameterName in parameterNames)
            {
                if (!first)
                {
                    builder.Append(", ");
                }
                first = false;
                builder.Append(parameterName);
            }
            builder.Append(")");
            Script = builder.ToString();
        }

        private readonly IEnumerable<IParameterValidationAttribute> _attributes;

        private readonly IDocumentation _documentation;

        private readonly ICallExpression _expression;
    }
}
