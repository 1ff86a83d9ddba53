using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the lock button on a <c>UITextBox</c>.
    /// </summary>
    public class UITextBoxLockButton : MoveableUIObject
    {
        /// <summary>
        /// The width in pixels of the lock button.  Same as the width of the image that should
        /// appear in it.
        /// </summary>
        public static int Width = 18;
        /// <summary>
        /// The resource name of the image that should show when the field is locked.
        /// </summary>
        public static string Locked = "OblaLio.Resources.LockOn.png";
        /// <summary>
        /// The resource name of the image that should show when the field is unlocked.
        /// </summary>
        public static string Unlocked = "OblaLio.Resources.LockOff.png";

        /// <summary>
        /// Creates a new Lock button.
        /// </summary>
        /// <param name="parent">The parent of this button.</param>
        public UITextBoxLockButton(UITextBoxObject parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Performs gross hit detection.  For this kind of <c>UIObject</c>, it is usually better
        /// to just return the results of <see cref="UIObject.GetFirstHit"/>.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns>The SelectionHit, or SelectionHit.Empty.</returns>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // This button is never hit itself; its clicks arrive through the owning text box's hit
            // logic.
            return SelectionHit.Empty; // Assume that the UITextBox has already been hit.
        }

        /// <summary>
        /// Renders the lock button.  The rendering is actually done by the
        /// UITextBoxObject parent.
        /// </summary>
        /// <param name="render">A renderer to call with rendering operations.</param>
        /// <param name="pixelSize">The size of one screen pixel at the location of the object.</param>
        /// <param name="highLight">Whether the object should be drawn in the highlight color.</param>
        /// <returns>Always false, because the rendering is done by the parent object</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Drawing is done by the owning UITextBoxObject, so this object emits nothing of its
            // own.
            return false;
        }
    }
}
