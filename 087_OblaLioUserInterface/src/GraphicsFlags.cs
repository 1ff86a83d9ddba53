using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What a graphics snapshot (RenderList.GetLiveReviewGraphics, GetWebLinkGraphics) holds
    /// besides its facets; written as an Int32 after the header.
    /// </summary>
    [Flags]
    public enum GraphicsFlags
    {
        None = 0,
        HasNames = 1,
        HasCurves = 2,
        Incremental = 4,
        HasProjection = 8,
        HasMarkup = 16,
        Drag = 32,
        HasAmiMeshing = 64,
    }
}
