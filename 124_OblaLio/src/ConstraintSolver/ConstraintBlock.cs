/*
 * Solves a group of constraint equations over shared Parameters by repeated damped least-squares
 * steps. Construction numbers every distinct parameter as a column and flattens each constraint's
 * derivatives into a sparse row layout (numRowElements, columnIndices). Evaluate fills that layout
 * and Lsqr.LeastSquares consumes it. SolveNoReset loops Evaluate, rescales the rows, asks LSQR for
 * a correction and subtracts it from the parameter vector; Solve and SolveAndReset wrap it and
 * decide whether the old values come back. SetParameterValues always runs Update over the
 * dependency-sorted IterationData list, so derived values are current before any constraint is
 * read. SingularCount and AddOptionalConstraints use a Jacobian taken at a random point to grow an
 * under-determined block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.ConstraintSolver
{
    // Class to solve a block of constraints using the Levenberg-Marquardt algorithm.
    public class ConstraintBlock
    {
        #region Constructors

        /// <summary>
        /// Copies the collection into a new list, so later changes to the caller's collection do
        /// not alter the indexed layout.
        /// </summary>
        public ConstraintBlock(ICollection<Constraint> constraints)
        {
            this.constraints = new List<Constraint>(constraints);
            SetIndices();
        }

        public ConstraintBlock(Constraint constraint)
        {
            constraints = new List<Constraint>(new[] { constraint });
            SetIndices();
        }

        /// <summary>
        /// Merges the constraints of several blocks through a Set&lt;Constraint&gt; before
        /// indexing, so the merged block gets one column map covering all of their parameters.
        /// </summary>
        public ConstraintBlock(params ConstraintBlock[] constraintSets)
        {
            Set<Constraint> constraints = new Set<Constraint>();
            foreach (ConstraintBlock set in constraintSets)
            {
                constraints.AddRange(set.constraints);
            }
            this.constraints = new List<Constraint>(constraints);
            SetIndices();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Damping handed to LSQR on every step of SolveNoReset; because it is static, changing it
        /// affects every block.
        /// </summary>
        public static double Damping = 1E-06;
        public List<Constraint> constraints;
        /// <summary>
        /// Maps each distinct parameter to its column, numbered 0, 1, 2, ... in the order
        /// SetIndices first meets it; GetParameterValues and SetParameterValues use the same
        /// numbering.
        /// </summary>
        private Dictionary<Parameter, int> parameterIndexMap;
        /// <summary>
        /// parameterIndexArray[i][j] is the column of the j-th dependency of constraint i, and its
        /// length is the size of constraint i's slice in the flattened derivative array.
        /// </summary>
        private int[][] parameterIndexArray;
        public Set<Parameter> StateParameters;
        /// <summary>
        /// Holds the constraints and everything reachable from them through Dependents(), in
        /// topological order; Update walks this list.
        /// </summary>
        private List<IterationData> iterationDatas;
        /// <summary>
        /// Gives, per constraint, the number of derivative entries it writes; together with
        /// columnIndices this forms the sparse row layout passed to LSQR.
        /// </summary>
        private int[] numRowElements;
        /// <summary>
        /// Holds the column of each flattened derivative entry, in constraint order; its length is
        /// the size of every df array built here.
        /// </summary>
        private int[] columnIndices;

        #endregion


        #region Solving Methods

        /// <summary>
        /// Returns the new values and leaves the parameters at the solver's last evaluated point;
        /// when SolveNoReset fails it returns null and writes the starting values back.
        /// </summary>
        public double[] Solve()
        {
            double[] originalParameterValues = GetParameterValues();
            double[] newParameterValues = SolveNoReset();
            if (newParameterValues == null)
            {
                SetParameterValues(originalParameterValues);
            }
            return newParameterValues;
        }

        /// <summary>
        /// Runs the solver but always writes the starting values back, so a caller can test whether
        /// the block is solvable without moving its parameters.
        /// </summary>
        public double[] SolveAndReset()
        {
            double[] originalParameterValues = GetParameterValues();
            double[] newParameterValues = SolveNoReset();
            SetParameterValues(originalParameterValues);
            return newParameterValues;
        }

        #endregion


        #region Derivative Checking Methods

        /// <summary>
        /// Compares each constraint's analytic derivatives with central differences at a
        /// reproducible random point, each parameter in [-1, 1) from seed 0.
        /// </summary>
        public void CheckDerivatives()
        {
            int ni = constraints.Count;
            int nj = parameterIndexMap.Count;
            Random random = new Random(0);
            double[] x = new double[nj];
            for (int j = 0; j < nj; ++j)
            {
                x[j] = 2.0 * (random.NextDouble() - 0.5);
            }
            double[] f = new double[ni];
            int jHandle = columnIndices.Length;
            double[] df = new double[jHandle];
            // c is the offset where constraint i writes its derivatives in df; it advances by that
            // constraint's dependency count.
            int c = 0;
            for (int i = 0; i < ni; i++)
            {
                // Resets the parameters to the unperturbed point before each constraint, because
                // the inner loop leaves its last perturbation written.
                SetParameterValues(x);
                constraints[i].Get(out f[i], c, df, out double r0);
                for (int j = 0; j < parameterIndexArray[i].Length; j++)
                {
                    double[] dfa = new double[jHandle];
                    double fa2, df2, df1, fa1;
                    double[] xa = new double[nj];
                    double delta = 1E-06;
                    Array.Copy(x, xa, nj);
                    xa[parameterIndexArray[i][j]] += delta;
                    SetParameterValues(xa);
                    constraints[i].Get(out fa2, c, dfa, out df2);
                    Array.Copy(x, xa, nj);
                    xa[parameterIndexArray[i][j]] -= delta;
                    SetParameterValues(xa);
                    constraints[i].Get(out fa1, c, dfa, out df1);
                    // Computes the central difference (f(x+d) - f(x-d)) / 2d with d = 1e-6, for
                    // comparison with the analytic entry df[c + j] of the same dependency.
                    double fda = (fa2 - fa1)/(2.0*delta);
                    double num = df[c + j];
                    double diff = Math.Abs(fda - num);
                }
                c += parameterIndexArray[i].Length;
            }
        }

        #endregion


        #region Helper methods

        /// <summary>
        /// Writes x into the parameters, then fills f, epsilon, ratio and the row-normalised
        /// Jacobian df for the first m constraints; ok reports the tight per-constraint tolerance
        /// and ok2 the loose 1e-4 one.
        /// </summary>
        public void Evaluate(double[] x, int m, double[] df, double[] f, double[] epsilon, double[] rowScale, double[] ratio,
        out bool ok, out bool ok2)
        {
            this.SetParameterValues(x);
            int JacobianIndex = 0;
            ok = true;
            ok2 = true;
            for (int i = 0; i < m; i++)
            {
                double fi, ei;
                constraints[i].Get(out fi, JacobianIndex, df, out ei);
                f[i] = fi;
                epsilon[i] = ei;
                rowScale[i] = 0.0;
                for (int ii = 0; ii < parameterIndexArray[i].Length; ii++)
                {
                    rowScale[i] += df[JacobianIndex + ii] * df[JacobianIndex + ii];
                }
                rowScale[i] = Math.Sqrt(rowScale[i]);
                // A row whose derivative norm is below DoubleAccuracy keeps scale 1, which avoids
                // dividing by zero for a constraint that does not change with its parameters at x.
                if (rowScale[i] < Accuracy.DoubleAccuracy)
                {
                    rowScale[i] = 1.0;
                }
                for (int ii = 0; ii < parameterIndexArray[i].Length; ii++)
                {
                    // Divides each row by its norm; SolveNoReset divides f by the same rowScale,
                    // so the least-squares system is rescaled row by row but its solution set is
                    // unchanged.
                    df[JacobianIndex + ii] *= 1.0 / rowScale[i];
                }
                JacobianIndex += parameterIndexArray[i].Length;
                // Turns the constraint's magnitude ei into an absolute tolerance (ei + a) * a,
                // with a = DoubleAccuracy; for ei = 3, a residual below about 3a passes.
                epsilon[i] = (epsilon[i] + Accuracy.DoubleAccuracy) * Accuracy.DoubleAccuracy;
                ratio[i] = Math.Abs(f[i]) / epsilon[i];
                // A residual below DoubleAccuracy passes even when it exceeds the scaled
                // tolerance, because both conditions must hold to clear ok.
                if (ratio[i] > 1.0 && Math.Abs(f[i]) > Accuracy.DoubleAccuracy)
                {
                    ok = false;
                }
                if (Math.Abs(f[i]) > 0.0001)
                {
                    ok2 = false;
                }
            }
        }
        /// <summary>
        /// Iterates up to 15 damped least-squares steps from the current values; returns x as soon
        /// as every constraint meets its tight tolerance, and otherwise decides after the last step
        /// from the loose tolerance.
        /// </summary>
        public double[] SolveNoReset()
        {
            double[] x = this.GetParameterValues();
            int nj = x.Length;
            int m = constraints.Count; // Number of constraints
            int nHandle = columnIndices.Length;
            double[] f = new double[m];
            double[] df = new double[nHandle];
            double[] epsilon = new double[m];
            double[] ratio = new double[m];
            double[] rowScale = new double[m];
            // Collects the columns of parameters already equal to the value their
            // ConstantConstraint fixes; the steps below never change their entries in x.
            HashSet<int> paramSet = new HashSet<int>();
            foreach (ConstantConstraint i in constraints.OfType<ConstantConstraint>())
            {
                if (Accuracy.EqualDoubles(i.value, i.parameter.Value))
                {
                    paramSet.Add(this.parameterIndexMap[i.parameter]);
                }
            }
            bool ok2;
            ok2 = true;
            // ok4 records whether the starting point already met the loose 1e-4 tolerance.
            bool ok4 = false;
            for (int iter = 0; iter < 15; iter++)
            {
                bool ok1;
                this.Evaluate(x, m, df, f, epsilon, rowScale, ratio, out ok1, out ok2);
                if (ok1) return x;

                if (iter == 0) ok4 = ok2;
                // Divides the residuals by the same row norms applied to df, keeping each scaled
                // row consistent with its right-hand side.
                for (int i = 0; i < m; i++)
                {
                    f[i] *= 1.0 / rowScale[i];
                }

                Lsqr stats;
                // LSQR returns the damped least-squares correction u for J u = f; subtracting it
                // below is a Newton-style step toward f = 0.
                double[] u = Lsqr.LeastSquares(m, nj, numRowElements, columnIndices, df, f, ConstraintBlock.Damping, out stats);
                if (u == null)
                {
                    return null;
                }

                for (int ii = 0; ii < u.Length; ii++)
                {
                    if (double.IsNaN(u[ii])) return null;
                }
                for (int j = 0; j < nj; j++)
                {
                    if (paramSet.Contains(j)) continue;
                    x[j] -= u[j];
                }
            }
            // ok2 comes from the last Evaluate, which ran before the final correction. For
            // example, a start with |f| = 0.5 that ends under 1e-4 returns x, while a start
            // already under 1e-4 that never reaches the tight tolerance returns null.
            if (ok2 && !ok4)
            {
                return x;
            }
            return null;
        }

        /// <summary>
        /// True when the current values pass either tolerance; it calls SetParameterValues with the
        /// same values, so Update runs as a side effect.
        /// </summary>
        public bool IsSatisfied
        {
            get
            {
                double[] x = this.GetParameterValues();
                int m = constraints.Count; // Number of constraints
                int nHandle = columnIndices.Length;
                double[] f = new double[m];
                double[] df = new double[nHandle];
                double[] epsilon = new double[m];
                double[] ratio = new double[m];
                double[] rowScale = new double[m];
                bool ok1;
                bool ok2;
                this.Evaluate(x, m, df, f, epsilon, rowScale, ratio, out ok1, out ok2);

                return ok1 || ok2;
            }
        }

        // Static function to create indices for a list of constraints.
        //
        // This creates the array parameterIndexArray.  This array is the same
        // shape as constraints, and for each constraint in constraints contains an
        // array of indices.  There is one index per parameter dependency in the
        // constraint.  parameterIndexMap maps consistently between parameters and
        // indices.
        public static void SetIndices(IList<Constraint> constraints, out Dictionary<Parameter, int> parameterIndexMap,
            out int[][] parameterIndexArray, out int derivativeCount)
        {
            // Treats the constraints as IterationData so that both overloads share one indexing
            // routine.
            SetIndices(new List<IterationData>(CollectionHelper.ConvertAll<Constraint, IterationData>(constraints)), out parameterIndexMap, out parameterIndexArray, out derivativeCount);
        }

        /// <summary>
        /// For example, constraints A(p, q) and B(q, r) give the map p→0, q→1, r→2, index arrays
        /// [[0,1],[1,2]] and derivativeCount 4, because q is counted once for each constraint that
        /// depends on it.
        /// </summary>
        public static void SetIndices(IList<IterationData> constraints, out Dictionary<Parameter, int> parameterIndexMap,
            out int[][] parameterIndexArray, out int derivativeCount)
        {
            parameterIndexMap = new Dictionary<Parameter, int>();
            parameterIndexArray = new int[constraints.Count][];
            // jHandleLength for nCol
            derivativeCount = 0;
            for (int i = 0; i < constraints.Count; i++)
            {
                List<Parameter> parameterArray;
                Parameter p = constraints[i] as Parameter;

                // A Parameter depends only on itself.
                if (p != null)
                {
                    parameterArray = new List<Parameter> { p };
                }
                else
                {
                    parameterArray = new List<Parameter>(constraints[i].DependentParameters());
                }
                parameterIndexArray[i] = new int[parameterArray.Count];
                derivativeCount += parameterArray.Count;
                for (int j = 0; j < parameterArray.Count; j++)
                {
                    int index;
                    if (parameterIndexMap.ContainsKey(parameterArray[j]))
                    {
                        index = parameterIndexMap[parameterArray[j]];
                    }
                    else
                    {
                        index = parameterIndexMap.Count;
                        parameterIndexMap.Add(parameterArray[j], index);
                    }
                    parameterIndexArray[i][j] = index;

                }
            }
        }

        /// <summary>
        /// Builds the sparse layout and the update order from the constraint list; every
        /// constructor calls it, and it must run before any solve or evaluation.
        /// </summary>
        private void SetIndices()
        {
            int nCol;
            SetIndices(this.constraints, out this.parameterIndexMap, out this.parameterIndexArray, out nCol);
            this.numRowElements = new int[this.constraints.Count];
            this.columnIndices = new int[nCol];
            this.StateParameters = new Set<Parameter>();
            int columnIndex = 0;
            for (int i = 0; i < this.constraints.Count; i++)
            {
                int rowElementCount = 0;
                // Walks DependentParameters in the same order the static SetIndices used, so
                // columnIndices entry c lines up with the derivative that Get writes at offset c.
                foreach (Parameter parameter in this.constraints[i].DependentParameters())
                {
                    rowElementCount++;
                    this.columnIndices[columnIndex] = this.parameterIndexMap[parameter];
                    columnIndex++;
                }
                this.numRowElements[i] = rowElementCount;
                foreach (Parameter item in this.constraints[i].StateParameters())
                {
                    this.StateParameters.Add(item);
                }
            }

            // Walks breadth-first from the constraints through Dependents(): source grows as items
            // are visited, and the ContainsKey check keeps an item's edges from being added twice.
            NullableKeyMultiValueDictionary<IterationData, IterationData> graph = new NullableKeyMultiValueDictionary<IterationData, IterationData>();
            List<IterationData> source = new List<IterationData>(CollectionHelper.ConvertAll<Constraint, IterationData>(constraints));
            for (int i = 0; i < source.Count; i++)
            {
                IterationData item = source[i];
                if (!graph.ContainsKey(item))
                {
                    graph.AddRange(item, item.Dependents());
                    source.AddRange(item.Dependents());
                }
            }

            // Sorts the items so Update refreshes them in an order consistent with the dependency
            // edges.
            this.iterationDatas = new List<IterationData>(TopologicalSorter.TopologicalSort(graph));
        }
        public Set<Parameter> ParameterSet
        {
            get
            {
                // Returns a fresh set of all indexed parameters on each call, so callers can
                // combine or change it without touching the column map.
                return new Set<Parameter>(this.parameterIndexMap.Keys);
            }
        }
        // Debug method to examine the rank of the constraint block.  A rank less than
        // the number of parameters points to points where the derivatives of the
        // constraints are linearly dependent
        public void EvaluateRandom(out double[] f, out double[,] fjac, out double[] epsilon, out int nConstraints, out int nParameters)
        {
            nConstraints = constraints.Count;
            nParameters = parameterIndexMap.Count;
            Random random = new Random(0);
            double[] x = new double[nParameters];
            for (int j = 0; j < nParameters; ++j)
            {
                x[j] = 2.0 * (random.NextDouble() - 0.5);
            }
            double[] originalValues = GetParameterValues();
            // Takes the Jacobian at a random point (seed 0), so the rank test does not depend on
            // special current values; the original values are written back afterwards.
            SetParameterValues(x);
            f = new double[nConstraints];
            epsilon = new double[nConstraints];
            int jHandle = this.columnIndices.Length;
            double[] df = new double[jHandle];
            int c = 0;
            for (int i = 0; i < nConstraints; i++)
            {
                double fi, ei;
                constraints[i].Get(out fi, c, df, out ei);
                c += parameterIndexArray[i].Length;
            }
            SetParameterValues(originalValues);
            fjac = new double[nConstraints, nParameters];
            c = 0;
            // Scatters the flattened sparse derivatives into a dense nConstraints × nParameters
            // matrix using numRowElements and columnIndices; entries with no dependency stay 0.
            for (int i = 0; i < nConstraints; i++)
            {
                for (int j = 0; j < numRowElements[i]; ++j)
                {
                    fjac[i, columnIndices[c]] = df[c];
                    ++c;
                }
            }
        }

        /// <summary>
        /// Counts the singular values of the random-point Jacobian that fall below DoubleAccuracy;
        /// only min(m, n) values exist, so for 2 constraints on 5 parameters at most 2 can be
        /// counted.
        /// </summary>
        public int SingularCount
        {
            get
            {
                int nConstraints, nParameters;
                double[] f;
                double[,] fjac;
                double[] epsilon;
                this.EvaluateRandom(out f, out fjac, out epsilon, out nConstraints, out nParameters);
                double[] ss = new double[Math.Min(nConstraints, nParameters)];
                double[,] u = null;
                double[,] v = null;
                SVD.bdsvd.rmatrixsvd(fjac, nConstraints, nParameters, ref ss, ref u, ref v);
                return ss.Count(s => s < Accuracy.DoubleAccuracy);
            }
        } 

        /// <summary>
        /// Returns the values ordered by column index, the layout that SolveNoReset and LSQR work
        /// in.
        /// </summary>
        public double[] GetParameterValues()
        {
            double[] pa = new double[parameterIndexMap.Count];
            foreach (Parameter parameter in parameterIndexMap.Keys)
            {
                pa[parameterIndexMap[parameter]] = parameter.Value;
            }
            return pa;
        }

        /// <summary>
        /// x needs one entry per indexed parameter; Update follows, so derived data reflects the
        /// new values before any constraint reads it.
        /// </summary>
        public void SetParameterValues(double[] x)
        {
            foreach (KeyValuePair<Parameter, int> pair in parameterIndexMap)
            {
                pair.Key.Value = x[pair.Value];
            }
            Update();
        }
        public void Update()
        {
            foreach (IterationData iterationData in iterationDatas)
            {
                iterationData.Update();
            }
        }
        #endregion


        #region Added optional constraint methods
        /// <summary>
        /// Greedily adds optional constraints to an under-determined block: a candidate is kept
        /// when the merged block's SingularCount does not exceed the current one, and the search
        /// then recurses from the merged block.
        /// </summary>
        public static ConstraintBlock AddOptionalConstraints(ConstraintBlock constraintSet, IList<Constraint> optionalConstraints)
        {
            // A block with as many constraints as parameters is returned as it is.
            if (constraintSet.constraints.Count == constraintSet.parameterIndexMap.Count)
            {
                return constraintSet;
            }
            if (optionalConstraints.Count == 0)
            {
                return null;
            }
            int singlarCount = constraintSet.SingularCount;
            for (int i = 0; i < optionalConstraints.Count; i++)
            {
                ConstraintBlock testSet = new ConstraintBlock(optionalConstraints[i]);
                if ((testSet.ParameterSet ^ constraintSet.ParameterSet).Count == 0)
                    continue;
                ConstraintBlock combinedSet = new ConstraintBlock(constraintSet, testSet);
                if (combinedSet.SingularCount <= singlarCount)
                {
                    // Removes the accepted constraint from the caller's list, so the recursion
                    // only tries the remaining ones.
                    optionalConstraints.RemoveAt(i);
                    return AddOptionalConstraints(combinedSet, optionalConstraints);
                }
            }
            // Returns null when no remaining candidate keeps the singular count from rising.
            return null;
        }
        #endregion


        #region Enumerable Method
        public IEnumerable<IterationData> IterationDatas
        {
            // Exposes the topologically sorted update list itself, not a copy.
            get { return iterationDatas; }
        }
        #endregion
    }
}
