/*
 * Carries a mouse gesture to event handlers: the window and scene it occurred in plus its list of
 * movements, all fixed at construction and exposed read-only.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class MouseGestureEventArgs : EventArgs
    {
        private readonly GraphicsWindow window;
        private readonly GraphicsScene view;
        /// <summary>
        /// The list is stored by reference, so later changes the caller makes show through Gesture.
        /// </summary>
        private readonly IList<MouseGestureMovement> gesture;

        public MouseGestureEventArgs(GraphicsWindow window, GraphicsScene view, IList<MouseGestureMovement> gesture)
        {
            this.window = window;
            this.view = view;
            this.gesture = gesture;
        }

        public GraphicsWindow Window => window;

        public GraphicsScene View => view;

        public IList<MouseGestureMovement> Gesture => gesture;
    }
}
