using System;
using System.Linq;
using System.Text.RegularExpressions;

using OblaLio.Scripting;

using TypeDerivationContracts.Expressions;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The value of a block parameter as script code; running it computes the code in the block
    /// context.
    /// </summary>
    public class ExpressionValue : IExpressionValue
    {
        public ExpressionValue(IScriptParameter parent, string code, INode node, IBlockBase block)
        {
            Parent = parent;
            Code = code;
            Node = node;
            ParameterBlock = block;
        }

        public string Error { get; set; }

        public virtual Type Type { get; protected set; }

        public IScriptParameter Parent { get; }

        public IBlockBase ParameterBlock { get; set; }

        public string Code { get; private set; }

        public string CodeState => Code;

        public INode Node { get; private set; }

        public IFeatureTrackMoniker Moniker => Parent?.Moniker ?? ParameterBlock?.Moniker;

        public string ScriptState => Code;

        public virtual bool TryRun(IFeatureTrackBlockContext context, out object value)
        {
            if (!context.TryComputeExpression(Code, out value))
            {
                Error = string.Format("'{0}' could not be computed.", Code);
                return false;
            }
            Error = null;
            Type = value?.GetType();
            return true;
        }

        /// <summary>
        /// With selfify, the names of the block's own parameters that the code uses are written as
        /// members of self.
        /// </summary>
        public string PostProcessCode(IScriptInfo info, bool selfify, out bool hasChange)
        {
            string code = Code;
            if (selfify && info != null)
            {
                foreach (var name in info.OrderedParameterNames.Where(n => !string.IsNullOrEmpty(n)))
                    code = Regex.Replace(code, @"(?<![\w.])" + Regex.Escape(name) + @"\b", "self." + name);
            }
            hasChange = code != Code;
            return code;
        }

        public void Update()
        {
            Node = ExpressionHelper.Parse(Code);
        }
    }
}
