/*
 * Lets the user place clipboard contents by moving the cursor: each move re-applies one reused
 * paste command in preview mode at the preselection point, and a click applies it for real and
 * completes it. While enabled, the handler sits on the window's selection post-filter stack and
 * accepts only faces that belong to none of the pasted preview bodies, so the preview copy cannot
 * become its own placement target. Aborting discards the uncommitted paste in the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.SessionCore;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class PasteToolHandler : AbstractClickInteractionHandler, ISelectionPostFilter
    {
        /// <summary>
        /// Created once per handler and shared by the preview and the final paste; only its Preview
        /// flag and SelectionPoint change.
        /// </summary>
        private readonly PasteRubberbandFromClipboardCommand command;
        /// <summary>
        /// Objects produced by the latest preview; IsValid uses them to exclude the faces of the
        /// pasted bodies.
        /// </summary>
        private ICollection<IEvaluation> pastedObjects;
        public PasteToolHandler(IInteractionWindow window) : base(window)
        {
            this.command = new PasteRubberbandFromClipboardCommand(window);
        }
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // On disable, the filter is popped only when it is still the window's current one,
                // so a filter pushed after it stays in place.
                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    if (Window.CurrentSelectionPostFilter == this)
                    {
                        Window.PopSelectionPostFilter(this, true);
                    }
                }
            }
        }
        /// <summary>
        /// A press does nothing; the paste happens on Click.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
        }
        /// <summary>
        /// Turns preview off so the same command does the real paste at the last preview point,
        /// then completes it and reports the mouse operation as finished.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
            ISession sessionCore = Window.Session;
            command.Preview = false;
            sessionCore.ApplyCommand(command);
            sessionCore.CompleteCommand(false, false);
            OnMouseOperationCompleted(EventArgs.Empty);
        }
        public override bool MouseMoved(ILine cursorRay)
        {
            ISession sessionCore = Window.Session;
            command.SelectionPoint = CurrentContext.PreselectionPoint;
            command.Preview = true;
            sessionCore.ApplyCommand(command);
            this.pastedObjects = command.PastedObjects;

            return true;
        }
        public override bool AbortMouseOperation()
        {
            Window.Session.AbortCommand(false, false);
            return true;
        }
        public override MouseOperation MouseOperation
        {
            get
            {
                return MouseOperation.Rotate3D;
            }
        }

        #region ISelectionPostFilter Members
        /// <summary>
        /// Any target that is not a nominal face is rejected, and so is a face that any pasted body
        /// contains.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            INominalFace face = target as INominalFace;
            if (face == null)
                return false;
            foreach (var body in Walk.Filter<INominalBody>(pastedObjects))
            {
                if (body.Faces.Contains(face))
                    return false;
            }
            return true;
        }
        #endregion
    }
}
