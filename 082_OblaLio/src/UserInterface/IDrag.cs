/*
 * Declares events for a drag's start, its progress, and the completion or abort of the mouse
 * operation, plus a flag for an ongoing drag.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IDrag
    {
        event EventHandler DragStarted;
        event DragEventHandler Dragged;
        event EventHandler MouseOperationCompleted;
        event EventHandler MouseOperationAborted;

        bool IsDragging { get; }
    }
}
