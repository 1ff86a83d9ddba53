namespace OblaLio.Api.V23 {
	/// <summary>
	/// A null visibility means no value is set, so IsVisible gives the resolved result instead.
	/// </summary>
	public interface IHasVisibility : IDocObject {
        IHasLayer Master { get; }

        bool? GetVisibility(IAppearanceContext context);
        void SetVisibility(IAppearanceContext context, bool? visible);
        bool IsVisible(IAppearanceContext context);
    }
}
