/*
 * Point kind: start, end, mid or center, or None for no point.
 */
namespace OblaLio.Api.V19
{
	public enum PointType
	{
		StartPoint,
		EndPoint,
		MidPoint,
		Center,
		None
	}
}
