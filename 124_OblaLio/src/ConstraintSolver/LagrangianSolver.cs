/*
 * Turns energy minimisation under equality constraints into a plain system of equations. TryCreate
 * gives each constraint a multiplier Parameter starting at 0 and asks every term and constraint
 * for its derivative with respect to each parameter it depends on. It then builds one
 * LagrangianDerivative per parameter, which sums those derivatives and weights each constraint
 * derivative by its multiplier. The returned ConstraintSet holds the original constraints plus
 * these stationarity equations. Spring is a quadratic energy term that supplies its own
 * derivative.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.ConstraintSolver
{
    public class LagrangianSolver
    {
        #region Interfaces
        /// <summary>
        /// Implemented by terms that can supply the constraint giving their derivative with respect
        /// to their index-th dependent parameter; TryCreate returns null for any term or constraint
        /// that lacks it.
        /// </summary>
        public interface IHasDerivative
        {
            ConstraintDerivative Derivative(int index);
        }
        #endregion

        #region Classes

        /// <summary>
        /// Energy 0.5 K (x - X0)^2 that pulls one parameter back toward the value it had when the
        /// spring was built. For example, K = 2, X0 = 1, x = 3 give f = 4 and magnitude m = |2 (3 +
        /// 1)^2| = 32.
        /// </summary>
        public class Spring : Constraint, IHasDerivative
        {
            private Parameter parameter;
            public double K;
            public double X0;

            public Spring(Parameter parameter, double k)
            {
                this.parameter = parameter;
                this.K = k;
                X0 = parameter.Value;
            }

            public override IEnumerable<IterationData> Dependents()
            {
                yield return parameter;
            }

            /// <summary>
            /// Writes no derivative entries; the spring's gradient enters the system only through
            /// its ConstraintDerivative.
            /// </summary>
            public override void Get(out double f, int di, double[] df, out double m)
            {
                double x = parameter.Value;
                double xa = Math.Abs(x);
                double x0a = Math.Abs(X0);
                f = .5 * K * (x - X0) * (x - X0);
                m = Math.Abs(K * (xa + x0a) * (xa + x0a));
            }

            /// <summary>
            /// Ignores the index because a spring depends on one parameter.
            /// </summary>
            public LagrangianSolver.ConstraintDerivative Derivative(int index)
            {
                return new ConstraintDerivative(this);
            }

            /// <summary>
            /// Gives dE/dx = K (x - X0) with constant slope K; for the example above, f = 4, df = 2
            /// and m = 8.
            /// </summary>
            public class ConstraintDerivative : LagrangianSolver.ConstraintDerivative
            {
                private Spring spring;

                public ConstraintDerivative(Spring spring)
                {
                    this.spring = spring;
                }

                public override IEnumerable<IterationData> Dependents()
                {
                    yield return spring.parameter;
                }

                public override void Get(out double f, int di, double[] df, out double m)
                {
                    double x = spring.parameter.Value;
                    double xa = Math.Abs(x);
                    double k = spring.K;
                    double x0 = spring.X0;
                    double x0a = Math.Abs(x0);
                    f = k * (x - x0);
                    m = Math.Abs(k * (xa + x0a));
                    df[di] = k;
                }
            }
        }

        /// <summary>
        /// Represents one stationarity equation: the sum of its plain terms plus each
        /// constraint-derivative term times its multiplier. Its unknowns are the terms' parameters
        /// followed by the multipliers, and DependentParameters reports them in that column order.
        /// </summary>
        public class LagrangianDerivative : Constraint
        {
            #region Variables and Properties
            private IList<Constraint> terms;
            private IList<Parameter> multipliers;
            private Set<IterationData> dependents;
            private Parameter[] parameters;
            // indices for normal parameters
            private Dictionary<Parameter, int> parameterIndexMap;
            private int[][] parameterIndexArray;
            private double[] termDerivatives;
            #endregion

            /// <summary>
            /// Places terms without a multiplier first and multiplied terms last, with multipliers
            /// in matching order; Get relies on this to find term i's multiplier at i -
            /// (terms.Count - multipliers.Count).
            /// </summary>
            public LagrangianDerivative(ICollection<ConstraintDerivative> termsCollection, IDictionary<Constraint, Parameter> multipliersDict)
            {
                terms = new List<Constraint>();
                multipliers = new List<Parameter>();
                foreach (ConstraintDerivative term in termsCollection)
                {
                    if (!multipliersDict.ContainsKey(term))
                    {
                        terms.Add(term);
                    }
                }
                foreach (ConstraintDerivative term in termsCollection)
                {
                    if (multipliersDict.ContainsKey(term))
                    {
                        terms.Add(term);
                        multipliers.Add(multipliersDict[term]);
                    }
                }
                SetIndices();
            }

            #region Public Methods

            public override IEnumerable<Parameter> DependentParameters()
            {
                return parameters;
            }

            public override IEnumerable<IterationData> Dependents()
            {
                return dependents;
            }

            /// <summary>
            /// For example, 2 plain terms and 1 multiplied term give offsets -2, -1 and 0, so the
            /// first two use weight 1 and the third uses multipliers[0].
            /// </summary>
            public override void Get(out double f, int di, double[] df, out double m)
            {
                f = 0.0;
                m = 0.0;
                Array.Clear(df, di, parameters.Length);
                for (int i = 0; i < terms.Count; i++)
                {
                    double ai, mi;
                    double multiplier = 1.0;
                    int mi2 = i - (terms.Count - multipliers.Count);
                    if (mi2 >= 0)
                    {
                        multiplier = multipliers[mi2].Value;
                    }
                    double multiplier2 = Math.Abs(multiplier);
                    // termDerivatives is one scratch buffer for all terms; clearing it keeps a
                    // term that writes fewer entries from inheriting the previous term's values.
                    Array.Clear(termDerivatives, 0, termDerivatives.Length);
                    terms[i].Get(out ai, 0, termDerivatives, out mi);
                    for (int j = 0; j < parameterIndexArray[i].Length; j++)
                    {
                        df[di + parameterIndexArray[i][j]] += multiplier * termDerivatives[j];
                    }
                    if (mi2 >= 0)
                    {
                        // Because d(λ·a)/dλ = a, the term's value is the derivative in its
                        // multiplier's column, which sits after all ordinary parameters.
                        df[di + (parameters.Length - multipliers.Count) + mi2] += ai;
                    }
                    f += multiplier * ai;
                    // Sums each term's magnitude weighted by |multiplier|, which becomes
                    // Evaluate's tolerance scale for the combined equation.
                    m += multiplier2 * mi;
                }
            }

            #endregion

            #region Private Methods

            private void SetIndices()
            {
                int nCol;
                ConstraintBlock.SetIndices(terms, out parameterIndexMap, out parameterIndexArray, out nCol);
                int maxDLength = 0;
                for (int i = 0; i < parameterIndexArray.GetLength(0); i++)
                {
                    maxDLength = Math.Max(maxDLength, parameterIndexArray[i].Length);
                }
                // Sized to the longest term's dependency list, so every term can write into it at
                // offset 0.
                termDerivatives = new double[maxDLength];
                // Lays out the columns as the ordinary parameters by their index, then the
                // multipliers in term order, matching the df offsets used in Get.
                parameters = new Parameter[parameterIndexMap.Count + multipliers.Count];
                foreach (KeyValuePair<Parameter, int> item in parameterIndexMap)
                {
                    parameters[item.Value] = item.Key;
                }
                int dependent = 0;
                foreach (Parameter item in multipliers)
                {
                    parameters[parameterIndexMap.Count + dependent++] = item;
                }
                dependents = new Set<IterationData>();
                foreach (ConstraintDerivative term in terms)
                {
                    dependents.AddRange(term.Dependents());
                }
            }

            #endregion
        }

        /// <summary>
        /// Base for the terms that LagrangianDerivative accepts; its constructor and SetIndices
        /// cast every term to this type.
        /// </summary>
        public abstract class ConstraintDerivative : Constraint
        {
            protected ConstraintDerivative()
            {
            }
        }
        #endregion

        #region Factory method

        /// <summary>
        /// Returns null as soon as a term or constraint does not implement IHasDerivative.
        /// </summary>
        public static ConstraintSet TryCreate(ICollection<Constraint> terms, ICollection<Constraint> constraints)
        {
            // Maps each parameter to every (term or constraint, position of the parameter in its
            // DependentParameters) pair, so the derivative requested later is the one for that
            // position.
            MultiValueDictionary<Parameter, Pair<Constraint, int>> depModel = new MultiValueDictionary<Parameter, Pair<Constraint, int>>();
            foreach (Constraint constraint in terms)
            {
                int di = 0;
                foreach (Parameter parameter in constraint.DependentParameters())
                {
                    depModel.Add(parameter, new Pair<Constraint, int>(constraint, di));
                    di++;
                }
            }
            Dictionary<Constraint, Parameter> multipliers = new Dictionary<Constraint, Parameter>();
            foreach (Constraint constraint in constraints)
            {
                int di = 0;
                foreach (Parameter parameter in constraint.DependentParameters())
                {
                    if (!multipliers.ContainsKey(constraint))
                    {
                        // Each constraint with at least one dependent parameter gets one fresh
                        // multiplier starting at 0.
                        multipliers.Add(constraint, new Parameter(0.0));
                    }
                    depModel.Add(parameter, new Pair<Constraint, int>(constraint, di));
                    di++;
                }
            }
            List<Constraint> extraLagrangianConstraints = new List<Constraint>();
            foreach (Parameter parameter in depModel.Keys)
            {
                List<ConstraintDerivative> parameterConstraints = new List<ConstraintDerivative>();
                foreach (Pair<Constraint, int> pair in depModel.GetValues(parameter))
                {
                    Constraint first = pair.First;
                    int second = pair.Second;
                    IHasDerivative d1 = first as IHasDerivative;
                    if (d1 == null)
                    {
                        return null;
                    }
                    ConstraintDerivative d2 = d1.Derivative(second);
                    parameterConstraints.Add(d2);
                    if (multipliers.ContainsKey(first))
                    {
                        // Registers the derivative under the same multiplier as its constraint, so
                        // LagrangianDerivative can tell multiplied terms from plain ones with a
                        // lookup.
                        multipliers.Add(d2, multipliers[first]);
                    }
                }
                // Adds one equation per parameter: the energy gradient plus the
                // multiplier-weighted constraint gradients must equal zero.
                extraLagrangianConstraints.Add(new LagrangianDerivative(parameterConstraints, multipliers));
            }
            // The original constraints keep c = 0, and together with the stationarity equations
            // they form the full system.
            List<Constraint> solverConstraints = new List<Constraint>(constraints);
            solverConstraints.AddRange(extraLagrangianConstraints);
            return new ConstraintSet(solverConstraints);
        }

        #endregion
    }
}
