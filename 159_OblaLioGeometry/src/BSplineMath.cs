/*
 * Provides static numeric routines for B-spline and NURBS work: dense Gaussian elimination,
 * knot-span and knot-multiplicity search, evaluation of basis functions and their derivatives,
 * banded collocation matrices with their factorization and substitution, curve evaluation with
 * rational quotients, and curve and surface interpolation. Knot vectors are passed in expanded
 * form, the parameter domain runs from knots[k-1] to knots[n], and callers here pass the spline
 * order as k. Curve interpolation runs from InterpolateSplineCurve, which sets chord-length
 * parameters and default knots, to InterpolateSplineCurveInner, which adds derivative rows and
 * hands off to the clamped or the periodic solver. Those solvers call EvalBsplineMatrix,
 * FactorBsplineMatrix and then a substitution routine, in that order, because the factorization
 * overwrites the band matrix in place. Surfaces reuse the curve path with order 4, first along
 * each row and then along each column of the intermediate control points.
 */
using System;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Geometry
{
    public static class BSplineMath {
        #region --- helpers --------------------------------------------
        /// <summary>
        /// Numerical solver used to compute a linear system.
        /// </summary>
        public enum SolutionMethod {
            /// <summary>
            /// The diagonal entry is kept as the pivot with no search, so a near-zero diagonal
            /// entry ends the solve.
            /// </summary>
            None,
            /// <summary>
            /// Searches only column p, from row p down, and swaps rows; the unknowns keep their
            /// order.
            /// </summary>
            PartialPivoting,
            /// <summary>
            /// Searches the whole trailing square block and swaps both rows and columns;
            /// SolveLinearSystem accepts it only for square matrices.
            /// </summary>
            FullPivoting,
        }

        /// <summary>
        /// Threshold below which EvalBsplineMatrix treats a basis value as zero when it trims each
        /// row to its nonzero columns and grows the bandwidths.
        /// </summary>
        public const double MachinePrecision = 1.0E-15;

        /// <summary>
        /// Knots closer than this count as one knot in the span and multiplicity searches, in
        /// PeriodicKnotVector's empty-domain test, and when the interpolation routines collapse
        /// knots with GetUniqueKnots.
        /// </summary>
        public const double KnotPrecision = 1.0E-8;

        #endregion

        #region --- basic ----------------------------------------------

        #region - linear systems -

        /// <summary>
        /// Solve a linear system using the numerical method method.
        /// </summary>
        /// <param name="method">Solution method.</param>
        /// <param name="matrixIn">Linear System Matrix m x n.</param>
        /// <param name="rhs">Linear System Right-Hand-Side m x 1.</param>
        /// <param name="solutionVector">Linear System Solution n x 1.</param>
        /// <param name="determinant">Linear System Matrix Determinant.</param>
        /// <returns>True if successful.</returns>
        public static bool SolveLinearSystem( // note matrix is pass by value so it can be changed
            SolutionMethod method, NMatrix matrixIn, NVector rhs,
            out NVector solutionVector, out double determinant)
        {
            // The matrix must have at least as many rows as columns; the elimination runs n steps,
            // with n taken from the row count.
            int n = matrixIn.Rows;
            if (n < matrixIn.Columns)
                return TryGetHelper.Failed(out solutionVector, out determinant);
            // Full pivoting swaps columns inside an n by n block, so it also needs the column
            // count to equal n.
            if (method == SolutionMethod.FullPivoting && n != matrixIn.Columns)
                return TryGetHelper.Failed(out solutionVector, out determinant);

            // indexc[p] records which column was swapped into position p, so the solved unknowns
            // can be returned to their original order at the end.
            int[] indexc = new int[n];
            determinant = 1.0e0;
            double[] righthandside = (double[])rhs;
            double[,] matrix = (double[,])matrixIn; // not sure of the efficiency of this

            for (int p = 0; p < n; p++) {
                // The search starts from the diagonal entry; with SolutionMethod.None no other
                // entry is examined.
                double bestValue = matrix[p, p];
                int bestRow = p;
                int bestCol = p;
                switch (method) {
                    case SolutionMethod.PartialPivoting:
                        for (int i = p; i < n; i++) {
                            // The strict comparison keeps the earliest row among entries of equal
                            // magnitude.
                            if (Math.Abs(bestValue) < Math.Abs(matrix[i, p])) {
                                // ipiv(k)=irow
                                bestRow = i;
                                bestCol = p;
                                bestValue = matrix[i, p];
                            }
                        }
                        break;
                    case SolutionMethod.FullPivoting:
                        for (int i = p; i < n; i++) {
                            for (int j = p; j < n; j++) {
                                // Here j runs over rows and i over columns of the trailing block,
                                // so bestRow takes j and bestCol takes i.
                                if (Math.Abs(bestValue) < Math.Abs(matrix[j, i])) {
                                    bestRow = j;
                                    bestCol = i;
                                    bestValue = matrix[j, i];
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }

                indexc[p] = bestCol;
                // A row swap reorders the equations, so the right-hand side is swapped with it.
                if (bestRow != p) {
                    Variables.Swap(ref righthandside[bestRow], ref righthandside[p]);
                    for (int j = 0; j < n; j++) {
                        Variables.Swap(ref matrix[bestRow, j], ref matrix[p, j]);
                    }
                }
                // A column swap reorders the unknowns instead, so the right-hand side stays put
                // and the solution is un-permuted after back substitution.
                if (bestCol != p) {
                    for (int j = 0; j < n; j++) {
                        Variables.Swap(ref matrix[j, bestCol], ref matrix[j, p]);
                    }
                }
                // The pivot is tested after both swaps; a magnitude below Accuracy.DoubleAccuracy
                // means no usable pivot is left, and the method returns through
                // TryGetHelper.Failed.
                if (Math.Abs(bestValue) < Accuracy.DoubleAccuracy)
                    return TryGetHelper.Failed(out solutionVector, out determinant);
                bestValue = 1.0 / bestValue;

                // Each row below p has the multiple of row p subtracted that cancels its column-p
                // entry; that entry itself is not rewritten, because back substitution reads only
                // the part right of the diagonal.
                for (int i = p + 1; i < n; i++) {
                    double fact = matrix[i, p] * bestValue;
                    righthandside[i] -= fact * righthandside[p];
                    for (int j = p + 1; j < n; j++) { 
                        matrix[i, j] -= fact * matrix[p, j];
                    }
                }
                // The determinant accumulates the product of the pivots.
                determinant *= matrix[p, p];
            }

            // Back substitution from the last row, using the upper triangle left by elimination.
            for (int j = n - 1; j >= 0; j--) { // for each column
                for (int i = j + 1; i < n; i++) {
                    righthandside[j] -= matrix[j, i] * righthandside[i];
                }

                righthandside[j] /= matrix[j, j];
            }

            // Column swaps are undone in reverse step order. Example: if step 0 swapped columns 0
            // and 2, the value solved in slot 0 belongs to unknown 2, so slots 0 and 2 trade
            // places.
            for (int p = n - 1; p >= 0; p--) {
                if (indexc[p] != p) {
                    Variables.Swap(ref righthandside[p], ref righthandside[indexc[p]]);
                }
            }

            solutionVector = new NVector(righthandside);
            return true;
        }

        /// <summary>
        /// Solve a linear system using the numerical method method.
        /// </summary>
        /// <param name="method">Solution method.</param>
        /// <param name="matrix">Linear System Matrix \f$m \times n\f$.</param>
        /// <param name="rhs">Multiple Right-Hand-Sides \f$m \times systemsToSolve\f$.</param>
        /// <param name="systemsToSolve">Number of systems to solve \f$k\f$.</param>
        /// <param name="solutionMatrix">Linear System Solutions \f$n \times k\f$.</param>
        /// <param name="determinant">Linear System Matrix Determinant.</param>
        /// <returns>True if successful.</returns>
        public static bool SolveLinearSystems( // note matrix is pass by value so it can be changed
            SolutionMethod method, int systemsToSolve, double[,] matrix, double[,] rhs, 
            out NMatrix solutionMatrix, out double determinant)
        {
            // Same elimination as SolveLinearSystem, applied to systemsToSolve right-hand-side
            // columns at once. Arrays are reference types, so matrix and rhs are the caller's own
            // arrays: both are overwritten, and the solution matrix is built from rhs itself. Only
            // the rows-versus-columns check is made here.
            int n = matrix.GetLength(0);
            if (n < matrix.GetLength(1))
                return TryGetHelper.Failed(out solutionMatrix, out determinant);
            int[] indexc = new int[n];
            determinant = 1.0e0;
            double[,] righthandside = rhs;

            for (int p = 0; p < n; p++) {
                double bestValue = matrix[p, p];
                int bestRow = p;
                int bestCol = p;
                switch (method) {
                    case SolutionMethod.PartialPivoting:
                        for (int i = p; i < n; i++) {
                            if (Math.Abs(bestValue) < Math.Abs(matrix[i, p])) {
                                // ipiv(k)=irow
                                bestRow = i;
                                bestCol = p;
                                bestValue = matrix[i, p];
                            }
                        }
                        break;
                    case SolutionMethod.FullPivoting:
                        for (int i = p; i < n; i++) {
                            for (int j = p; j < n; j++) {
                                if (Math.Abs(bestValue) < Math.Abs(matrix[j, i])) {
                                    bestRow = j;
                                    bestCol = i;
                                    bestValue = matrix[j, i];
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }

                indexc[p] = bestCol;
                if (bestRow != p) {
                    // Only the first systemsToSolve columns of rhs are swapped, eliminated and
                    // solved.
                    for (int i = 0; i < systemsToSolve; i++) {
                        Variables.Swap(ref righthandside[bestRow, i], ref righthandside[p, i]);
                    }
                    for (int j = 0; j < n; j++) {
                        Variables.Swap(ref matrix[bestRow, j], ref matrix[p, j]);
                    }
                }
                if (bestCol != p) {
                    for (int j = 0; j < n; j++) {
                        Variables.Swap(ref matrix[j, bestCol], ref matrix[j, p]);
                    }
                }
                if (Math.Abs(bestValue) < Accuracy.DoubleAccuracy)
                    return TryGetHelper.Failed(out solutionMatrix, out determinant);
                bestValue = 1.0 / bestValue;

                for (int i = p + 1; i < n; i++) {
                    double fact = matrix[i, p] * bestValue;
                    // The same multiplier updates every right-hand-side column.
                    for (int k = 0; k < systemsToSolve; k++) {
                        righthandside[i, k] -= fact * righthandside[p, k];
                    }
                    for (int j = p + 1; j < n; j++) {
                        matrix[i, j] -= fact * matrix[p, j];
                    }
                }
                determinant *= matrix[p, p];
            }

            for (int i = n - 1; i >= 0; i--) { // for each column
                for (int j = i + 1; j < n; j++) {
                    for (int k = 0; k < systemsToSolve; k++) {
                        righthandside[i, k] -= matrix[i, j] * righthandside[j, k];
                    }
                }

                for (int k = 0; k < systemsToSolve; k++) {
                    // Each column is scaled by the reciprocal of the diagonal entry, which equals
                    // dividing by it.
                    righthandside[i, k] *= 1.0 / matrix[i, i];
                }
            }

            // Undoes the full-pivoting column swaps in reverse step order, across every solved
            // column.
            for (int p = n - 1; p >= 0; p--) {
                if (indexc[p] != p) {
                    for (int k = 0; k < systemsToSolve; k++) {
                        Variables.Swap(ref righthandside[p, k], ref righthandside[indexc[p], k]);
                    }
                }
            }

            solutionMatrix = new NMatrix(righthandside);
            return true;
        }

        #endregion

        #region - Basic algorithms -

        #region - evaluation -

        /// <returns>Error code: 0 = ok, 1 = empty knot domain, 2 = zero-length span.</returns>
        public static int FindBsplineSpan(int k, int n, double[] knots, double parameter, out int leftKnotIndex)
        {
            // The parameter domain lies between knots[k-1] and knots[n]; if it is shorter than
            // KnotPrecision there is no span to find.
            if (knots[n] - knots[k - 1] < KnotPrecision) {
                leftKnotIndex = -1;
                return 1;
            }

            int index;
            // Parameters below knots[k], including those below the domain start, are placed in the
            // first span.
            if (parameter < knots[k]) {
                index = k;
            }   
            else if (parameter >= knots[n - 1]) {
                index = n;
            }
            else {
                // do a binary search to locate the correct knot interval
                index = k;
                int high = n;
                while (high > index + 1) {
                    int mid = (index + high) / 2;
                    if (parameter >= knots[mid - 1]) index = mid;
                    else high = mid;
                }
                // look for the start of the current span
                while (knots[index] - knots[index - 1] < KnotPrecision)
                    ++index;
            }

            // The clamped first or last span, or the span reached, can still have zero length,
            // which gives code 2.
            if (knots[index] - knots[index - 1] < KnotPrecision) {
                leftKnotIndex = -1;
                return 2;
            }

            // The output is the knot at the left end of the span. Example: order 4, knots
            // 0,0,0,0,0.5,1,1,1,1 and n = 5; parameter 0.7 is at least knots[4] = 0.5, so index
            // becomes 5 and leftKnotIndex 4, with knots[4] <= 0.7 < knots[5]; parameter 0.2 gives
            // leftKnotIndex 3.
            --index;
            leftKnotIndex = index;
            return 0;
        }

        /// <summary>
        /// Used with global interpolation and approximation in order to determine which
        /// B-spline basis functions have non-zero effects in the parameter range.
        /// </summary>
        /// <returns>First = Start index of knots, Second = End index of knots</returns>
        public static Pair<int, int> FindRelevantControlPointSpan(NurbsData data, Interval range)
        {
            // The expanded vector has n + order entries, so knots.Length - data.Order is passed as
            // the control count n.
            double[] knots = Knot.ExpandKnotVector(data.Knots);
            int startKnot;
            // Any span-search error, such as an empty domain, yields the pair (-1, -1).
            if (FindBsplineSpan(data.Order, knots.Length - data.Order, knots, range.Start, out startKnot) != 0)
                return new Pair<int, int>(-1, -1);
            int endKnot;
            // The end is nudged down by Accuracy.DoubleAccuracy, so a range ending exactly on a
            // knot is given the span that ends there rather than the one that starts there.
            if (FindBsplineSpan(data.Order, knots.Length - data.Order, knots, range.End - Accuracy.DoubleAccuracy, out endKnot) != 0)
                return new Pair<int, int>(-1, -1);
            // On the span whose left knot is L, the nonzero basis functions run from L minus the
            // degree up to L, so the first index is shifted down by data.Degree. Example: degree 3
            // with spans 4 and 6 gives (1, 6).
            return new Pair<int, int>(startKnot - data.Degree, endKnot);
        }

        /// <returns>Error code: 0 = ok, 1 = out of range, 2 = out of knots</returns>
        public static int FindKnotMultiplicity(int k, int n, double[] knots, double parameter, out int leftKnotIndex, out int multiplicity)
        {
            multiplicity = 0;
            // Parameters more than KnotPrecision outside the domain give code 1, with both outputs
            // set to -1.
            if (parameter < knots[k - 1] - KnotPrecision || parameter > knots[n] + KnotPrecision) {
                leftKnotIndex = -1;
                multiplicity = -1;
                return 1;
            }
            // At the domain start the result is knot index k - 1 with multiplicity k; the loop
            // raises multiplicity from 1 up to k, so order 4 gives 4.
            if (parameter < knots[k - 1] + KnotPrecision) {
                leftKnotIndex = k - 1;
                multiplicity = 1;
                while (multiplicity < k) {
                    ++multiplicity;
                }
                return 0;
            }
            // At the domain end the result is knot index n with multiplicity k.
            if (parameter > knots[n] - KnotPrecision) {
                leftKnotIndex = n;
                multiplicity = 1;
                while (multiplicity < k) {
                    ++multiplicity;
                }
                return 0;
            }
            // Span-search failures are passed on with their own codes, 1 or 2.
            int error = FindBsplineSpan(k, n, knots, parameter, out leftKnotIndex);
            if (error != 0) {
                leftKnotIndex = -1;
                multiplicity = -1;
                return error;
            }

            // The nearer end of the span decides which knot, if any, the parameter sits on; a tie
            // goes to the left knot.
            double distLeft = parameter - knots[leftKnotIndex];
            double distRight = knots[leftKnotIndex + 1] - parameter;
            if (distLeft <= distRight) {
                // Multiplicity stays 0 when the parameter is not within KnotPrecision of the
                // nearer knot.
                if (distLeft < KnotPrecision) {
                    multiplicity = 1;
                    // Counts copies leftward from the span's left knot, which is the last copy of
                    // its value, so leftKnotIndex stays on that last copy. Example: order 4, knots
                    // 0,0,0,0,0.5,0.5,1,1,1,1, n = 6, parameter 0.5: the span search gives index
                    // 5, knots[4] also equals 0.5 but knots[3] does not, so multiplicity is 2.
                    while (knots[leftKnotIndex] < knots[leftKnotIndex - multiplicity] + KnotPrecision) {
                        ++multiplicity;
                    }
                }
            }
            else {
                // Near the right knot the index moves onto it and then forward across its copies,
                // so leftKnotIndex again ends on the last copy and multiplicity counts them all.
                if (distRight < KnotPrecision) {
                    ++leftKnotIndex;
                    multiplicity = 1;
                    while (knots[leftKnotIndex + 1] < knots[leftKnotIndex] + KnotPrecision) {
                        ++leftKnotIndex;
                        ++multiplicity;
                    }
                }
            }
            return 0;
        }

        /// <returns>False if the knot domain is empty, otherwise true.</returns>
        public static bool PeriodicKnotVector(int k, int n, int p, ref double [] knots)
        {
            // No knot is changed when the domain from knots[k-1] to knots[n] is shorter than
            // KnotPrecision.
            if (knots[n] - knots[k - 1] < KnotPrecision) {
                return false;
            }
            int knotIndex;
            // A negative p clamps both ends: the k - 1 knots before the domain take its start
            // value and the k - 1 after it take its end value, so the array needs at least n + k
            // entries.
            if (p < 0) {
                for (knotIndex = 0; knotIndex < k - 1; ++knotIndex)
                    knots[knotIndex] = knots[k - 1];
                for (knotIndex = 1; knotIndex < k; ++knotIndex)
                    knots[n + knotIndex] = knots[n];
                return true;
            }
            // p is capped at k - 2, and knotExtension, the domain length, serves as the period.
            p = (p > k - 2 ? k - 2 : p);
            double knotExtension = knots[n] - knots[k - 1];

            // Knots 0 through p are copied from knots n-p-1 through n-1, shifted back by one
            // period; the loop runs downward from p.
            for (knotIndex = p; knotIndex > -1; --knotIndex)
                knots[knotIndex] = knots[n - p - 1 + knotIndex] - knotExtension;
            // Indices p + 2 through k - 1 take the domain start; index p + 1 keeps its value.
            for (knotIndex = k - 1; knotIndex > p + 1; --knotIndex)
                knots[knotIndex] = knots[k - 1];
            for (knotIndex = n + 1; knotIndex < k + n - p - 1; ++knotIndex)
                knots[knotIndex] = knots[n];
            // The last p + 1 knots are copied from knots k through k + p, shifted forward by one
            // period. Example: k = 4, n = 6, p = 2: knots 0 to 2 come from knots 3 to 5 minus the
            // period, knots 7 to 9 come from knots 4 to 6 plus the period, and both fill loops do
            // nothing.
            for (knotIndex = k + n - p - 1; knotIndex < k + n; ++knotIndex)
                knots[knotIndex] = knots[knotIndex - n + p + 1] + knotExtension;
            return true;
        }

        /// <summary>
        /// Computes the values and derivatives, up to request, of the k basis functions nonzero at
        /// parameter, using de Boor's triangular recurrence. On return basis[i, d] holds the d-th
        /// derivative of function firstSplineIndex + i. Columns 0 to k - 1 serve as work space
        /// during the recurrence, which is why basis has at least k columns.
        /// </summary>
        public static void EvalBsplineBasis(int request, SplineTangencySide side, int k, int n, bool periodic, IList<double> knots, double parameter, out int firstSplineIndex, out double[,] basis)
        {
            // A periodic parameter is wrapped into the domain by whole periods.
            if (periodic) {
                while (parameter < knots[k - 1])
                    parameter += knots[n] - knots[k - 1];
                while (parameter > knots[n])
                    parameter -= knots[n] - knots[k - 1];
            }
            // Same span search as FindBsplineSpan, except that zero-length spans are detected by
            // exact equality and no error code is produced.
            int index;
            if (parameter < knots[k]) {
                index = k;
            }
            else if (parameter >= knots[n - 1]) {
                index = n;
            }
            else {
                // do a binary search to locate the correct knot interval
                index = k;
                int high = n;
                while (high > index + 1) {
                    int mid = (index + high) / 2;
                    if (parameter >= knots[mid - 1]) index = mid;
                    else high = mid;
                }
                // look for the start of the current span
                while (knots[index] == knots[index - 1])
                    ++index;
            }

            // With any side other than Upper, a parameter lying exactly on an interior knot is
            // moved to the span that ends at that knot, stepping back over all of its copies, so
            // left-hand limits are returned. The index > k test leaves the first span in place.
            // For a knot of multiplicity m this moves index, and so firstSplineIndex, back by m.
            if (side != SplineTangencySide.Upper && index > k && parameter == knots[index - 1]) {
                // if we have a side preference (i.e. wanted upper or
                // lower side at a knot), and we got a knot index back which is not blocking the
                // knot on our preferred side, look for the closest knot index with the
                // desired behavior
                --index;
                while (index > k && knots[index - 1] == knots[index])
                    --index;
            }

            // Example: index 5 with k = 4 gives functions 1 through 4.
            firstSplineIndex = index - k;
            basis = new double[k, Math.Max(k, request + 1)];

            // The order-1 value 1 seeds the last column.
            basis[0, k - 1] = 1.0;
            double[] knotDist = new double[k];
            double[] knotDistInverse = new double[k];
            // Each pass j raises the order by one; knotDist holds distances from parameter to the
            // knots on its left and knotDistInverse those to the knots on its right. The order-(j
            // + 1) values go into column k - j - 1, rows 0 to j, and the lower-order columns to
            // its right are kept for the derivative pass.
            for (int j = 1; j < k; ++j) {
                knotDist[j - 1] = parameter - knots[index - j];
                knotDistInverse[j - 1] = knots[index + j - 1] - parameter;
                int rightFuncIndex = k - j;
                basis[0, rightFuncIndex - 1] = 0.0;

                for (int r = 1; r <= j; ++r) {
                    // The divisor reduces to a difference of two knots around the support; each
                    // previous value is split between two neighbours in proportion to the
                    // distances, which is the Cox–de Boor recurrence.
                    double factor = basis[r - 1, rightFuncIndex] / (knotDistInverse[r - 1] + knotDist[j - r]);
                    basis[r - 1, rightFuncIndex - 1] += knotDistInverse[r - 1] * factor;
                    basis[r, rightFuncIndex - 1] = knotDist[j - r] * factor;                    
                }
            }

            // Column d still holds the values of order k - d. Each pass of the middle loop applies
            // the B-spline derivative formula, raising both the order and the derivative count by
            // one, so after d passes column d holds the d-th derivatives of the k order-k
            // functions.
            for (int derivative = 1; derivative <= request && derivative < k; ++derivative) {
                for (int rightFuncIndex = derivative; rightFuncIndex > 0; --rightFuncIndex) {
                    double factor = 0.0;
                    int j = k - rightFuncIndex;
                    for (int i = 1; i <= j; ++i) {
                        // j is the current order minus one, the factor in the derivative formula;
                        // row i - 1 receives the term of row i - 2 minus its own term, and the
                        // last term goes to row j.
                        double tempVal = j * basis[i - 1, derivative] / (knotDist[j - i] + knotDistInverse[i - 1]);
                        basis[i - 1, derivative] = factor - tempVal;
                        factor = tempVal;
                    }
                    basis[j, derivative] = factor;
                }
            }

            // Derivatives of order k or higher vanish for piecewise polynomials of degree k - 1,
            // so those columns are zeroed. Example: k = 4 and request 5 zero columns 4 and 5.
            for (int derivative = k; derivative <= request; ++derivative)
                for (int i = 0; i < k; ++i)
                    basis[i, derivative] = 0.0;
        }

        /// <summary>
        /// Solves with the factors that FactorBsplineMatrix left in matrix: forward substitution
        /// with the unit lower factor, then back substitution with the upper factor. Entry (i, j)
        /// is stored at matrix[i, j - i + k - 1], so the diagonal lies in column k - 1. Unknown i
        /// lives at controls[startIndex + i * stepIndex], and the right-hand side there is replaced
        /// by the solution in place.
        /// </summary>
        public static bool SolveThrdBsplineSystem(int k, int n, int startIndex, int stepIndex, Pair<int, int> bandwidths, double[,] matrix, ref Point3D[] controls)
        {
            // Row 0 of the unit lower factor has nothing to subtract, so forward substitution
            // starts at row 1.
            int currentIndex = startIndex + stepIndex;
            for (int i = 1; i < n; ++i) {
                // Only columns within bandwidths.First left of the diagonal can hold multipliers.
                int j = Math.Max(0, i - bandwidths.First);
                int prevIndex = startIndex + j * stepIndex;
                for (; j < i; ++j) {
                    // Subtracting Point3D.Origin from the scaled point turns it into a
                    // displacement that can be taken off a point.
                    controls[currentIndex] -= controls[prevIndex] * matrix[i, j - i + k - 1] - Point3D.Origin;
                    prevIndex += stepIndex;
                }
                currentIndex += stepIndex;
            }

            currentIndex = startIndex + (n - 1) * stepIndex; // last row
            for (int i = n - 1; i > -1; --i) {
                // A near-zero diagonal entry stops the solve with false; rows already processed
                // keep their partly solved values.
                if (Math.Abs(matrix[i, k - 1]) < Accuracy.DoubleAccuracy)
                    return false;
                int prevIndex = startIndex + (i + 1) * stepIndex;
                // Columns right of the diagonal are limited by bandwidths.Second and by the last
                // row.
                int endColumn = Math.Min(n - 1, i + bandwidths.Second) + 1;
                for (int j = i + 1; j < endColumn; ++j) {
                    controls[currentIndex] -= controls[prevIndex] * matrix[i, j - i + k - 1] - Point3D.Origin;
                    prevIndex += stepIndex;
                }
                double reciprocal = 1.0 / matrix[i, k - 1];
                controls[currentIndex] = controls[currentIndex] * reciprocal;
                currentIndex -= stepIndex;
            }
            return true;
        }

        /// <summary>
        /// Builds the n by (2k - 1) band collocation matrix. Row p is one condition at
        /// parameters[p], and column j of the full matrix is stored at matrix[p, j - p + k - 1].
        /// bandwidths records the largest distance of any nonzero entry below and above the
        /// diagonal, which FactorBsplineMatrix and the substitution routines use to bound their
        /// loops.
        /// </summary>
        public static void EvalBsplineMatrix(int k, int n, double[] knots, int[] contacts, double[] parameters, out double[,] matrix, out Pair<int, int> bandwidths)
        {
            int m = k + k - 1;
            bandwidths = new Pair<int, int>(0, 0);
            matrix = new double[n, m];
            // Null parameters fall back to knot averages, and null contacts turns every row into a
            // plain position condition.
            if (parameters == null)
                parameters = GetDefaultParameters(k, n, knots);
            for (int p = 0; p < n; ++p) {
                int melteMexrder = contacts == null ? 0 : contacts[p];
                double parameter = parameters[p];
                // A non-negative entry requests that derivative order of the curve at the
                // parameter, 0 being the position; the Upper side gives the right-hand limit at a
                // knot.
                if (melteMexrder >= 0) {
                    int leftIndex;
                    double[,] value;
                    EvalBsplineBasis(melteMexrder, SplineTangencySide.Upper, k, n, false,
                        knots, parameter, out leftIndex, out value);

                    int start = leftIndex;
                    // Leading and trailing basis values within MachinePrecision of zero are
                    // trimmed, so start and end are the first and last global columns with a
                    // nonzero entry.
                    for (int j = 0; j < k; ++j) { 
                        if (Math.Abs(value[j, melteMexrder]) > BSplineMath.MachinePrecision)
                            break;
                        ++start;
                    }
                    bandwidths = new Pair<int, int>(Math.Max(p - start, bandwidths.First), bandwidths.Second);
                    int end = leftIndex + k - 1;
                    for (int j = k - 1; j > -1; --j) {
                        if (Math.Abs(value[j, melteMexrder]) > BSplineMath.MachinePrecision)
                            break;
                        --end;
                    }
                    bandwidths = new Pair<int, int>(bandwidths.First, Math.Max(end - p, bandwidths.Second));
                    // expandedStart and expandedEnd are the band columns of start and of end + 1,
                    // and adjust maps a band column back to a row of value. Example: k = 4, p = 2,
                    // leftIndex 1, start 1, end 4 give expandedStart 2, expandedEnd 6 and adjust
                    // 2, so band columns 2 to 5 receive basis rows 0 to 3.
                    int expandedStart = start + k - p - 1;
                    int expandedEnd = end + k - p;
                    int adjust = expandedStart - start + leftIndex;
                    for (int j = 0; j < expandedStart; ++j) {
                        matrix[p, j] = 0.0;
                    }
                    for (int j = expandedStart; j < expandedEnd; ++j) {
                        matrix[p, j] = value[j - adjust, melteMexrder];
                    }
                    for (int j = expandedEnd; j < m; ++j) {
                        matrix[p, j] = 0.0;
                    }
                }
                else {
                    int multiplicity, leftIndex;
                    // A negative entry asks for the right-hand limit minus the left-hand limit of
                    // a derivative at a knot. The loop lowers the entry until k plus it is at most
                    // the knot multiplicity, so the derivative order used is the larger of minus
                    // the entry and k minus multiplicity. Example: k = 4 and entry -1 at a knot of
                    // multiplicity 2 give order 2.
                    FindKnotMultiplicity(k, n, knots, parameter, out leftIndex, out multiplicity);
                    while (multiplicity < k + melteMexrder) {
                        --melteMexrder;
                    }
                    melteMexrder = -melteMexrder;
                    int basisLowLeftIndex;
                    double[,] valueLow;
                    double[,] valueHigh;
                    int basisHighLeftIndex;
                    // Both one-sided evaluations are needed; the lower one starts multiplicity
                    // functions earlier, because EvalBsplineBasis steps back over every copy of
                    // the knot.
                    EvalBsplineBasis(melteMexrder, SplineTangencySide.Lower, k, n, false, knots, parameter, 
                        out basisLowLeftIndex, out valueLow);
                    EvalBsplineBasis(melteMexrder, SplineTangencySide.Upper, k, n, false, knots, parameter, 
                        out basisHighLeftIndex, out valueHigh);

                    int start = basisLowLeftIndex; // start at the left side, going towards the right
                    int end;
                    double[] local_matrix;
                    int bottomOffset, topOffset;

                    // The first nonzero column is taken from the left-hand values and the last
                    // from the right-hand values, the outer limits of the combined row.
                    for (int j = 0; j < k; ++j) {
                        if (Math.Abs(valueLow[j, melteMexrder]) > BSplineMath.MachinePrecision)
                            break;
                        ++start;
                    }
                    bandwidths = new Pair<int, int>(Math.Max(p - start, bandwidths.First), bandwidths.Second);
                    end = basisHighLeftIndex + k - 1; // start at the right side, going towards the left
                    for (int j = k - 1; j > -1; --j) {
                        if (Math.Abs(valueHigh[j, melteMexrder]) > MachinePrecision)
                            break;
                        --end;
                    }
                    bandwidths = new Pair<int, int>(bandwidths.First, Math.Max(end - p, bandwidths.Second));
                    local_matrix = new double[k + 1];
                    // scoot everything to the right to be offset from the left by the number of non-zero columns
                    int row_start = k - multiplicity + 1;
                    // local_matrix holds the row in global columns from basisHighLeftIndex - 1
                    // onward. Upper row j - 1 and lower row j + multiplicity - 1 belong to the
                    // same global function, since the lower-side first function lies multiplicity
                    // places earlier, so each middle entry is one function's right-hand limit
                    // minus its left-hand limit.
                    local_matrix[0] = -valueLow[multiplicity - 1, melteMexrder];
                    for (int j = 1; j < row_start; ++j) {
                        local_matrix[j] = valueHigh[j - 1, melteMexrder] - valueLow[j + multiplicity - 1, melteMexrder];
                    }
                    local_matrix[row_start] = valueHigh[row_start - 1, melteMexrder];
                    // now fill the rest of the matrix, this is ugly because
                    // it has to handle the degenerate cases
                    bottomOffset = basisLowLeftIndex - p + k + multiplicity - 2;
                    topOffset = basisHighLeftIndex - p + m - multiplicity + 1;
                    for (int j = 0; j < bottomOffset; ++j)
                        matrix[p, j] = 0.0;
                    for (int j = bottomOffset; j < topOffset; ++j)
                        matrix[p, j] = local_matrix[j - bottomOffset];
                    for (int j = topOffset; j < m; ++j)
                        matrix[p, j] = 0.0;
                }
            }
        }

        /// <summary>
        /// Gives one parameter per row: the average of knots i + 1 through i + k - 1, the averages
        /// known as Greville abscissae, with indices below k - 1 read as knots[k-1] and indices
        /// above n read as knots[n]. Example: k = 4 and i = 3 in the middle range give (knots[4] +
        /// knots[5] + knots[6]) / 3.
        /// </summary>
        private static double[] GetDefaultParameters(int k, int n, double[] knots)
        {
            double[] result = new double[n];
            for (int i = 0; i < n; i++) {
                double value = 0.0;

                if (i < k - 2) {
                    for (int j = 1; j < k - i; ++j) {
                        value += knots[k - 1];
                    }
                    for (int j = k - i; j < k; ++j) {
                        value += knots[i + j];
                    }
                }
                else if (k - 2 <= i && i < n - k + 2) {
                    for (int j = 1; j < k; ++j) {
                        value += knots[i + j];
                    }
                }
                else {
                    int span = i - n + k - 1;
                    for (int j = 1; j < k - span; ++j) {
                        value += knots[i + j];
                    }
                    for (int j = k - span; j < k; ++j) {
                        value += knots[n];
                    }
                }
                result[i] = value / (k - 1);
            }
            return result;
        }

        /// <returns>0 if successful, otherwise one plus the index of the row with a zero pivot.</returns>
        public static int FactorBsplineMatrix(int k, int n, Pair<int, int> bandwidths, ref double[,] matrix)
        {
            // Factors the band matrix in place by Gaussian elimination without pivoting: the
            // multipliers replace the entries below the diagonal, and the updated upper part stays
            // on and above it. Entry (row j, column i) is read at matrix[j, i - j + k - 1].
            for (int i = 0; i < n; ++i) {
                double reciprocal = matrix[i, k - 1];
                if (Math.Abs(reciprocal) < Accuracy.DoubleAccuracy)
                    return i + 1;
                reciprocal = 1.0 / reciprocal;
                // Only rows within bandwidths.First below the pivot and columns within
                // bandwidths.Second right of it can be nonzero, so both loops stop there or at the
                // last row.
                int endRow = Math.Min(i + bandwidths.First, n - 1) + 1;
                int endColumn = Math.Min(i + bandwidths.Second, n - 1) + 1;
                for (int j = i + 1; j < endRow; ++j) {
                    // The entry becomes the multiplier, stored where the eliminated value was, for
                    // SolveThrdBsplineSystem and SolveOnedBsplineSystem to reuse.
                    matrix[j, i - j + k - 1] *= reciprocal;
                    double matji = matrix[j, i - j + k - 1];
                    for (int m = i + 1; m < endColumn; ++m)
                        matrix[j, m - j + k - 1] -= matji * matrix[i, m - i + k - 1];
                }
            }
            return 0;
        }

        public static bool SolveOnedBsplineSystem(int k, int n, int firstIndex, int stepIndex, Pair<int, int> bandwidths, double[,] matrix, ref double[] controls)
        {
            // Same two substitutions as SolveThrdBsplineSystem, on doubles; the stride lets one
            // column be solved inside a larger array, and the periodic interpolation solves one
            // unit vector per call.
            int currentIndex = firstIndex + stepIndex;
            for (int i = 1; i < n; ++i) {
                int j = Math.Max(0, i - bandwidths.First);
                int prevIndex = firstIndex + j * stepIndex;
                for (; j < i; ++j) {
                    controls[currentIndex] -= matrix[i, j - i + k - 1] * controls[prevIndex];
                    prevIndex += stepIndex;
                }
                currentIndex += stepIndex;
            }

            currentIndex = firstIndex + (n - 1) * stepIndex; // last row
            for (int i = n - 1; i > -1; --i) {
                if (Math.Abs(matrix[i, k - 1]) < Accuracy.DoubleAccuracy)
                    return false;
                int prevIndex = firstIndex + (i + 1) * stepIndex;
                int endColumn = Math.Min(n - 1, i + bandwidths.Second) + 1;
                for (int j = i + 1; j < endColumn; ++j) {
                    controls[currentIndex] -= matrix[i, j - i + k - 1] * controls[prevIndex];
                    prevIndex += stepIndex;
                }
                controls[currentIndex] /= matrix[i, k - 1];
                currentIndex -= stepIndex;
            }
            return true;
        }

        /// <summary>
        /// Turns derivatives of a weighted numerator into derivatives of the rational quotient, in
        /// place, by Leibniz's rule: entry i becomes the numerator's i-th derivative minus the sum
        /// over j of binomial(i, j) times the j-th weight derivative times quotient derivative i -
        /// j, all divided by the weight. Entries below i are already final when entry i is
        /// processed.
        /// </summary>
        public static bool EvalOnedCurveQuotient(int request, double[] denominator, ref double[] values)
        {
            // A weight below Accuracy.DoubleAccuracy, negative weights included, leaves values
            // unchanged and returns false.
            if (denominator[0] < Accuracy.DoubleAccuracy)
                return false;

            double reciprocal = 1.0 / denominator[0];
            for (int i = 0; i <= request; ++i) {
                // multiplier walks the binomial coefficients of row i: it starts at binomial(i, 1)
                // = i, and the update turns binomial(i, j) into binomial(i, j + 1). Example: i = 3
                // gives 3, 3, 1.
                double multiplier = i;
                for (int j = 1; j <= i; ++j) {
                    double tempValue = multiplier * denominator[j];
                    values[i] -= tempValue * values[i - j];
                    multiplier *= (i - j) / (double)(j + 1);
                }
                values[i] *= reciprocal;
            }
            return true;
        }

        /// <summary>
        /// Same quotient rule as EvalOnedCurveQuotient, applied to the points coordinate by
        /// coordinate.
        /// </summary>
        public static bool EvalThrdCurveQuotient(int request, double[] denominator, ref Point3D[] curve)
        {
            if (denominator[0] < Accuracy.DoubleAccuracy)
                return false;

            double reciprocal = 1.0 / denominator[0];
            for (int i = 0; i <= request; ++i) {
                double multiplier = i;
                for (int j = 1; j <= i; ++j) {
                    double tempValue = multiplier * denominator[j];
                    // Subtracting Point3D.Origin turns the scaled point into a displacement by
                    // which the point can be reduced.
                    curve[i] -= curve[i - j] * tempValue - Point3D.Origin;
                    multiplier *= (i - j) / (double)(j + 1);
                }
                curve[i] = curve[i] * reciprocal;
            }
            return true;
        }

        /// <summary>
        /// Sums control values times the basis values and derivatives of the k functions nonzero at
        /// parameter, with controls and weights indexed from firstSplineIndex. With weights, the
        /// weighted sums and the weight derivatives are formed in the same loop and then converted
        /// by EvalOnedCurveQuotient.
        /// </summary>
        public static void EvalOnedBsplineCurve(int k, int n, bool periodic, double[] knots, double[] controls, double[] weights,
            int request, SplineTangencySide side, double parameter, out double[] values)
        {
            double[,] basisValues;
            double[] denominator = new double[request + 1];
            int firstSplineIndex;
            EvalBsplineBasis(request, side, k, n, periodic, knots, parameter, out firstSplineIndex, out basisValues);
            values = new double[request + 1];
            if (weights == null) {
                for (int i = firstSplineIndex; i < firstSplineIndex + k; ++i) {
                    for (int j = 0; j <= request; ++j) {
                        double tempVar = basisValues[i - firstSplineIndex, j];
                        values[j] += tempVar * controls[i];
                    }
                }
            }
            else {
                for (int j = 0; j <= request; ++j) {
                    denominator[j] = 0.0;
                }
                for (int i = firstSplineIndex; i < firstSplineIndex + k; ++i) {
                    for (int j = 0; j <= request; ++j) {
                        double tempVar = weights[i] * basisValues[i - firstSplineIndex, j];
                        values[j] += tempVar * controls[i];
                        denominator[j] += tempVar;
                    }
                }
                EvalOnedCurveQuotient(request, denominator, ref values);
            }
        }

        /// <summary>
        /// Point version of EvalOnedBsplineCurve: values[j] receives the j-th derivative of the
        /// curve at parameter, accumulated as displacements from the origin.
        /// </summary>
        public static void EvalThrdBsplineCurve(int k, int n, bool periodic, IList<double> knots, IList<Point3D> controls, IList<double> weights,
            int request, SplineTangencySide side, double parameter, out Point3D[] values)
        {
            double[,] basisValues;
            double[] denominator = new double[request + 1];
            int firstSplineIndex;
            EvalBsplineBasis(request, side, k, n, periodic, knots, parameter, out firstSplineIndex, out basisValues);
            values = new Point3D[request + 1];
            // Each sum starts at the origin, so adding displacements builds coordinates from zero.
            for (int i = 0; i < values.Length; ++i)
                values[i] = Point3D.Origin;
            if (weights == null) {
                for (int i = firstSplineIndex; i < firstSplineIndex + k; ++i) {
                    for (int j = 0; j <= request; ++j) {
                        double tempVar = basisValues[i - firstSplineIndex, j];
                        values[j] += controls[i] * tempVar - Point3D.Origin;
                    }
                }
            }
            else {
                for (int j = 0; j <= request; ++j) {
                    denominator[j] = 0.0;
                }
                for (int i = firstSplineIndex; i < firstSplineIndex + k; ++i) {
                    for (int j = 0; j <= request; ++j) {
                        double tempVar = weights[i] * basisValues[i - firstSplineIndex, j];
                        values[j] += controls[i] * tempVar - Point3D.Origin;
                        denominator[j] += tempVar;
                    }
                }
                EvalThrdCurveQuotient(request, denominator, ref values);
            }
        }
        #endregion

        #endregion

        #endregion

        #region --- nurbs control values --------------------------

        #region - interpolation and approximation -

        /// <summary>
        /// Finds one control point per data row: builds the collocation matrix, factors it, copies
        /// data in as the right-hand side and solves in place. controls is allocated before
        /// factoring, so a failed factorization still returns an array of data.Length default
        /// entries.
        /// </summary>
        private static bool InterpThrdBsplineClampedCurve(
            int k, double[] knots, int[] contacts, double[] parameters, Point3D[] data,
            out Point3D[] controls)
        {
            int n = data.Length;
            Pair<int, int> bandwidths;
            double[,] matrix;
            EvalBsplineMatrix(k, n, knots, contacts, parameters, out matrix, out bandwidths);
            controls = new Point3D[n];

            // A zero pivot, reported as a row number above zero, ends the interpolation with
            // false.
            if (FactorBsplineMatrix(k, n, bandwidths, ref matrix) != 0)
                return false;

            data.CopyTo(controls, 0);
            return SolveThrdBsplineSystem(k, n, 0, 1, bandwidths, matrix, ref controls);
        }

        /// <summary>
        /// Builds a closed curve in two stages. First it solves a clamped system whose rows are the
        /// end positions, the interior points and derivatives 1 to p at both ends set to zero, and
        /// it also solves for the control changes caused by a unit derivative value in each of
        /// those rows. It then picks shared values for derivatives 1 to p at both ends so that
        /// derivatives p + 1 to 2p also agree between the ends, and adds the matching combination
        /// of the unit solutions.
        /// </summary>
        private static bool InterpThrdBsplinePeriodicCurve(int k, IList<double> dataParameters, IList<Point3D> dataPoints, 
            ref double[] knots, out Point3D[] controls)
        {
            int n = dataPoints.Count;
            // With p = (k - 2) / 2 derivative rows at each end, the system has n + k - 2 rows.
            int augmentedN = n + k - 2;
            int augmentedK = k - 2;
            int p = augmentedK / 2;
            Point3D[] curve = new Point3D[p];
            double[,] denominator = new double[p, p];
            int derivative;

            double[][] basis = new double[augmentedK][];
            for (int i = 0; i < augmentedK; ++i) 
                basis[i] = new double[augmentedN];

            // Only even orders with at least three points are accepted; the failing path returns
            // an array of default entries.
            bool valid = k % 2 != 1 && n >= 3;
            if (!valid) {
                controls = new Point3D[augmentedN];
                return false;
            }

            // The last data point is replaced by the first so the curve closes, and it is put back
            // before each later return.
            Point3D lastDataPoint = dataPoints[n - 1];
            dataPoints[n - 1] = dataPoints[0];

            double[] parameters = new double[augmentedN];
            int[] contacts = new int[augmentedN];

            // Extends the knot vector periodically; PeriodicKnotVector caps the requested p at k -
            // 2.
            PeriodicKnotVector(k, augmentedN, augmentedK, ref knots);
            for (int i = 0; i < augmentedN; ++i)
                contacts[i] = 0;
            // Rows 1 to p ask for derivatives 1 to p at the start, and rows augmentedN - 2 down to
            // augmentedN - p - 1 ask for the same orders at the end.
            for (int j = 1; j <= p; ++j)
                contacts[j] = j;
            for (int j = 1; j <= p; ++j)
                contacts[augmentedN - j - 1] = j;
            // Rows 0 to p start at the domain start and the last p + 1 rows at the domain end; the
            // data parameters then overwrite rows p to p + n - 1. Example: order 4 gives p = 1, so
            // row 1 takes the first data parameter with a first-derivative condition and row n
            // takes the last one.
            for (int i = 0; i < p + 1; ++i)
                parameters[i] = knots[k - 1];
            for (int i = p + 1; i < augmentedN - p - 1; ++i)
                parameters[i] = knots[k + i - p - 1];
            for (int i = augmentedN - p - 1; i < augmentedN; ++i)
                parameters[i] = knots[augmentedN];
            for (int i = 0; i < n; ++i)
                parameters[p + i] = (double)dataParameters[i];

            double[,] matrix;
            Pair<int, int> bandwidths;

            EvalBsplineMatrix(k, augmentedN, knots, contacts, parameters, out matrix, out bandwidths);
            if (FactorBsplineMatrix(k, augmentedN, bandwidths, ref matrix) != 0) {
                controls = new Point3D[augmentedN];
                dataPoints[n - 1] = lastDataPoint;
                return false;
            }

            // basis[i] starts as a unit right-hand side in one derivative row: rows 1 to p for i
            // below p, rows augmentedN - 2 down to augmentedN - p - 1 for the rest. Solving turns
            // each into the control changes caused by a unit derivative value in that row.
            for (int i = 0; i < p; ++i) { // k = order
                for (int j = 0; j < augmentedN; ++j)
                    basis[i][j] = 0.0;
                basis[i][i + 1] = 1.0;
            }

            for (int i = p; i < augmentedK; ++i) {
                for (int j = 0; j < augmentedN; ++j)
                    basis[i][j] = 0.0;
                basis[i][augmentedN - i + p - 2] = 1.0;
            }

            for (int i = 0; i < augmentedK; ++i) {
                SolveOnedBsplineSystem(k, augmentedN, 0, 1, bandwidths, matrix, ref basis[i]);
            }

            // result holds the two ends of the domain.
            double[] result = new double[] { knots[k - 1], knots[augmentedN] };
            // denominator[i, j] measures how derivative p + i + 1, end value minus start value,
            // changes when the same unit value is given to derivative j + 1 at both the start and
            // the end.
            for (int i = 0; i < p; ++i) {
                derivative = p + i + 1;
                for (int j = 0; j < p; ++j) {
                    double[] values;
                    EvalOnedBsplineCurve(k, augmentedN, false, knots, basis[j],
                        null, derivative, SplineTangencySide.Lower, result[1], out values);
                    denominator[i, j] = values[derivative];
                    EvalOnedBsplineCurve(k, augmentedN, false, knots, basis[j + p],
                        null, derivative, SplineTangencySide.Lower, result[1], out values);
                    denominator[i, j] += values[derivative];

                    EvalOnedBsplineCurve(k, augmentedN, false, knots, basis[j],
                        null, derivative, SplineTangencySide.Lower, result[0], out values);
                    denominator[i, j] -= values[derivative];
                    EvalOnedBsplineCurve(k, augmentedN, false, knots, basis[j + p],
                        null, derivative, SplineTangencySide.Lower, result[0], out values);
                    denominator[i, j] -= values[derivative];
                }
            }

            // The right-hand side puts data points in the position rows, the first point at both
            // ends, and zero displacements in the derivative rows.
            controls = new Point3D[augmentedN];
            controls[0] = dataPoints[0];
            for (int i = 1; i < p + 1; ++i)
                controls[i] = Point3D.Origin;
            for (int i = p + 1; i < augmentedN - p - 1; ++i)
                controls[i] = dataPoints[i - p];
            for (int i = augmentedN - p - 1; i < augmentedN - 1; ++i)
                controls[i] = (Point3D.Origin);
            controls[augmentedN - 1] = dataPoints[0];

            SolveThrdBsplineSystem(k, augmentedN, 0, 1, bandwidths, matrix, ref controls);
            // curve[i] is the start value minus the end value of derivative p + i + 1 for the
            // curve with zero end derivatives, the mismatch the correction has to remove.
            for (int i = 0; i < p; ++i) {
                derivative = p + i + 1;
                Point3D[] value;
                EvalThrdBsplineCurve(k, augmentedN, false, knots, controls, null, derivative, SplineTangencySide.Upper, result[0], out value);
                curve[i] = value[derivative];
                EvalThrdBsplineCurve(k, augmentedN, false, knots, controls, null, derivative, SplineTangencySide.Lower, result[1], out value);
                curve[i] -= value[derivative] - Point3D.Origin;
            }

            // solve a p x p linear system from the denominator matrix and curve point
            if (p == 1) {
                double reciprocal = 1.0 / denominator[0, 0];
                curve[0] = reciprocal * curve[0];
            }
            else {
                double[,] tempCurve = new double[p, 3];

                for (int i = 0; i < p; ++i) {
                    for (int j = 0; j < 3; ++j) {
                        tempCurve[i, j] = curve[i][j];
                    }
                }

                NMatrix solutionVector;
                double determinant;

                if (!SolveLinearSystems(SolutionMethod.FullPivoting, 3, denominator, tempCurve, out solutionVector, out determinant)) {
                    dataPoints[n - 1] = lastDataPoint;
                    return true;
                }

                for (int i = 0; i < p; ++i) {
                    curve[i] = new Point3D(solutionVector[i, 0], solutionVector[i, 1], solutionVector[i, 2]);
                }
            }

            // Adds each unit solution scaled by its derivative value, the same value for start row
            // j and end row j + p.
            for (int i = 0; i < augmentedN; ++i) {
                for (int j = 0; j < p; ++j) {
                    controls[i] += basis[j][i] * curve[j] - Point3D.Origin;
                }
                for (int j = p; j < augmentedK; ++j) {
                    controls[i] += basis[j][i] * curve[j - p] - Point3D.Origin;
                }
            }

            // p is reused as k - 1: the last k - 1 control points are set equal to the first k -
            // 1, so the control sequence wraps around. Example: order 4 copies controls 0 to 2
            // onto the last three.
            p = augmentedK + 1;
            for (int i = 0; i < p; ++i) {
                controls[augmentedN - p + i] = controls[i];
            }
            dataPoints[n - 1] = lastDataPoint;
            return true;
        }

        /// <summary>
        /// Returns the smallest first derivative magnitude at the interior knots.
        /// </summary>
        /// <returns>0 if the knot count does not match, 1.0E+16 if there are no interior knots.</returns>
        public static double MeasureSingularBsplineCurve(NurbsData data, IList<Point3D> controls, IList<double> weights)
        {
            // Evaluates the first derivative, Upper side, at each knot from knots[k] to
            // knots[n-1], so a repeated knot is visited once per copy; a small result means the
            // first derivative nearly vanishes at some interior knot.
            int k = data.Order;
            int n = controls.Count;
            double[] knots = Knot.ExpandKnotVector(data.Knots);
            if (knots.Length != k + n)
                return 0;
            double? minimum = null;
            for (int i = k; i < n; ++i) {
                Point3D[] values;
                EvalThrdBsplineCurve(k, n, false, knots, controls, weights, 1, SplineTangencySide.Upper, knots[i], out values);
                Vector tangent = values[1] - Point3D.Origin;
                double value = tangent.Magnitude;
                if (minimum == null || value < minimum)
                    minimum = value;
            }
            return minimum ?? 1.0E+16;
        }

        /// <summary>
        /// Writes the three coordinates of each point in turn, read through the Point3D indexer;
        /// two points give six values x0, y0, z0, x1, y1, z1.
        /// </summary>
        public static double[] FlattenPointArray(IList<Point3D> points)
        {
            double[] result = new double[points.Count * 3];
            for (int i = 0; i < points.Count; i++) {
                for (int j = 0; j < 3; j++) {
                    result[i * 3 + j] = points[i][j];
                }
            }
            return result;
        }

        /// <summary>
        /// Reads groups of numDimensions values: coordinates missing for one or two dimensions
        /// become 0, more than three dimensions keep only the first three values of each group, and
        /// integer division drops a trailing partial group. Example: seven values with three
        /// dimensions give two points.
        /// </summary>
        public static Point3D[] UnflattenPointArray(IList<double> flatPoints, int numDimensions)
        {
            if (flatPoints.Count == 0) return new Point3D[0];
            Point3D[] result = new Point3D[flatPoints.Count / numDimensions];
            for (int i = 0; i < result.Length; i++) {
                result[i] = new Point3D(
                    flatPoints[numDimensions * i],
                    numDimensions > 1 ? flatPoints[numDimensions * i + 1] : 0,
                    numDimensions > 2 ? flatPoints[numDimensions * i + 2] : 0);
            }
            return result;
        }

        /// <summary>
        /// Builds n + k knots: k copies of the first parameter, n - k interior knots and k copies
        /// of the last parameter, so n here is the control count and exceeds the number of
        /// parameters in the interpolation callers.
        /// </summary>
        public static double[] GetDefaultBSplineKnots(int k, int n, IList<double> dataPointsParameters)
        {
            double[] bSplineKnots = new double[n + k];
            double parameterScale = 1.0 / (k - 1);
            for (int i = 0; i < k; ++i)
                bSplineKnots[i] = dataPointsParameters[0];
            // When LegacyBehavior.IsCurrent returns true for its argument, interior knot i is
            // parameter i + 1. Example: five parameters with k = 4 and n = 7 give four copies of
            // p0, then p1, p2, p3, then four copies of p4.
            if (LegacyBehavior.IsCurrent(1.207)) {
                for (int i = 0; i < n - k; ++i)
                    bSplineKnots[k + i] = dataPointsParameters[i + 1];
            }
            else {
                // averaging method
                for (int i = 0; i < n - k; ++i) {
                    double sum = 0;
                    // Otherwise interior knot i averages the k - 1 parameters from i through i + k
                    // - 2. Example: k = 4 makes knots[4] the mean of parameters 0, 1 and 2.
                    for (int j = 0; j < k - 1; ++j) {
                        sum += dataPointsParameters[i + j];
                    }

                    bSplineKnots[k + i] = sum * parameterScale;
                }
            }
            for (int i = n; i < n + k; ++i)
                bSplineKnots[i] = dataPointsParameters[dataPointsParameters.Count - 1];

            return bSplineKnots;
        }

        /// <summary>
        /// Groups consecutive knots whose distance from the first knot of the current group is
        /// within knotPrecision, since prevKnot changes only when a group starts. Example: 0, 0, 0,
        /// 0.5, 1, 1 gives knots 0, 0.5, 1 with multiplicities 3, 1, 2; an empty input gives two
        /// empty lists.
        /// </summary>
        public static void GetUniqueKnots(IList<double> allKnots, double knotPrecision, out IList<double> knots, out IList<int> knotMultiplicities)
        {
            knots = new List<double>();
            knotMultiplicities = new List<int>();
            double? prevKnot = null;
            foreach (double knot in allKnots) {
                if (prevKnot == null || Math.Abs(prevKnot.Value - knot) > knotPrecision) {
                    knots.Add(knot);
                    prevKnot = knot;
                    knotMultiplicities.Add(1);
                }
                else {
                    knotMultiplicities[knotMultiplicities.Count - 1]++;
                }
            }
        }

        /// <summary>
        /// Same grouping, returned as Knot values built from each parameter and its multiplicity.
        /// </summary>
        public static Knot[] GetUniqueKnots(IList<double> allKnots, double knotPrecision)
        {
            IList<double> knots;
            IList<int> knotMultiplicities;
            GetUniqueKnots(allKnots, knotPrecision, out knots, out knotMultiplicities);
            int resultLength = knots.Count;
            Knot[] resultKnots = new Knot[resultLength];
            for (int i = 0; i < resultLength; i++) {
                resultKnots[i] = new Knot(knots[i], knotMultiplicities[i]);
            }
            return resultKnots;
        }

        /// <summary>
        /// Reverses the grouping by repeating each knot as many times as its multiplicity, so the
        /// output length is the sum of the multiplicities. Example: knots 0 and 1 with
        /// multiplicities 2 and 3 give 0, 0, 1, 1, 1.
        /// </summary>
        public static IList<double> GetExpandedKnots(IList<double> knots, IList<int> knotMultiplicities)
        {
            int count = 0;
            for (int i = 0; i < knotMultiplicities.Count; i++) {
                count += knotMultiplicities[i];
            }
            double[] result = new double[count];
            int position = 0;
            for (int i = 0; i < knots.Count; i++) {
                for (int j = 0; j < knotMultiplicities[i]; j++) {
                    result[position++] = knots[i];
                }
            }
            return result;
        }

        private static bool InterpolateSplineCurveInner(int k, IList<Point3D> points, Vector[] startDerivatives, Vector[] endDerivatives,
            IList<double> dataPointsParameters, bool periodic, ref double[] bSplineKnots,
            out Point3D[] bSplineControlPoints)
        {
            // For an open curve the n points are spread over n + k - 2 rows: the first point,
            // contactSpan derivative rows at the start, the interior points, contactSpan
            // derivative rows at the end, and the last point. For even k this fills every row.
            if (!periodic) {
                int n = points.Count;
                int augmentedN = n + k - 2;
                double[] augmentedParameters = new double[augmentedN];
                Point3D[] augmentedPoints = new Point3D[augmentedN];
                int[] contacts = new int[augmentedN];

                int contactSpan = k / 2 - 1;

                double startParameter = dataPointsParameters[0];
                double endParameter = dataPointsParameters[n - 1];

                // fill the start
                augmentedPoints[0] = points[0];
                augmentedParameters[0] = startParameter;
                for (int i = 0; i < contactSpan; i++) {
                    // A supplied derivative i asks for derivative order i + 1 to equal it; without
                    // one, the row asks for order i + 2 to be zero. Example: order 4 with no start
                    // derivative gives a zero second derivative at the start.
                    bool hasStartDerivative = i < startDerivatives.Length;
                    // Derivative vectors are stored as points offset from the origin because the
                    // right-hand side is an array of points.
                    Point3D point = hasStartDerivative ? Point3D.Origin + startDerivatives[i] : Point3D.Origin;
                    int contact = hasStartDerivative ? i + 1 : i + 2;
                    augmentedPoints[i + 1] = point;
                    augmentedParameters[i + 1] = startParameter;
                    contacts[i + 1] = contact;
                }

                // fill the middle
                for (int i = 1; i < n - 1; i++) {
                    int j = i + contactSpan;
                    augmentedPoints[j] = points[i];
                    augmentedParameters[j] = dataPointsParameters[i];
                }

                // fill the end
                for (int i = 0; i < contactSpan; i++) {
                    bool hasEndDerivative = i < endDerivatives.Length;
                    Point3D point = hasEndDerivative ? Point3D.Origin + endDerivatives[i] : Point3D.Origin;
                    int contact = hasEndDerivative ? i + 1 : i + 2;
                    // End derivative rows fill inward from the second-to-last row.
                    augmentedPoints[augmentedN - 2 - i] = point;
                    augmentedParameters[augmentedN - 2 - i] = endParameter;
                    contacts[augmentedN - 2 - i] = contact;
                }

                augmentedPoints[augmentedN - 1] = points[n - 1];
                augmentedParameters[augmentedN - 1] = endParameter;

                return InterpThrdBsplineClampedCurve(k, bSplineKnots, contacts, augmentedParameters, augmentedPoints, out bSplineControlPoints);
            }

            // ToArray copies the parameters and points, so the periodic solver's temporary change
            // to the last point does not reach the caller's list.
            return InterpThrdBsplinePeriodicCurve(k, dataPointsParameters.ToArray(), points.ToArray(), ref bSplineKnots, out bSplineControlPoints);
        }

        /// <summary>
        /// Creates a line-like NURBS segment from only two input points.
        /// Supports suggestion of up to 2 non-zero derivatives.
        /// 
        /// Min valid order is 2, but to satisfy both positional and
        /// directional suggestions, we want order 4.
        /// </summary>
        private static bool TryGetTwoPointSegment(
            Point3D startPoint, Point3D endPoint,
            Vector? startDerivative, Vector? endDerivative,
            int order,
            out NurbsData data,
            out IList<Point3D> controlPoints)
        {
            // Both knots carry a multiplicity equal to the order, which gives a single polynomial
            // segment whose end control points are the two endpoints; equal endpoints mark the
            // segment closed.
            var knots = new Knot[] {
                new Knot(0, order),
                new Knot(1, order) };
            data = new NurbsData(order, startPoint == endPoint, false, knots);
            // even orders satisfy both positional and direction suggestions
            if (order % 2 == 0) {
                // Only even orders are built here; odd orders fall through to the failure return.
                controlPoints = new Point3D[order];
                controlPoints[0] = startPoint;
                controlPoints[order - 1] = endPoint;

                int innerStartIndex = 1;
                int innerEndIndex = order - 1;
                if (startDerivative.HasValue && order > 2) {
                    // The first derivative at a segment end is (order - 1) times the difference of
                    // the two end control points, so the second control point is the start plus
                    // the derivative divided by order - 1; order 2 leaves no room and ignores
                    // derivatives.
                    controlPoints[1] = startPoint + startDerivative.Value / (double)(order - 1);
                    ++innerStartIndex;
                }
                if (endDerivative.HasValue && order > 2) {
                    controlPoints[order - 2] = endPoint - endDerivative.Value / (double)(order - 1);
                    --innerEndIndex;
                }
                // The remaining inner points are spaced evenly on the line from the last fixed
                // point before them to the first fixed point after them. Example: order 4 without
                // derivatives puts points 1 and 2 at one third and two thirds of the way from
                // start to end; with both derivatives the loop is empty.
                for (int i = innerStartIndex; i < innerEndIndex; i++) {
                    double weightedEnd = (i - innerStartIndex + 1) / (double)(innerEndIndex - innerStartIndex + 1);
                    double weightedStart = 1.0 - weightedEnd;
                    Point3D sp = controlPoints[innerStartIndex - 1];
                    Point3D ep = controlPoints[innerEndIndex];
                    controlPoints[i] = new Point3D(
                        sp.X * weightedStart + ep.X * weightedEnd,
                        sp.Y * weightedStart + ep.Y * weightedEnd,
                        sp.Z * weightedStart + ep.Z * weightedEnd);
                }
                return true;
            }
            // The non-short-circuit | runs both calls, so both out parameters are assigned, as the
            // language requires.
            return TryGetHelper.Failed(out data) | TryGetHelper.FailedList(out controlPoints);
        }

        public static bool InterpolateSplineCurve(int order, IList<Point3D> pointsIn,
            Vector[] startDerivatives, Vector[] endDerivatives, bool periodic,
            out NurbsData data, out IList<Point3D> controlPoints)
        {
            if (pointsIn.Count < 2)
                return TryGetHelper.Failed(out data) | TryGetHelper.FailedList(out controlPoints);

            // Two points with at most one derivative per end are tried as a direct segment first;
            // an odd order fails there and goes on to the general path.
            if (pointsIn.Count == 2
            && startDerivatives.Length <= 1 && endDerivatives.Length <= 1) {
                if (periodic) // can't be periodic without more points
                    return TryGetHelper.Failed(out data) | TryGetHelper.FailedList(out controlPoints);

                Point3D startPoint = pointsIn[0];
                Point3D endPoint = pointsIn[1];

                Vector? startDerivative = startDerivatives.Length == 1 ? startDerivatives[0] : default(Vector?);
                Vector? endDerivative = endDerivatives.Length == 1 ? endDerivatives[0] : default(Vector?);
                if (TryGetTwoPointSegment(startPoint, endPoint,
                    startDerivative, endDerivative, order,
                    out data, out controlPoints))
                    return true;
            }

            // Works on a copy so the caller's list is not changed; a periodic request appends the
            // first point when the list is not already closed.
            List<Point3D> points = new List<Point3D>(pointsIn);
            if (periodic && points[points.Count - 1] != points[0]) {
                // if asked to create a periodic curve, but we haven't already connected it,
                // duplicate the first point to the end
                points.Add(points[0]);
            }

            // Parameters are cumulative chord lengths scaled to end at 1. Example: points (0,0,0),
            // (3,0,0), (3,4,0) have lengths 3 and 4, which give 0, 3/7 and 1.
            List<double> parameters = new List<double>();
            parameters.Add(0);
            for (int i = 1; i < points.Count; i++) {
                parameters.Add(parameters[i - 1] + (points[i] - points[i - 1]).Magnitude);
            }

            int n = points.Count;
            for (int i = 0; i < n; i++) {
                parameters[i] /= parameters[n - 1];
            }

            // The open case adds order - 2 derivative rows; the periodic case adds two, which
            // equals order - 2 for order 4.
            int augmentedN = !periodic ? n + order - 2 : n + 2;
            // The knot array has augmentedN + order entries; the periodic solver may rewrite it
            // through the ref parameter before it is collapsed.
            double[] bSplineKnots = GetDefaultBSplineKnots(order, augmentedN, parameters);

            Point3D[] bSplineControlPoints;
            if (!InterpolateSplineCurveInner(order, points, startDerivatives, endDerivatives,
                parameters, periodic, ref bSplineKnots, out bSplineControlPoints)) {
                return TryGetHelper.Failed(out data) | TryGetHelper.FailedList(out controlPoints);
            }
            // Expanded knots are collapsed to distinct values with multiplicities for NurbsData,
            // which receives the periodic flag for both of its flags.
            Knot[] knots = GetUniqueKnots(bSplineKnots, KnotPrecision);
            data = new NurbsData(order, periodic, periodic, knots);
            controlPoints = bSplineControlPoints;
            return true;
        }

        /// <summary>
        /// Interpolates a grid with order 4 in both directions: each row of points is interpolated
        /// along the second index, the resulting control points are regrouped by column, and each
        /// column is interpolated along the first index, giving a tensor-product control net.
        /// </summary>
        public static bool InterpolateSplineSurface(Point3D[,] pointsIn,
            Pair<bool, bool> periodic, out NurbsData uData, out NurbsData vData,
            out Point3D[,] controlPoints)
        {
            // controlPoints is assigned first, so each failure return leaves it as an empty array.
            controlPoints = new Point3D[0, 0];
            if (pointsIn.GetLength(0) < 2 || pointsIn.GetLength(1) < 2)
                return TryGetHelper.Failed(out uData, out vData);

            // Remove duplicate points
            List<double> uKnots = new List<double>();
            List<double> vKnots = new List<double>();
            int points = 0;
            List<List<Point3D>> newPoints = new List<List<Point3D>>();
            for (int u = 0; u < pointsIn.GetLength(0); u++) {
                List<Point3D> row = new List<Point3D>();
                for (int v = 0; v < pointsIn.GetLength(1); v++) {
                    bool duplicate = false;
                    // Within a row, a point equal to its predecessor is dropped.
                    if (v > 0 && pointsIn[u, v] == pointsIn[u, v - 1]) duplicate = true;
                    if (!duplicate) row.Add(pointsIn[u, v]);
                }
                // periodic.Second closes each row by appending its first point when needed, and
                // every row must end up with the same count.
                if (periodic.Second && row[row.Count - 1] != row[0])
                    row.Add(row[0]);
                if (points == 0) points = row.Count;
                else if (points != row.Count) return TryGetHelper.Failed(out uData, out vData);
                if (newPoints.Count > 0) {
                    List<Point3D> lastRow = newPoints[newPoints.Count - 1];
                    bool match = false;
                    // A row whose first point equals that of the previous row must match it
                    // everywhere and is then skipped as a duplicate; a row whose first point
                    // differs must differ at every position, otherwise the whole interpolation
                    // fails.
                    for (int v = 0; v < points; v++) {
                        if (v == 0 && lastRow[v] == row[v]) match = true;
                        else if (match != (lastRow[v] == row[v])) return TryGetHelper.Failed(out uData, out vData);
                    }
                    if (match) continue;
                }
                newPoints.Add(row);
            }
            // periodic.First closes the grid by appending the first row when the last row differs
            // from it.
            if (periodic.First && !newPoints[0].SequenceEqual(newPoints[newPoints.Count - 1]))
                newPoints.Add(newPoints[0]);
            int uPoints = newPoints.Count;
            int vPoints = points;
            if (uPoints < 2 || vPoints < 2)
                return TryGetHelper.Failed(out uData, out vData);

            // Parameters along the first index use the mean distance between neighbouring rows,
            // scaled to end at 1; the second index uses the mean distance between neighbouring
            // columns in the same way.
            uKnots.Add(0.0);
            for (int u = 1; u < uPoints; u++) {
                double length = 0.0;
                for (int v = 0; v < vPoints; v++)
                    length += (newPoints[u][v] - newPoints[u - 1][v]).Magnitude;
                uKnots.Add(uKnots[u - 1] + length / vPoints);
            }
            for (int u = 0; u < uPoints; u++)
                uKnots[u] = uKnots[u] / uKnots[uPoints - 1];

            vKnots.Add(0.0);
            for (int v = 1; v < vPoints; v++) {
                double length = 0.0;
                for (int u = 0; u < uPoints; u++)
                    length += (newPoints[u][v] - newPoints[u][v - 1]).Magnitude;
                vKnots.Add(vKnots[v - 1] + length / uPoints);
            }
            for (int v = 0; v < vPoints; v++)
                vKnots[v] = vKnots[v] / vKnots[vPoints - 1];

            // Both counts add 2, the derivative rows that InterpolateSplineCurveInner adds for
            // order 4 in the open case and that the periodic case also uses.
            var numU = !periodic.First ? uPoints + 2 : uPoints + 2;
            var numV = !periodic.Second ? vPoints + 2 : vPoints + 2;
            double[] uBSplineKnots = GetDefaultBSplineKnots(4, numU, uKnots);
            double[] vBSplineKnots = GetDefaultBSplineKnots(4, numV, vKnots);

            List<List<Point3D>> vControlPoints = new List<List<Point3D>>();
            for (int v = 0; v < numV; ++v) {
                vControlPoints.Add(new List<Point3D>());
            }

            for (int u = 0; u < uPoints; u++) {
                Point3D[] row;
                // Each row yields numV control points, which are appended to the lists of their
                // columns; the knot array is passed by ref and shared by all rows.
                if (!InterpolateSplineCurveInner(4,
                    newPoints[u], new Vector[0], new Vector[0],
                    vKnots, periodic.Second, ref vBSplineKnots,
                    out row))
                    return TryGetHelper.Failed(out uData, out vData);
                for (int v = 0; v < numV; v++)
                    vControlPoints[v].Add(row[v]);
            }

            controlPoints = new Point3D[numU, numV];
            for (int v = 0; v < numV; v++) {
                Point3D[] column;
                // Each column of row control points is interpolated along the first index, giving
                // numU control points.
                if (!InterpolateSplineCurveInner(4, vControlPoints[v],
                    new Vector[0], new Vector[0], uKnots,
                    periodic.First, ref uBSplineKnots,
                    out column))
                    return TryGetHelper.Failed(out uData, out vData);
                for (int u = 0; u < numU; u++)
                    controlPoints[u, v] = column[u];
            }

            IList<Knot> uNewKnots = GetUniqueKnots(uBSplineKnots, KnotPrecision);
            Knot[] vNewKnots = GetUniqueKnots(vBSplineKnots, KnotPrecision);
            uData = new NurbsData(
                4,
                periodic.First,
                periodic.First,
                uNewKnots);
            vData = new NurbsData(
                4,
                periodic.Second,
                periodic.Second,
                vNewKnots);

            return true;
        }

        /// <summary>
        /// Scales the position vector by the weight, so the closure tests compare weighted
        /// coordinates.
        /// </summary>
        private static Vector HomogeneousPosition(ControlPoint p)
        {
            return p.Weight * (p.Position - Point3D.Origin);
        }

        /// <summary>
        /// For each first-index row, compares the first and last control points along the second
        /// index, and checks with IsSameAs whether the first leg and the last leg point the same
        /// way; any unequal end pair clears both flags and stops the scan. The results go to
        /// data.vClosed and data.vPeriodic, and the second loop does the same along the first index
        /// for each column, setting data.uClosed and data.uPeriodic.
        /// </summary>
        public static void SetPeriodicityConditions(NurbsSurfaceData data)
        {
            ControlPoint[,] controlPoints = data.ControlPoints;
            int uCount = controlPoints.GetLength(0);
            int vCount = controlPoints.GetLength(1);
            bool uClosed = true;
            bool uPeriodic = true;
            for (int u = 0; u < uCount; ++u) {
                Vector p0 = HomogeneousPosition(controlPoints[u, 0]);
                Vector p1 = HomogeneousPosition(controlPoints[u, 1]);
                Vector p2 = HomogeneousPosition(controlPoints[u, vCount - 2]);
                Vector pn = HomogeneousPosition(controlPoints[u, vCount - 1]);
                if (p0 != pn) {
                    uClosed = false;
                    uPeriodic = false;
                    break;
                }

                // Once one row fails the direction test the periodic flag stays false, while later
                // rows are still checked for closure.
                if (uPeriodic) {
                    if (!(p1 - p0).Direction.IsSameAs((pn - p2).Direction))
                        uPeriodic = false;
                }
            }
            data.vClosed = uClosed;
            data.vPeriodic = uPeriodic;

            bool vClosed = true;
            bool vPeriodic = true;
            for (int v = 0; v < vCount; ++v) {
                Vector p0 = HomogeneousPosition(controlPoints[0, v]);
                Vector p1 = HomogeneousPosition(controlPoints[1, v]);
                Vector p2 = HomogeneousPosition(controlPoints[uCount - 2, v]);
                Vector pn = HomogeneousPosition(controlPoints[uCount - 1, v]);
                if (p0 != pn) {
                    vClosed = false;
                    vPeriodic = false;
                    break;
                }

                if (vPeriodic) {
                    if (!(p1 - p0).Direction.IsSameAs((pn - p2).Direction))
                        vPeriodic = false;
                }
            }
            data.uClosed = vClosed;
            data.uPeriodic = vPeriodic;
        }

        /// <summary>
        /// Returns null if no degree raise was possible or needed
        /// </summary>
        private static NurbsData RaiseNurbsDataDegree(NurbsData data)
        {
            // Only degree 1 is handled: the first and last knots get multiplicity 4 and the order
            // becomes 4, while interior knots and the closed and periodic flags are kept.
            if (data.Degree != 1) return null;
            List<Knot> localKnots = new List<Knot>(data.Knots);
            localKnots[0] = new Knot(localKnots[0].Parameter, 4);
            localKnots[localKnots.Count - 1] = new Knot(localKnots[localKnots.Count - 1].Parameter, 4);
            return new NurbsData(4, data.IsClosed, data.IsPeriodic, localKnots);
        }

        /// <summary>
        /// For each requested direction of degree 1, the net gains two rows: a midpoint row after
        /// the first and another before the last, with positions and weights averaged. Example:
        /// rows P0, P1, P2 become P0, mid(P0, P1), P1, mid(P1, P2), P2. If the first direction
        /// cannot be raised the method returns without changing the net.
        /// </summary>
        public static void RaiseDegreeOneSurface(NurbsSurfaceData data, bool u, bool v)
        {
            if (!u && !v) return;
            ControlPoint[,] newPoints = data.ControlPoints;
            if (u) {
                NurbsData newData = RaiseNurbsDataDegree(data.UNurbsData);
                if (newData == null) return;
                data.UNurbsData = newData;
                ControlPoint[,] temp = new ControlPoint[data.uN + 2, data.vN];
                for (int i = 0; i < data.vN; i++) temp[0, i] = newPoints[0, i];
                for (int i = 0; i < data.vN; i++) {
                    ControlPoint first = newPoints[0, i];
                    ControlPoint second = newPoints[1, i];
                    temp[1, i] = new ControlPoint(
                        Point3D.GetMidPoint(first.Position, second.Position),
                        (first.Weight + second.Weight) / 2);
                }
                for (int i = 1; i < data.uN - 1; i++) {
                    for (int j = 0; j < data.vN; j++) temp[i + 1, j] = newPoints[i, j];
                }
                for (int i = 0; i < data.vN; i++) {
                    ControlPoint last = newPoints[data.uN - 2, i];
                    ControlPoint next = newPoints[data.uN - 1, i];
                    temp[data.uN, i] = new ControlPoint(
                        Point3D.GetMidPoint(last.Position, next.Position),
                        (last.Weight + next.Weight) / 2);
                }
                for (int i = 0; i < data.vN; i++) temp[data.uN + 1, i] = newPoints[data.uN - 1, i];
                newPoints = temp;
                // The two increments grow data.uN by two, matching the rows added.
                ++data.uN; ++data.uN;
            }
            if (v) {
                NurbsData newData = RaiseNurbsDataDegree(data.VNurbsData);
                // If the second direction cannot be raised, the net already widened along the
                // first is stored before returning.
                if (newData == null) { data.ControlPoints = newPoints; return; }
                data.VNurbsData = newData;
                ControlPoint[,] temp = new ControlPoint[data.uN, data.vN + 2];
                for (int i = 0; i < data.uN; i++) temp[i, 0] = newPoints[i, 0];
                for (int i = 0; i < data.uN; i++) {
                    ControlPoint first = newPoints[i, 0];
                    ControlPoint second = newPoints[i, 1];
                    temp[i, 1] = new ControlPoint(
                        Point3D.GetMidPoint(first.Position, second.Position),
                        (first.Weight + second.Weight) / 2);
                }
                for (int i = 1; i < data.vN - 1; i++) {
                    for (int j = 0; j < data.uN; j++) temp[j, i + 1] = newPoints[j, i];
                }
                for (int i = 0; i < data.uN; i++) {
                    ControlPoint last = newPoints[i, data.vN - 2];
                    ControlPoint next = newPoints[i, data.vN - 1];
                    temp[i, data.vN] = new ControlPoint(
                        Point3D.GetMidPoint(last.Position, next.Position),
                        (last.Weight + next.Weight) / 2);
                }
                for (int i = 0; i < data.uN; i++) temp[i, data.vN + 1] = newPoints[i, data.vN - 1];
                newPoints = temp;
                ++data.vN; ++data.vN;
            }
            // The new net is stored only here, so data.ControlPoints is replaced once, after both
            // directions are handled.
            data.ControlPoints = newPoints;
        }
        #endregion
        #endregion
    }
}
