using ScriptFoundation.Source;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// Objects with a name that can be read and changed.
	/// </summary>
	public interface IHasName {
        [ScriptIntellisenseUsage(UsageFilter.Developer)]
        string Name { get; set; }    
    }
}
