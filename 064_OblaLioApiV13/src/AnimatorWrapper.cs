/*
 * Adapts an add-in Animator to the internal IAnimator interface: Advance is passed straight
 * through, and Complete converts the result before reporting it to the animator.
 */
using OblaLio.UserInterface;

namespace OblaLio.Api.V13
{
    class AnimatorWrapper : IAnimator
    {
        readonly Animator animator;

        public AnimatorWrapper(Animator animator)
        {
            this.animator = animator;
            // Paired with the release in Complete's finally block, so the hold ends even if
            // OnCompleted throws.
            Api.KeepAlive(animator, true);
        }

        public int Advance(int frame)
        {
            return animator.Advance(frame);
        }

        public void Complete(UserInterface.AnimationResult result)
        {
            try
            {
                animator.OnCompleted(new AnimationCompletedEventArgs(AnimationResultHelper.ToExternal(result)));
            }
            finally
            {
                Api.KeepAlive(animator, false);
            }
        }
    }
}
