namespace OblaLio.Api.V23 {
	/// <summary>
	/// A null visibility means no value is set, so IsVisible gives the resolved result instead.
	/// </summary>
	public interface IHasVisibility : IDocObject {
        IHasLayer Master { get; }

        bool? GetVisibility(IAppearanceContext context);
        void SetVisibility(IAppearanceContext context, bool? visible);
        /// <summary>
        /// Whether the object is shown in the context; with no context (null, the form add-ins call
        /// as IsVisible()), as it is shown with no visual overrides.
        /// </summary>
        bool IsVisible(IAppearanceContext context = null);
    }
}
