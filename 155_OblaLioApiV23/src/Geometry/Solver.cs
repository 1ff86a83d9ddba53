using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Finds an input whose output compares equal to the goal. It steps from the guess until the
    /// output passes the goal, then bisects that bracket.
    /// </summary>
    internal static class Solver
    {
        public delegate bool TryGetOutput(double input, out double output);

        /// <summary>
        /// Assumes the output grows with the input. compareOutputs must return exactly -1, 0 or 1,
        /// or the loops stop early or never end. A failed evaluation aborts with false, and input
        /// then holds the last value tried.
        /// </summary>
        public static bool FindSolution(double inputGuess, double inputStepSize, double outputGoal, Comparison<double> compareOutputs, TryGetOutput tryGetOutput, out double input)
        {
            input = inputGuess;
            double output;
            if (!tryGetOutput(input, out output))
                return false;
            int comparison = compareOutputs(output, outputGoal);
            double low;
            double high;
            // Below the goal: step upward until the output reaches or passes it. For example, with
            // guess 0 and step 1, if the goal is first passed at 3, bisection runs over [2, 3].
            if (comparison == -1)
            {
                do
                {
                    low = input;
                    input = input + inputStepSize;
                    if (!tryGetOutput(input, out output))
                        return false;
                    comparison = compareOutputs(output, outputGoal);
                    if (comparison == 0)
                        return true;
                }
                while (comparison < 0);
                high = input;
            }
            else if (comparison == 1)
            {
                do
                {
                    high = input;
                    input = input - inputStepSize;
                    if (!tryGetOutput(input, out output))
                        return false;
                    comparison = compareOutputs(output, outputGoal);
                    if (comparison == 0)
                        return true;
                }
                while (comparison > 0);
                low = input;
            }
            else
            {
                return true;
            }

            // Ends only when an output compares equal. With a coarse comparison tolerance this may
            // take many halvings.
            while (true)
            {
                input = (low + high) / 2.0;
                if (!tryGetOutput(input, out output))
                    return false;
                switch (compareOutputs(output, outputGoal))
                {
                    case 0:
                        return true;
                    case -1:
                        low = input;
                        break;
                    case 1:
                        high = input;
                        break;
                }
            }
        }
    }
}
