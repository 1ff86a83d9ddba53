using System;
using System.Linq;
using System.Runtime.Serialization;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A block that measures or computes a value with a method script: the lines before the last are
    /// run, the last line gives the value.
    /// </summary>
    [DataContract]
    public class MethodBlock : ExpressionBlock, IMethodBlock
    {
        [DataMember]
        bool _forceDouble;

        public MethodBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        /// <summary>
        /// When set, the value is converted to a double.
        /// </summary>
        public bool __ForceDouble
        {
            get => _forceDouble;
            set => _forceDouble = value;
        }

        protected override bool TryCompute(IFeatureTrackBlockContext context, bool insideCommand, out object value, out string error)
        {
            value = null;
            error = null;
            var lines = __Script.Replace("\r\n", "\n").Split('\n').Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")).ToList();
            if (lines.Count == 0)
            {
                error = "The method has no script.";
                return false;
            }
            string last = lines[lines.Count - 1];
            if (lines.Count > 1)
            {
                if (!context.TryRunCode(string.Join(Environment.NewLine, lines.Take(lines.Count - 1)), out error))
                    return false;
                // The last line "name = value" gives the value of name.
                int assignment = last.IndexOf('=');
                if (assignment > 0 && last.IndexOf("==", StringComparison.Ordinal) < 0)
                    last = last.Substring(assignment + 1);
            }
            if (!context.TryComputeExpression(last, out value))
            {
                error = string.Format("'{0}' could not be computed.", last.Trim());
                return false;
            }
            if (__ForceDouble && value is IConvertible)
                value = Convert.ToDouble(value);
            return true;
        }

        /// <summary>
        /// The return type the parse of the script gives (none while no type derivation is made for a block).
        /// </summary>
        public TypeDerivationContracts.Types.IParsedType __ReflectedType => __ScriptInfo?.ReturnType;

        /// <summary>
        /// The .NET type of the value the method last gave, as a script instance type.
        /// </summary>
        public TypeDerivationContracts.Types.IParsedType __RuntimeType =>
            __Value == null ? null : new IronPythonTypeDerivationEngine.Types.ReflectedInstanceType(__Value.GetType());
    }
}
