/*
 * Pickbox object kind: single, mixed or default.
 */
namespace OblaLio.Api.V19
{
	public enum PickboxObjectType { Single, Mixed, Default }
}
