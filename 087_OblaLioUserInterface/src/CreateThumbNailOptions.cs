/*
 * Nine bool switches for a thumbnail. A default-constructed value has every one false, so each
 * wanted item must be set true.
 */
namespace OblaLio.UserInterface
{
    public struct CreateThumbNailOptions
    {
        public bool KeepScale;
        public bool DrawSelection;
        public bool ShowToolGraphics;
        public bool ShowDatums;
        public bool TransparentBack;
        public bool ShowPhysicsMarkers;
        public bool ShowOrientation;
        public bool ShowOverlays;
        public bool ShowSketchConstraintsMarkers;
    }
}
