/*
 * Adapts an Animator to UserInterface.IAnimator and pins it with Api.KeepAlive from construction
 * until Complete, which converts the result and raises Completed.
 */
namespace OblaLio.Api.V19
{
  [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(@"Microsoft.Usage", @"CA2213", Justification = @"A new AnimatorWrapper is created for every call to Animation.Start. We need to keep the animator alive to the end of the animation. Creation and disposal of this object is opaque.")]
  internal class AnimatorWrapper : UserInterface.IAnimator
  {
    private readonly Animator animator;

    public AnimatorWrapper(Animator animator)
    {
      this.animator = animator;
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
        animator.OnCompleted(new AnimationCompletedEventArgs(result.ToExternal()));
      }
      finally
      {
        // Runs in finally, so the keep-alive is released even when a Completed handler throws.
        Api.KeepAlive(animator, false);
      }
    }
  }
}
