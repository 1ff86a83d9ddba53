/*
 * Event arguments type that carries no data beyond EventArgs.
 */
using System;

namespace OblaLio.UserInterface
{
    public class ViewRotationHandlerRotateScreen : EventArgs
    {
        public ViewRotationHandlerRotateScreen()
        { }
    }
}
