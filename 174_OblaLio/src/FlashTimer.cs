/*
 * Drives a blinking effect on top of Animator<short>. Each Step event it receives becomes a Flash
 * event whose FlashOn alternates true, false, true and so on while animating, and is false once
 * animation has stopped. Start resets the alternation and begins animating; Dispose stops it and
 * detaches the handler.
 */
using System;

namespace OblaLio
{
    public class FlashTimer : Animator<short>, IDisposable
    {
        // Fields
        short timerCount = 0;
        const short flashInterval = 2;
        const int timerStepInterval = 250;
        bool ignoreStep = false;

        // Methods
        public FlashTimer(short numberFlashes)
            : base(0, 0, numberFlashes * 2 + 1, (numberFlashes == 1) ? 2500 : FlashTimer.timerStepInterval, false)
        {
            // For numberFlashes 3 the third base argument is 3*2+1 = 7 and the interval argument
            // is 250; for numberFlashes 1 the interval argument is 2500.
            Step += new AnimatorEventHandler(FlashTimer_Step);
        }

        public void Dispose()
        {
            Stop();
            Step -= new AnimatorEventHandler(FlashTimer_Step);
        }

        private void FlashTimer_Step(object sender, AnimatorEventArgs<short> e)
        {
            // The first Step after Start is swallowed, so the count stays 0 and the next Step
            // raises FlashOn true.
            if (ignoreStep)
            {
                ignoreStep = false;
                return;
            }

            if (IsAnimating)
            {
                switch (timerCount % 2)
                {
                    case 0:
                        OnFlash(new FlashTimerEventArgs(true));
                        break;
                    case 1:
                        OnFlash(new FlashTimerEventArgs(false));
                        break;
                }
            }
            else
            {
                OnFlash(new FlashTimerEventArgs(false));
            }
            timerCount++;
        }

        public void Start()
        {
            timerCount = 0;
            ignoreStep = true;
            Animate();
        }

        // Events
        public event FlashTimerEventHandler Flash;

        protected virtual void OnFlash(FlashTimerEventArgs e)
        {
            if (Flash != null)
                Flash(this, e);
        }

        public delegate void FlashTimerEventHandler(object sender, FlashTimerEventArgs e);
    }
}
