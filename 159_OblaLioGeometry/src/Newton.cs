using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Summary description for Newton.
	/// </summary>
	public class Newton
	{
		#region Constants
		private const double ConvergenceMeasure = 1e-9;
		private const double AcceptableSingularity = 1e-9;
		private const double DivergenceRatio = 1e2;
		#endregion

		public static NewtonResult Solve(INewtonHelper userObject, double[] guess)
		{
			// Works on a copy of guess. If the first attempt fails within four iterations, it
			// restarts once from the scanned guess. guess receives the last iterate even when the
			// result is not NewtonConverged.
			int length = guess.Length;

			double[] temp = new double[length];
			Array.Copy(guess, temp, length);

			int iteration;
			NewtonResult result = SolveInternal(userObject, temp, out iteration);
			if (result != NewtonResult.NewtonConverged && iteration < 4) {
				Array.Copy(guess, temp, length);
				if (BetterGuess(userObject, temp)) 
				{
					result = SolveInternal(userObject, temp, out iteration);
				}
			}

			Array.Copy(temp, guess, length);
			return result;
		}

		private static bool BetterGuess(INewtonHelper userObject, double[] x) {
			// Scans each variable on its own over GuessDomain's evenly spaced values, holding the
			// others at x. It keeps the sample with the smallest sum of |f|; for example, start 0,
			// end 1 and 5 guesses try 0, 0.25, 0.5, 0.75 and 1.
			int n = x.Length;

			double [] newGuess = new double[n];
			double[] fvec = new double [n];
			double[] bestGuess = new double[n];
			double[,] fjac = new double[n,n];

			// Check the initial guess
			userObject.Calculate(x, fvec, fjac);
			double measure = GetMeasure(n, fvec);
			// Starting above measure lets any sample be recorded, but x changes only if one beats
			// measure strictly.
			double best = measure+1;
			
			for (int i = 0; i < n; i++) 
			{
				double start, end;
				int guesses = userObject.GuessDomain(i, out start, out end);

				// Fewer than two guesses leaves the variable unscanned and avoids dividing by zero
				// in the interval.
				if (guesses >= 2) 
				{
					Array.Copy(x, newGuess, n);
					double interval = (end-start)/(guesses-1);
					for (int j = 0; j < guesses; j++) 
					{
						newGuess[i] = start+j*interval;
						userObject.Calculate(newGuess, fvec, fjac);
						double current = GetMeasure(n, fvec);
						if (current < best) 
						{
							Array.Copy(newGuess, bestGuess, n);
							best = current;
						}
					}
				}
			}

			if (best < measure)
				Array.Copy(bestGuess, x, n);
			return (best < measure);
		}

		private static NewtonResult SolveInternal(INewtonHelper userObject, double[] x, out int iteration) 
		{
			int order = x.Length;

			double[] deltas = new double [order];
			double[] fvec = new double [order];
			double[,] fjac = new double [order, order];
			double previous = 0;
			double measure = 0;

			iteration = 0;
			while (iteration < userObject.MaxIteration) 
			{
				userObject.Calculate(x, fvec, fjac);
				
				// if any of the evaluation routines returns NaN
				// we know we've diverged
				if (!IsValid(fvec) || !IsValid(fjac)) 
				{
					return NewtonResult.NewtonDiverged;
				}

				// Before bailing on an iteration, let the user know that
				// progress is only being made so we don't time out....
				ILargeNewtonHelper userLargeObject = userObject as ILargeNewtonHelper;
				if (userLargeObject != null)
				{
					NewtonIterationEventArgs args = new NewtonIterationEventArgs(iteration);
					userLargeObject.OnNewtonIterationEvent(args);
				}

				measure = GetMeasure(order, fvec);

				// The first residual is the reference. Any later one more than 100 times larger
				// ends the solve as diverged.
				if (iteration == 0) 
				{
					previous = measure;
				} 
				else if (measure > previous * DivergenceRatio) 
				{
					// we've got no hope of finding a solution like this, diverged!
					return NewtonResult.NewtonDiverged;
				}

				int[] index;
				// Ludcmp overwrites fjac; Calculate refills it at the top of each iteration.
				bool success = Ludcmp.Execute(fjac, out index);
				
				if (!success) 
				{
					// either we diverged or we've hit one of the singularities
					if (measure < AcceptableSingularity) 
					{
						// close enough to a solution that we'll take the singularity
						return NewtonResult.NewtonConverged;
					} 
					else 
					{
						// we seem to have hit an unacceptable singularity
						return NewtonResult.NewtonSingular;
					}
				}
				
				Array.Copy(fvec, deltas, order);
				// Solves J * delta = f, so subtracting delta is the Newton step.
				Lubksb.Solve(fjac, index, deltas);
				if (!IsValid(deltas)) 
				{
					return NewtonResult.NewtonDiverged;
				}
				
				// step length is 1 unless overridden by the helper object
				double mult = userObject.GetMultiplier(iteration);

				for (int i = 0; i < order; i++) 
				{
					x[i] -= mult*deltas[i];
				}
				
				// check for convergence
				if (measure < ConvergenceMeasure && mult > 0.99) 
				{
					// measure is the residual before the step just taken. Damped steps (mult <=
					// 0.99) never end the loop.
					return NewtonResult.NewtonConverged;
				}
				iteration++;
			}
		
			return NewtonResult.NewtonDiverged;
		}

		/// <summary>
		/// Steps are damped to 0.5, then 0.75, and full after that.
		/// </summary>
		public static double LegacyGetMultiplier(int iteration)
		{
			switch (iteration)
			{
				case 1:
					return 0.75;
				case 0:
					return 0.5;
				default:
					return 1.0;
			}
		}

		/// <summary>
		/// Sum of absolute residuals (L1 norm).
		/// </summary>
		private static double GetMeasure(int order, double[] fvec)
		{
			double sum = 0;
			for (int i = 0; i < order; i++) 
			{
				sum += Math.Abs(fvec[i]);
			}
			return sum;
		}

		/// <summary>
		/// Also rejects finite values whose magnitude exceeds Accuracy.MaxDouble.
		/// </summary>
		private static bool IsValid(double[] array) 
		{
			foreach (double d in array) {
				if (Double.IsInfinity(d) || Double.IsNaN(d) || (Math.Abs(d) > Accuracy.MaxDouble)) 
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsValid(double[,] array)
		{
			foreach(double d in array) {
				if (Double.IsInfinity(d) || Double.IsNaN(d) || (Math.Abs(d) > Accuracy.MaxDouble)) 
				{
					return false;
				}
			}
			return true;
		}
	}
}
