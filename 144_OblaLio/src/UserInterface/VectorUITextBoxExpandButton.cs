using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A button on a text box that runs a given action when clicked. It reports no selection hit
    /// and renders nothing itself. Static fields hold its width and the resource names of its two
    /// images.
    /// </summary>
    public class VectorUITextBoxExpandButton : MoveableUIObject
    {
        public static int Width = 18;
        public static string Expanded = @"OblaLio.Resources.minus.png";
        public static string Collapsed = @"OblaLio.Resources.plus.png";

        readonly Action clickAction;

        public VectorUITextBoxExpandButton(UITextBoxObject parent, Action clickAction) : base(parent)
        {
            this.clickAction = clickAction;
        }

        public override void StartClick(ILine cursorRay)
        {
            // A null action is skipped, and the action runs before the base click handling.
            if(clickAction != null)
                clickAction();
            base.StartClick(cursorRay);
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }
    }
}
