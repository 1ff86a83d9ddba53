using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// CanSuppress should be checked before IsSuppressed is set.
	/// </summary>
	public interface IHasSuppressState {
		bool IsSuppressed { get; set; }
        bool CanSuppress { get; }
	}
}
