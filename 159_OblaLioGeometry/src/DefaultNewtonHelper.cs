/*
 * Base for INewtonHelper implementations: subclasses supply Calculate, and the defaults give one
 * domain guess, 25 iterations and Newton.LegacyGetMultiplier step multipliers.
 */
namespace OblaLio.Geometry
{
	public abstract class DefaultNewtonHelper : INewtonHelper
	{
		public abstract void Calculate(double[] x, double[] fvec, double[,] fjac);

		public virtual int GuessDomain(int variable, out double start, out double end)
		{
			start = end = 0;
			return 1;
		}

		public virtual int MaxIteration
		{
			get { return 25; }
		}

		public virtual double GetMultiplier(int iteration)
		{
			return Newton.LegacyGetMultiplier(iteration);
		}
	}
}
