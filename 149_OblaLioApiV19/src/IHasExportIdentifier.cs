/*
 * Exposes a read-only string ExportIdentifier for objects that implement it.
 */
namespace OblaLio.Api.V19 {
	public interface IHasExportIdentifier {
		string ExportIdentifier { get; }
	}
}
