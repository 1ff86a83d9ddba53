/*
 * Event arguments carrying one integer opacity value, fixed when the instance is created.
 */
using System;

namespace OblaLio
{
    public class OpacityPickedEventArgs : EventArgs
    {
        private readonly int opacity;

        public OpacityPickedEventArgs(int opacity)
        {
            this.opacity = opacity;
        }

        public int Opacity => opacity;
    }
}
