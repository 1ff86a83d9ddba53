/*
 * Stores an ellipse evaluation as a PICurve and a parameter; the constructor casts the evaluated
 * ellipse to Ellipse.
 */
namespace OblaLio.Geometry
{
	public struct PIEllipseEvaluation
	{
		private PICurve ellipse;

		private double param;

		public PIEllipseEvaluation(EllipseEvaluation other)
		{
			ellipse = ((Ellipse)other.Ellipse).GetTransferObject();
			param = other.Param;
		}

		public EllipseEvaluation ToEllipseEvaluation()
		{
			return new EllipseEvaluation(ellipse.ToEllipse(), param);
		}
	}
}
