/*
 * Stores a line evaluation as a PICurve and a parameter; ToLineEvaluation rebuilds it on a new
 * Line.
 */
namespace OblaLio.Geometry
{
	public struct PILineEvaluation
	{
		private PICurve PILine;

		private double param;

		public PILineEvaluation(LineEvaluation other)
		{
			PILine = ((Line)other.Line).GetTransferObject();
			param = other.Param;
		}

		public LineEvaluation ToLineEvaluation()
		{
			return new LineEvaluation(PILine.ToLine(), param);
		}
	}
}
