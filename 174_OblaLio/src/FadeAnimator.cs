/*
 * Passes the short-valued Animator base a begin value of 0, the caller's end alpha, 10 steps,
 * three Animator<int>.TickInterval units and false.
 */
namespace OblaLio
{
    public class FadeAnimator : Animator<short>
    {
        private const short defaultBeginAlpha = 0;
        private const short defaultEndAlpha = 100;
        private const int defaultNumSteps = 10;

        public FadeAnimator( short endAlpha)
            : base(defaultBeginAlpha, endAlpha, defaultNumSteps, Animator<int>.TickInterval * 3, false)
        {
        }
    }
}
