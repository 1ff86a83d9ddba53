/*
 * Carries the iteration number the solvers pass to OnNewtonIterationEvent; Newton counts from zero
 * and LMSolve from one.
 */
using System;

namespace OblaLio.Geometry
{
	public class NewtonIterationEventArgs : EventArgs
	{
		private int iterationNumber;

		public NewtonIterationEventArgs(int iterationNumber)
		{
			this.iterationNumber = iterationNumber;
		}

		public int IterationNumber
		{
			get { return iterationNumber; }
		}
	}
}
