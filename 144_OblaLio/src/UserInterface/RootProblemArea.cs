using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio;
using OblaLio.Geometry;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// UI Object containing all the ProblemArea which are currently shown
    /// </summary>
    public class RootProblemArea : UIObject
    {
        public RootProblemArea(IInteractionWindow window)
            : base(window.RootUIObject)
        {
            // The base constructor only sets the parent, so the object is added to the root's
            // children explicitly to become visible to the window.
            window.RootUIObject.Add(this);
        }
        /// <summary>
        /// Only children implementing IProblemArea are listed; any other child objects are skipped.
        /// </summary>
        public IEnumerable<IProblemArea> ProblemAreas => UIObjects.OfType<IProblemArea>();

        /// <summary>
        /// Adds a problem area (a UI object) as a child.
        /// </summary>
        public void Add(IProblemArea problemArea)
        {
            base.Add((UIObject)problemArea);
        }

        /// <summary>
        /// Removes a problem area (a UI object) from the children.
        /// </summary>
        public void Remove(IProblemArea problemArea)
        {
            base.Remove((UIObject)problemArea);
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Always returns no hit, so the container itself can never be picked; only its
            // problem-area children are.
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }

        public override bool AbortMouseOperation()
        {
            return false;
        }

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        public override void MouseDown(ILine cursorRay)
        {
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        public override void EndDrag(ILine cursorRay)
        {
        }

    }
}
