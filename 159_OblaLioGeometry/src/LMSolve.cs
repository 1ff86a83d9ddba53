using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Summary description for LMSolve.
	/// </summary>
	public class LMSolve
	{
		/// <summary>
		/// Each FindLMStep call returns one accepted step, and lambda carries the damping from step
		/// to step. Running out of MaxIteration is reported as NewtonDiverged.
		/// </summary>
		public static NewtonResult Solve(ILargeNewtonHelper userObject, NVector guess, out NVector output)
		{
			int count = 0;

			// lambda is the measure used by Levenberg-Marquardt. It will be intialized
			double lambda = -1;

			while (true)
			{
				count++;
				NewtonResult newton = FindLMStep(userObject, guess, out output, ref lambda);

				// The event is raised after every step, counting from 1, before the result is
				// checked.
				NewtonIterationEventArgs e = new NewtonIterationEventArgs(count);
				userObject.OnNewtonIterationEvent(e);

				if (newton != NewtonResult.NewtonContinue) 
				{
					return newton; 
				}

				if (count >= userObject.MaxIteration) 
				{
					return NewtonResult.NewtonDiverged;
				}

				guess = output;
			}
		}

		private static NewtonResult FindLMStep(ILargeNewtonHelper helper, NVector guess, out NVector output, ref double l) 
		{
			// initial value for l (as a proportion of the diagonal of JtJ
			const double Factor = 1.0E-3;

			// rate at which l is increased if step rejected
			double v = 2;

			double r = 0;
			int counter = 0;

			double [ ] fvec = new double[helper.OutputSize];
			double [ , ] fjac = new double[helper.OutputSize, helper.InputSize];
			NVector p = new NVector(helper.InputSize);
			NewtonResult result = NewtonResult.NewtonContinue;

			output = null;

			// Retries with heavier damping until the gain ratio r is positive. Each retry
			// multiplies l by v and doubles v, so l grows by 2, 4, 8 and so on. After eleven
			// rejected trials the step is reported as diverged.
			while (r <= 0) 
			{
				if (counter > 0) 
				{
					l *= v;
					v *= 2;
				}

				if (counter > 10) {
					return NewtonResult.NewtonDiverged;
				}

				helper.Calculate(guess, fvec, fjac);

				NMatrix aMatrix = new NMatrix(fjac);
				NMatrix jtj = aMatrix.Transpose * aMatrix;

				// scale Factor by diagonal of JtJ if we haven't already
				if (l == -1) 
				{
					double maxJtJ = double.NegativeInfinity;
					for (int i = 0; i < guess.Count; i++) 
					{
						if (jtj[i, i] > maxJtJ) maxJtJ = jtj[i, i];
					}
					// Initial damping is 1e-3 times the largest diagonal entry of JtJ, for example
					// 1e-3 * 400 = 0.4.
					l = Factor * maxJtJ;
				}

				NVector b = -new NVector(fvec);

				// Solves (JtJ + l*I) p = -Jt*f. Ludcmp overwrites dampedHessian with its LU
				// factors, which Lubksb then uses.
				double[,] dampedHessian = jtj + l * NMatrix.Identity(guess.Count);

				// find LU decomposition
				int[] indx;
				bool success = Ludcmp.Execute(dampedHessian, out indx);

				if (!success) 
				{
					return NewtonResult.NewtonSingular;
				}

				NVector gradient = (NVector)(aMatrix.Transpose * (NMatrix)b);
				double[] x = (double[])gradient;

				// solve for p
				Lubksb.Solve(dampedHessian, indx, x);
				p = new NVector(x);

				helper.Calculate(guess+p, fvec, fjac);
				NVector fnew = -new NVector(fvec);
				// Gain ratio: the actual drop in |f|^2 over the drop predicted by the linear
				// model.
				r = (b.MagnitudeSquared - fnew.MagnitudeSquared) / (
					(((NMatrix)p).Transpose * (NMatrix)(l*p+gradient))[0,0]);
				counter++;
			}

			// On acceptance, l is scaled by max(1/3, 1 - (2r-1)^3). r = 1 gives 1/3, r = 0.5
			// leaves l unchanged, and r near 0 almost doubles it.
			l = l * Math.Max(1.0 / 3.0, 1 - (2.0 * r - 1) * (2.0 * r - 1) * (2.0 * r - 1));

			double[] newGuess = (double[]) guess;
			bool moved = false;
			for (int i = 0; i < guess.Count; i++)
			{
				moved |= newGuess[i] + p[i] != newGuess[i];
				newGuess[i] += p[i];
			}

			// Converged once the accepted step no longer changes the guess.
			if (!moved)
			{
				result = NewtonResult.NewtonConverged;
			}

			output = new NVector(newGuess);

			return result;
		}
	}
}
