/*
 * Declares an index lookup and a deleted check for one transient geometry, plus a delete call that
 * takes no geometry argument.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Api.V23.Modeler;

	public interface ITransientGeometryManager
	{
		int GetIndex(TransientGeometryBase geometry);
		bool IsTransientGeometryDeleted(TransientGeometryBase geometry);
		void DeleteTransientGeometry();
	}
}
