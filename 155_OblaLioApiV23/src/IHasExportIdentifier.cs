namespace OblaLio.Api.V23 {
	/// <summary>
	/// An identifier used when the object is exported.
	/// </summary>
	public interface IHasExportIdentifier {
		string ExportIdentifier { get; }
	}
}
