using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// One step of dragging a size handle of notes (and other annotations with a text box): the
    /// handle moves by the translation, given in model coordinates, and each annotation's box
    /// takes the new width (handles on the left or right) and height (handles on the top or
    /// bottom). A size that would not be positive leaves the annotation as it is.
    /// </summary>
    public class ResizeNoteCommand : ICommand
    {
        private readonly Vector translation;
        private readonly TextControlHandle handle;
        private readonly ICollection<IAnnotation> annotations;

        public ResizeNoteCommand(Vector translation, TextControlHandle handle, ICollection<IAnnotation> annotations)
        {
            Argument.IsNotNull("annotations", annotations);
            this.translation = translation;
            this.handle = handle;
            this.annotations = annotations;
        }

        /// <summary>The translation the handle moves by.</summary>
        public Vector Translation
        {
            get { return translation; }
        }

        /// <summary>The handle dragged.</summary>
        public TextControlHandle Handle
        {
            get { return handle; }
        }

        /// <summary>The annotations resized.</summary>
        public ICollection<IAnnotation> Annotations
        {
            get { return annotations; }
        }

        /// <summary>
        /// The width and height an annotation takes when the handle moves by vector (model
        /// coordinates). width comes in as the width to start from and goes out as the new one;
        /// height likewise, where a height not above zero starts from the annotation's own
        /// height. supportDynamicResizing is true when only the width changes, so the text
        /// reflows as the box is dragged. False when the handle is no size handle or a size would
        /// not be positive.
        /// </summary>
        public static bool GetNewWidthAndHeight(IAnnotation annotation, Vector vector, TextControlHandle handle,
            ref double width, ref double height, out bool supportDynamicResizing)
        {
            supportDynamicResizing = false;
            if (annotation == null)
                return false;

            bool left = handle == TextControlHandle.Left || handle == TextControlHandle.TopLeft || handle == TextControlHandle.BottomLeft;
            bool right = handle == TextControlHandle.Right || handle == TextControlHandle.TopRight || handle == TextControlHandle.BottomRight;
            bool top = handle == TextControlHandle.Top || handle == TextControlHandle.TopLeft || handle == TextControlHandle.TopRight;
            bool bottom = handle == TextControlHandle.Bottom || handle == TextControlHandle.BottomLeft || handle == TextControlHandle.BottomRight;
            if (!left && !right && !top && !bottom)
                return false;

            Vector local = annotation.TransformFromModel * vector;
            double newWidth = width;
            if (right)
                newWidth += local.X;
            else if (left)
                newWidth -= local.X;

            double newHeight = height > 0 ? height : annotation.Height;
            if (top)
                newHeight += local.Y;
            else if (bottom)
                newHeight -= local.Y;

            if (newWidth <= Accuracy.LinearResolution || newHeight <= Accuracy.LinearResolution)
                return false;

            width = newWidth;
            height = newHeight;
            supportDynamicResizing = !top && !bottom;
            return true;
        }

        public virtual string Name
        {
            get { return "Resize Note"; }
        }

        public virtual void Prepare()
        {
        }

        public virtual void Apply()
        {
            bool changesHeight = handle != TextControlHandle.Left && handle != TextControlHandle.Right;
            foreach (IAnnotation annotation in annotations)
            {
                if (annotation == null || annotation.IsDeleted)
                    continue;
                double width = annotation.Width;
                double height = annotation.Height;
                bool supportDynamicResizing;
                if (!GetNewWidthAndHeight(annotation, translation, handle, ref width, ref height, out supportDynamicResizing))
                    continue;
                annotation.Width = width;
                if (changesHeight)
                    annotation.Height = height;
            }
        }

        public virtual void Complete()
        {
        }

        public virtual void Finally(bool succeeded)
        {
        }

        public virtual bool IsAborted
        {
            get { return false; }
        }
    }
}
