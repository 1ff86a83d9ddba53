/*
 * Handle identity that also records whether the handle was just dragged, set in the constructor
 * and writable through IsJustDragged.
 */
namespace OblaLio.UserInterface
{
    using System;

    internal class TrackTransformHandleId : HandleIdentity
    {
        private bool justDragged;

        public bool IsJustDragged
        {
            get { return justDragged; }
            set { justDragged = value; }
        }
        public TrackTransformHandleId(Type type, string name, bool justDragged): base(type, name)
        {
            this.justDragged = justDragged;
        }
    }
}
