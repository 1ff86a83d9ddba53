namespace OblaLio
{
    using OblaLio.Collections;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Class containing data needed for topology optimization solutions.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(SolutionConstraintData))]
    public class TopoOptSolutionSettingsData : ISerializable
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <param name="solution">Constraint target.</param>
        /// <returns>Concrete implemented object.</returns>
        public static TopoOptSolutionSettingsData Create(ISpecialResultsSolution solution)
        {
            // Only the moniker is stored, so the settings can outlive the evaluation and be
            // resolved again later.
            return Create(solution.Moniker);
        }

        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <param name="solution">Constraint target.</param>
        /// <param name="constraints">Constraints to add initially to the settings data.</param>
        /// <returns>Concrete implemented object.</returns>
        public static TopoOptSolutionSettingsData Create(ISpecialResultsSolution solution, IList<SolutionConstraintData> constraints)
        {
            return Create(solution.Moniker, constraints);
        }

        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <param name="solution">Constraint target.</param>
        /// <returns>Concrete implemented object.</returns>
        public static TopoOptSolutionSettingsData Create(IMoniker<ISpecialResultsSolution> solution)
        {
            var ret = new TopoOptSolutionSettingsData();
            ret.Solution = solution;
            // The list is always non-null, so constraints can be added straight away.
            ret.Constraints = new List<SolutionConstraintData>();

            return ret;
        }

        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <param name="solution">Constraint target.</param>
        /// <param name="constraints">Constraints to add initially to the settings data.</param>
        /// <returns>Concrete implemented object.</returns>
        public static TopoOptSolutionSettingsData Create(IMoniker<ISpecialResultsSolution> solution, IList<SolutionConstraintData> constraints)
        {
            var ret = new TopoOptSolutionSettingsData();
            ret.Solution = solution;
            // The caller's list is stored by reference, not copied, so later changes to it show up
            // in the settings.
            ret.Constraints = constraints;

            return ret;
        }

        /// <summary>
        /// Unique identifier of the solution. This could be sheet metal or a nominal solution.
        /// </summary>
        public IMoniker<ISpecialResultsSolution> Solution
        {
            get
            {
                return solution;
            }

            private set
            {
                solution = value;
            }
        }

        /// <summary>
        /// Collection of constraints between nominal body to optimize and nominal geometry.
        /// </summary>
        public IList<SolutionConstraintData> Constraints
        {
            get
            {
                return constraints;
            }

            set
            {
                constraints = value;
            }
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private TopoOptSolutionSettingsData()
        {
        }

        /// <summary>
        /// Serialization constructor.
        /// </summary>
        /// <param name="info">Serialize info to read.</param>
        /// <param name="context">Streaming context.</param>
        private TopoOptSolutionSettingsData(SerializationInfo info, StreamingContext context)
        {
            this.solution = info.GetValue("solution", typeof(IMoniker<ISpecialResultsSolution>)) as IMoniker<ISpecialResultsSolution>;

            // Constraints are written only when the list is non-empty, so a missing entry loads as
            // an empty list.
            SolutionConstraintData[] constraints_array = null;
            foreach (SerializationEntry entry in info)
                if (entry.Name == "constraints")
                    constraints_array = info.GetValue("constraints", typeof(SolutionConstraintData[])) as SolutionConstraintData[];
            this.constraints = constraints_array == null ? new List<SolutionConstraintData>() : new List<SolutionConstraintData>(constraints_array);
        }

        /// <summary>
        /// Serialization code.
        /// </summary>
        /// <param name="info">Serialize info to write.</param>
        /// <param name="context">Streaming context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("solution", this.solution, typeof(IMoniker<ISpecialResultsSolution>));
            // An empty or null list is left out of the stream; on load it becomes an empty list
            // either way.
            if ((this.constraints != null) && (this.constraints.Any()))
                info.AddValue("constraints", this.constraints.ToArray(), typeof(SolutionConstraintData[]));
        }

        /// <summary>
        /// Unique identifier of the solution.
        /// </summary>
        private IMoniker<ISpecialResultsSolution> solution;

        /// <summary>
        /// Solution constraints.
        /// </summary>
        private IList<SolutionConstraintData> constraints;
    }
}
