namespace OblaLio
{
    /// <summary>
    /// A node to represent solution body.
    /// </summary>
    internal class SolutionBodyNode : SrBodyNode
    {
        /// <summary>
        /// Holds the parent solution object.
        /// </summary>
        private readonly ISpecialResultsSolution solution;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionBodyNode"/> class.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <param name="body">The body.</param>
        public SolutionBodyNode(ISpecialResultsSolution solution, IEvaluation body)
            : base(body)
        {
            // The solution is stored as given and is not checked for null.
            this.solution = solution;
        }

        /// <summary>
        /// Gets the parent solution object.
        /// </summary>
        /// <value>The parent solution.</value>
        public ISpecialResultsSolution ParentSolution
        {
            get { return this.solution; }
        }
    }
}
