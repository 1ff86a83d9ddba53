namespace OblaLio.Api.V23 {
	/// <summary>
	/// DefaultVisibility is null when the object has no visibility of its own to fall back to.
	/// </summary>
	public interface IHasLayer : IDocObject {
        bool? DefaultVisibility { get; }
        Layer Layer { get; set; }
    }
}
