using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What the move-sketch-plane command and the sketch plane script helpers ask of a window's
    /// section plane.
    /// </summary>
    public static class SectionPlaneHelper
    {
        /// <summary>
        /// Whether the window shows a section plane that can be picked and moved.
        /// </summary>
        public static bool SelectSectionPlaneAvailable(IInteractionWindow window)
        {
            return window != null && window.ShowSection && window.SectionPlane != null;
        }

        /// <summary>
        /// The datum that stands for the window's section plane while it is moved: an implicit
        /// section datum on the section plane in the window's root part. Null when the window
        /// shows no section or has no root part.
        /// </summary>
        public static IDatum GetSectionDatumForTransform(IInteractionWindow window)
        {
            if (!SelectSectionPlaneAvailable(window))
                return null;
            IPart part = window.RootPart;
            if (part == null)
                return null;
            return ImplicitSectionDatum.Create(part, window.SectionPlane);
        }
    }
}
