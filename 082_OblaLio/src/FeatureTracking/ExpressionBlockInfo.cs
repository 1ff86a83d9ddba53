using System.Linq;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The script info of an expression block, whose first parameter holds the expression.
    /// </summary>
    public class ExpressionBlockInfo : ScriptBlockInfo, IExpressionBlockInfo
    {
        public ExpressionBlockInfo(IFeatureTrackBlockContext context, string script, IBlockBase block)
            : base(context, script, block)
        {
        }

        public IScriptBlockParameterBase Parameter => Parameters.FirstOrDefault();
    }
}
