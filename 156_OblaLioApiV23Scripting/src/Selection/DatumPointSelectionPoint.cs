/*
 * Gives a selection point for a datum point, with no parameters, whose Point is the datum's
 * Position.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
	public class DatumPointSelectionPoint : SelectionPoint
	{
		private readonly IDatumPoint _point;

		internal DatumPointSelectionPoint(IDatumPoint point) : base(point, new double?[0])
		{
			_point = point;
		}

		public override Geometry.Point Point
		{
			get
			{
				return _point.Position;
			}
		}
	}
}
