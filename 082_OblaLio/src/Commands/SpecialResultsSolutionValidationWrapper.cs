using System;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    /// <summary>
    /// Contains the wrapper data for special results solutions. This can be serialized for storage in a file
    /// and can be compared to live objects. An ISpecialResultsSolution can be passed into the
    /// constructor to represent that object.
    /// </summary>
    [Serializable]
    public class SpecialResultsSolutionValidationWrapper : ValidationWrapper
    {
        /// <summary>
        /// Not a model value; it holds the live object only while capturing and is not used by
        /// Compare.
        /// </summary>
        ISpecialResultsSolution solution;   // can be null if serialized.

        #region Model Values

        private string name;
        private SrSolutionType type;
        private SrTimeIntegrationType behavior;
        private bool isActive;
        /// <summary>
        /// Counts are compared exactly, so any change in body membership is a primary difference.
        /// </summary>
        private int bodyCount;
        private int apolloBodyCount;
        private int apolloInvertedBodyCount;

        #endregion

        #region Validation Properties

        /// <summary>
        /// Returns or sets the name of the solution
        /// </summary>
        [ValidationProperty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Returns or sets the type of solution
        /// </summary>
        [ValidationProperty]
        public SrSolutionType Type
        {
            get { return type; }
            set { type = value; }
        }


        [ValidationProperty]
        public SrTimeIntegrationType Behavior
        {
            get { return behavior; }
            set { behavior = value; }
        }

        /// <summary>
        /// Returns or sets the isActive property
        /// </summary>
        [ValidationProperty]
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        /// <summary>
        /// Returns or sets the body count
        /// </summary>
        [ValidationProperty]
        public int BodyCount
        {
            get { return bodyCount; }
            set { bodyCount = value; }
        }

        /// <summary>
        /// Returns or sets the Apollo body count
        /// </summary>
        [ValidationProperty]
        public int ApolloBodyCount
        {
            get { return apolloBodyCount; }
            set { apolloBodyCount = value; }
        }

        /// <summary>
        /// Returns or sets the Apollo inverted body count
        /// </summary>
        [ValidationProperty]
        public int ApolloInvertedBodyCount
        {
            get { return apolloInvertedBodyCount; }
            set { apolloInvertedBodyCount = value; }
        }

        #endregion

        public SpecialResultsSolutionValidationWrapper()
        {

        }

        /// <summary>
        /// Constructor, creates a serialized version of an ISpecialResultsSolution.
        /// </summary>
        public SpecialResultsSolutionValidationWrapper(ISpecialResultsSolution solution)
            : base(solution)
        {
            // All values are read once here; later changes to the solution are not reflected in
            // this wrapper.
            this.solution = solution;
            name = solution.Name;
            type = solution.SolutionType;
            behavior = solution.TimeIntegrationType;
            isActive = solution.IsActive;
            bodyCount = solution.Bodies.Count;
            apolloBodyCount = solution.ApolloBodyCount;
            apolloInvertedBodyCount = solution.ApolloInvertedBodyCount;
        }

        /// <summary>
        /// Returns a nice label for this special results solution
        /// </summary>
        public override string Label { get { return Resources.ValidationSpecialResultsCalculatorLabel; } }

        /// <summary>
        /// Returns a nice plural label for this special results solution
        /// </summary>
        public override string LabelPlural { get { return Resources.ValidationSpecialResultsCalculatorsLabel; } }

        /// <summary>
        /// Compares this special results calculation with another for matching
        /// </summary>
        public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
        {
            SpecialResultsSolutionValidationWrapper otherSolution = otherWrapper as SpecialResultsSolutionValidationWrapper;
            if (otherSolution == null)
                throw new NotPossibleException();
            MatchResult result = new MatchResult();
            // Every property here is primary and compared exactly, including the name.
            if (name != otherSolution.name)
                result.AddDifference("Name", PropertyDifference.Type.Primary);
            if (type != otherSolution.type)
                result.AddDifference("Type", PropertyDifference.Type.Primary);
            if (behavior != otherSolution.behavior)
                result.AddDifference("Behavior", PropertyDifference.Type.Primary);
            if (isActive != otherSolution.isActive)
                result.AddDifference("IsActive", PropertyDifference.Type.Primary);
            if (bodyCount != otherSolution.bodyCount)
                result.AddDifference("BodyCount", PropertyDifference.Type.Primary);
            if (apolloBodyCount != otherSolution.apolloBodyCount)
                result.AddDifference("ApolloBodyCount", PropertyDifference.Type.Primary);
            if (apolloInvertedBodyCount != otherSolution.apolloInvertedBodyCount)
                result.AddDifference("ApolloInvertedBodyCount", PropertyDifference.Type.Primary);

            return result;
        }
    }
}
