/*
 * Carries one on/off flag for the Flash event; the parameterless constructor and the shared Empty
 * instance leave FlashOn false.
 */
using System;

namespace OblaLio
{
    public class FlashTimerEventArgs : EventArgs
    {
        // Fields
        public static readonly FlashTimerEventArgs Empty = new FlashTimerEventArgs();
        readonly bool flashOn;

        // Methods
        public FlashTimerEventArgs()
        { }
        public FlashTimerEventArgs(bool flashOn)
        {
            this.flashOn = flashOn;
        }

        // Properties
        public bool FlashOn
        {
            get { return this.flashOn; }
        }
    }
}
