namespace OblaLio.Api.V17
{
    /// <summary>
    /// An object whose visibility can be set per appearance context (as V19's); its layer comes
    /// from its master.
    /// </summary>
    public interface IHasVisibility : IDocObject
    {
        IHasLayer Master { get; }

        bool? GetVisibility(IAppearanceContext context);

        void SetVisibility(IAppearanceContext context, bool? visible);

        bool IsVisible(IAppearanceContext context);
    }
}
