using System.Windows.Forms;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for annotations mouse and keyboard handling.
    /// </summary>
    internal abstract class AnnotationsEditInteractionHandler : AbstractInteractionHandler, IAnnotationsEditInteractionHandler
    {
        #region IKeyboardHandler members.
        /// <summary>
        /// The current selection within the handler.
        /// </summary>
        public abstract bool HasSelection { get; }

        /// <summary>
        /// Does the control have focus?
        /// </summary>
        public abstract bool HasClipboard { get; }

        /// <summary>
        /// Copy the selected text to the clipboard.
        /// </summary>
        public abstract void CopyToClipboard();

        /// <summary>
        /// Cut the selected text to the clipboard.
        /// </summary>
        public abstract void CutToClipboard();

        /// <summary>
        /// Update the clipboard with the current content.
        /// </summary>
        public abstract void PasteFromClipboard();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationsEditInteractionHandler"/> class.
        /// </summary>
        public AnnotationsEditInteractionHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Per-instance flag so the auto scale runs only on the first enable of this handler.
        /// </summary>
        bool calledAutoScale = false;
        /// <summary>
        /// Gets or sets whether or not the handler is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            
            set
            {
                // Repeated sets of the same value do nothing, so the toolbar is not closed twice.
                if (value == this.IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                if (!value)
                {
                    // Disabling closes the mini toolbar tied to this handler.
                    this.Window.CloseMiniToolbar();
                }

                if (value && !calledAutoScale)
                {
                    // Journalled so the first-enable rescale is recorded along with other
                    // commands.
                    OblaLio.Commands.Autoscale3DWindowCommand.JournalInvoke(Window);
                    calledAutoScale = true;
                }
            }
        }

        #region IAnnotationsEditInteractionHandler
        /// <summary>
        /// Processes the escape key.
        /// </summary>
        /// <returns></returns>
        public virtual bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Gets and sets the font of a selection
        /// </summary>
        /// <returns>Font properties of the selection</returns>
        public virtual IFontProperties SelectionFontProperties
        {
            get { return new OblaLio.Annotations.FontProperties(); }
            set { }
        }

        /// <summary>
        /// Gets and sets the paragraph alignment of paragraphs
        /// </summary>
        public virtual IParagraphProperties SelectionParagraphProperties
        {
            get { return new OblaLio.Annotations.ParagraphProperties(); }
            set { }
        }

        public virtual void IncrementSelectionWidthFactor(double increment)
        {

        }
        #endregion

        #region IMouseHandler
        /// <summary>
        /// Mouse Down Handler
        /// </summary>
        /// <param name="eventArgs">mouse event arguments</param>
        /// <param name="cursorRay">ray at the cursor location</param>
        public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Mouse Move Handler
        /// </summary>
        /// <param name="eventArgs">mouse event arguments</param>
        /// <param name="cursorRay">ray at the cursor location</param>                
        public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {            
        }

        /// <summary>
        /// Mouse Up Handler
        /// </summary>
        /// <param name="eventArgs">mouse event arguments</param>
        /// <param name="cursorRay">ray at the cursor location</param>                
        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Indicates the handler should receive mouse handling before selection. Returning false will block selection on owning window.
        /// </summary>
        public bool UpdateSelectionFirst
        {
            // Always false, so the owning window's selection is not handled ahead of this handler.
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Indicates that highlighting should be rendered.
        /// </summary>
        public virtual bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }
    }
}
