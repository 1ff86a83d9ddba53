using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using OblaLio.Scripting;

using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;

using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// What parsing a block's script in its context gives: the scope, the names the script assigns,
    /// the types whose members its statements call, and the block's parameters.
    /// </summary>
    public class ScriptBlockInfo : IScriptInfo
    {
        static readonly Regex CallTarget = new Regex(@"^\s*([A-Za-z_][A-Za-z0-9_]*)\s*\.", RegexOptions.Compiled);

        readonly IFeatureTrackBlockContext _context;
        readonly List<IScriptBlockParameterBase> _parameters = new List<IScriptBlockParameterBase>();

        public ScriptBlockInfo(IFeatureTrackBlockContext context, string script, IBlockBase block)
        {
            _context = context;
            Block = block;
            Script = script ?? string.Empty;
            Parse();
        }

        public IBlockBase Block { get; }

        public string Script { get; }

        public string State => Script;

        public IScope Scope { get; private set; }

        /// <summary>
        /// No type derivation is made for a block, so its return type is not known.
        /// </summary>
        public IReflectedInstanceType ReturnType => null;

        public ISet<string> AllVariableNames { get; } = new HashSet<string>();

        public ISet<string> ParameterNames => new HashSet<string>(OrderedParameterNames);

        public IList<string> OrderedParameterNames => _parameters.Select(p => p.Name).ToList();

        public ICollection<string> BlockTypes { get; } = new HashSet<string>();

        public IList<IScriptBlockParameterBase> Parameters => _parameters;

        public bool TryGetParameter(string name, out IScriptBlockParameterBase parameter)
        {
            parameter = _parameters.FirstOrDefault(p => p.Name == name);
            return parameter != null;
        }

        /// <summary>
        /// Parses the script again.
        /// </summary>
        public void OnScriptChanged()
        {
            Parse();
        }

        void Parse()
        {
            AllVariableNames.Clear();
            BlockTypes.Clear();
            Scope = _context.ParseScript(Script);
            if (Scope == null)
                return;
            for (INode statement = Scope.GetExpression(1); statement != null; statement = statement.Next)
            {
                string called = statement.Text;
                if (statement is IAssignmentStatement assignment)
                {
                    foreach (var name in assignment.Names)
                        AllVariableNames.Add(name);
                    called = assignment.Right?.Text;
                }
                var match = called == null ? null : CallTarget.Match(called);
                if (match != null && match.Success)
                    BlockTypes.Add(match.Groups[1].Value);
            }
        }
    }
}
