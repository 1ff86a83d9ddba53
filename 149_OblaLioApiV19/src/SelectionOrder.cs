/*
 * Selection ordering: force the top item, or order by distance.
 */
namespace OblaLio.Api.V19
{
	public enum SelectionOrder { ForceTop, ByDistance }
}
