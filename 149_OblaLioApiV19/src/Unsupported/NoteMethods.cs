using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// This is an unsupported API that may change in the future.
    /// Provides custom methods for working with <see cref="Note">Notes</see> in the view.
    /// </summary>
    public class NoteMethods
    {
        /// <summary>
        /// Created lazily by Static and reused for every later call.
        /// </summary>
        private static UnsupportedNoteMethodsStatic factory;
        private static UnsupportedNoteMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedNoteMethodsStatic>()); }
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Indicates whether the annotation plane is visible.
        /// </summary>
        public static bool HideAnnotationPlane
        {
            // When true, the annotation plane is hidden, so the summary's "visible" wording reads
            // opposite to the value.
            get { return Static.HideAnnotationPlane; }
            set { Static.HideAnnotationPlane = value; }
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Gets the OverrideSelectionBox or computes the selection box.
        /// </summary>
        public static BoxUV GetSelectionBox(INote note)
        {
            return Static.GetSelectionBox(note);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Gets the overridden bounding box for the note, or null if it is not overridden.
        /// </summary>
        public static BoxUV? GetOverrideSelectionBox(INote note)
        {
            return Static.GetOverrideSelectionBox(note);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Sets the override for the bounding box of the note. 
        /// </summary>
        public static void SetOverrideSelectionBox(INote note, BoxUV? box)
        {
            // Passing null clears the override, so GetSelectionBox goes back to computing the box.
            Static.SetOverrideSelectionBox(note, box);
        }
    }
}
