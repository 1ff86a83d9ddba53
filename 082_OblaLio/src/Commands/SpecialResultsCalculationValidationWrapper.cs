using System;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    /// <summary>
    /// Contains the wrapper data for special results calculations. This can be serialized for storage in a file
    /// and can be compared to live objects. An ISpecialResultsCalculation can be passed into the
    /// constructor to represent that object.
    /// </summary>
    [Serializable]
    public class SpecialResultsCalculationValidationWrapper : ValidationWrapper
    {
        /// <summary>
        /// Shared by all instances; a change affects only wrappers constructed afterwards, because
        /// each copies the value into relativeTolerance.
        /// </summary>
        public static float CurrentTolerance
        {
            get { return currentTolerance;  }
            set { currentTolerance = value; }
        }
        static float currentTolerance = 0.2f;   // for dev execution, can be changed in UI

        /// <summary>
        /// Kept so Compare can refresh the live calculation before its values are read.
        /// </summary>
        ISpecialResultsCalculation calc;   // can be null if serialized.

        #region Model Values

        private string name;
        private CalculationDomainType type;
        private Point3D? location;
        private float? solverTime;
        private float? calcValue;
        private int evalCount;
        private float relativeTolerance;
       #endregion

        #region Validation Properties for solution
        public static string SolverTimeString = "SolverTime";  // arbitary CalcSet Tag value

        /// <summary>
        /// Returns or sets the name of the calculation
        /// </summary>
        [ValidationProperty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Returns or sets the type of calculation
        /// </summary>
        [ValidationProperty]
        public CalculationDomainType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Returns or sets string representation of the location
        /// </summary>
        [ValidationProperty]
        public string Location
        {
            get { return location == null ? string.Empty : StringHelper.ConvertToInvariantString(location.Value); }
            set { location = string.IsNullOrEmpty(value) ? new Point3D?() : StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the solver time
        /// </summary>
        [ValidationProperty]
        public string SolverTime
        {
            get { return solverTime == null ? string.Empty : StringHelper.ConvertToInvariantString(solverTime.Value); }
            set { solverTime = string.IsNullOrEmpty(value) ? new float?() : StringHelper.ConvertFromInvariantStringTo<float>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the calc value
        /// </summary>
        [ValidationProperty]
        public string Value
        {
            get { return calcValue == null ? string.Empty : StringHelper.ConvertToInvariantString(calcValue.Value); }
            set { calcValue = string.IsNullOrEmpty(value) ? new float?() : StringHelper.ConvertFromInvariantStringTo<float>(value); }
        }

        /// <summary>
        /// Returns or sets the calculation evaluation count
        /// </summary>
        [ValidationProperty]
        public int EvalCount
        {
            get { return evalCount; }
            set { evalCount = value; }
        }

        /// <summary>
        /// The tolerance goes in as the relative argument with an absolute tolerance of zero, so a
        /// baseline of 0 only matches an exact 0.
        /// </summary>
        private bool IsWithinTolerance(double actual, double baseline, double tolerance)
        {
            int result = Accuracy.CompareWithTolerance(baseline, actual, tolerance, 0.0f);
            return result == 0;
        }

        public static bool IsTimeWithinTolerance(double t1, double t2)
        {
            return (CompareTimeWithTolerance(t1, t2) == 0);
        }

        public static int CompareTimeWithTolerance(double t1, double t2)
        {
            // Uses a fixed 0.05 relative and 0.005 absolute tolerance, independent of
            // CurrentTolerance.
            return Accuracy.CompareWithTolerance(t1, t2, 0.05, 0.005);
        }

        /// <summary>
        /// Returns or sets the relative validation tolerance
        /// </summary>
        [ValidationProperty]
        public float ValidationTolerance
        {
            get { return relativeTolerance; }
            set { relativeTolerance = value; }
        }

        #endregion

        public SpecialResultsCalculationValidationWrapper()
        {

        }

        /// <summary>
        /// Constructor, creates a serialized version of an ISpecialResultsCalculation.
        /// </summary>
        public SpecialResultsCalculationValidationWrapper(ISpecialResultsCalculation calc, float? solverTime)
            : base(calc)
        {
            // The monitor is refreshed before Value is read, so the captured value reflects the
            // latest solve.
            calc.ForceRefreshMonitor();

            this.calc = calc;
            name = calc.Name;
            type = calc.DomainType;
            location = calc.Location;
            this.solverTime = solverTime;
            calcValue = calc.Value;
            evalCount = calc.Evals.Count;
            // Each wrapper keeps the tolerance that was current at capture; Compare uses this
            // wrapper's own value, not the other side's.
            relativeTolerance = CurrentTolerance;
        }

        /// <summary>
        /// Returns a nice label for this special results calculation
        /// </summary>
        public override string Label { get { return Resources.ValidationSpecialResultsCalculatorLabel; } }

        /// <summary>
        /// Returns a nice plural label for this special results calculation
        /// </summary>
        public override string LabelPlural { get { return Resources.ValidationSpecialResultsCalculatorsLabel; } }

        /// <summary>
        /// Compares this special results calculation with another for matching
        /// </summary>
        public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
        {
            SpecialResultsCalculationValidationWrapper otherCalc = otherWrapper as SpecialResultsCalculationValidationWrapper;
            if (otherCalc == null)
                throw new NotPossibleException();
            MatchResult result = new MatchResult();

            // make sure the other wrapper is the same as "this" has since it will contain up to date solve info
            if (otherCalc.calc != null)
            {
                otherCalc.calc.ForceRefreshMonitor();
                otherCalc.location = otherCalc.calc.Location;
                otherCalc.calcValue = otherCalc.calc.Value;
                otherCalc.evalCount = otherCalc.calc.Evals.Count;
            }

            if (name != otherCalc.name)
                result.AddDifference("Name", PropertyDifference.Type.Primary);
            if (type != otherCalc.type)
                result.AddDifference("Type", PropertyDifference.Type.Primary);
            // The value is compared within this wrapper's relative tolerance. With 0.2, a baseline
            // of 10 accepts roughly 8 to 12.
            if ( (calcValue.HasValue != otherCalc.calcValue.HasValue)
                || (calcValue.HasValue && otherCalc.calcValue.HasValue && !IsWithinTolerance(calcValue.Value, otherCalc.calcValue.Value, relativeTolerance)) )
            { result.AddDifference("Value", PropertyDifference.Type.Primary); }
            // solverTime is stored but never compared here.
            if ((location.HasValue != otherCalc.location.HasValue)
                || (location.HasValue && otherCalc.location.HasValue && !EqualPoints(location.Value, otherCalc.location.Value)))
            { result.AddDifference("Location", PropertyDifference.Type.Primary); }
            if (evalCount != otherCalc.evalCount)
                result.AddDifference("EvalCount", PropertyDifference.Type.Primary);

            return result;
        }
    }
}
