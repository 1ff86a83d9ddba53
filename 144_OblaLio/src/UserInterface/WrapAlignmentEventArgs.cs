/*
 * Event data for DragLocationChanged that separates a mid-drag update (Partial) from the final
 * update at drag end (Force); the parameterless constructor leaves both false.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class WrapAlignmentEventArgs : EventArgs {
        private readonly bool _partial;

        private readonly bool _force;

        public static readonly DragEventArgs Empty = new DragEventArgs();

        public WrapAlignmentEventArgs() { }

        public WrapAlignmentEventArgs(bool partial, bool force)
        {
            _partial = partial;
            _force = force;
        }

        public bool Partial => _partial;

        public bool Force => _force;
    }
}
