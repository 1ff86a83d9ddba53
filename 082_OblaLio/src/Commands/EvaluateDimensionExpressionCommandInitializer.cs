/*
 * Holds an expression string, a dimension and a computed value for a dimension-expression edit,
 * and builds a new EvaluateDimensionExpressionCommand from them. The command keeps its default
 * scripting flag, and NewDimValue is not passed to it.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class EvaluateDimensionExpressionCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer, IScripter
    {
        public string NewDimensionValue;
        public IDimension Dimension;
        public IRootContext RootContext;
        public double NewDimValue;
        public EvaluateDimensionExpressionCommand _command;

        public EvaluateDimensionExpressionCommandInitializer(IRootContext rootContext, string newDimensionValue, double newDimValue, IDimension dimension) : base(rootContext)
        {
            RootContext = rootContext;
            NewDimensionValue = newDimensionValue;
            Dimension = dimension;
            NewDimValue = newDimValue;
        }

        public override ICommand GetCommand()
        {
            _command = new EvaluateDimensionExpressionCommand(RootContext, NewDimensionValue, Dimension);
            return _command;
        }

        /// <summary>
        /// Always false, so this edit is never added to the pre-script.
        /// </summary>
        public bool AddToPreScript
        {
            get { return false; }
        }
    }
}
