/*
 * Stores a CircleEvaluation as its circle's transfer object plus the parameter, and rebuilds an
 * equivalent evaluation with ToCircleEvaluation.
 */
namespace OblaLio.Geometry
{
	public struct PICircleEvaluation
	{
		private PICurve circle;

		private double param;

		public PICircleEvaluation(CircleEvaluation other)
		{
			// The cast throws InvalidCastException unless the evaluation's circle is a Circle.
			this.circle = ((Circle)other.Circle).GetTransferObject();
			this.param = other.Param;
		}

		public CircleEvaluation ToCircleEvaluation()
		{
			return new CircleEvaluation(circle.ToCircle(), param);
		}
	}
}
