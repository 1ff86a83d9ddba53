using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Bit values, so kinds can be combined, such as BodyDisplays | RenderList, which is 5.
    /// </summary>
    public enum GetGraphicsType
    {
        /// <summary>
        /// Return the IGraphics instances from IBodyDisplay.
        /// </summary>
        BodyDisplays = 1,
        WebViewerLinkV2 = BodyDisplays | CurveDisplays | RenderList,
        /// <summary>
        /// Return the IGraphics instances from ICurveDisplay.
        /// </summary>
        CurveDisplays = 1 << 1,
        /// <summary>
        /// Return the IGraphics instances from RenderList.
        /// </summary>
        RenderList = 1 << 2,
        /// <summary>
        /// Everything, for the first graphics a live review session is set up with.
        /// </summary>
        SetupLiveReview = BodyDisplays | CurveDisplays | RenderList,
        /// <summary>
        /// Every kind: body displays, curve displays and the render list.
        /// </summary>
        Full = BodyDisplays | CurveDisplays | RenderList
    }
}
