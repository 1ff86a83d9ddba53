namespace OblaLio.Api.V20
{
  /// <summary>
  /// Drives an add-in's <see cref="Animator"/> as the user interface's animator (as V19's).
  /// A new wrapper is created for every call to Animation.Start; it keeps the animator alive to the end of the animation.
  /// </summary>
  internal class AnimatorWrapper : UserInterface.IAnimator
  {
    private readonly Animator animator;

    public AnimatorWrapper(Animator animator)
    {
      this.animator = animator;
      // Keeps the animator from being collected while only the user interface layer holds the
      // wrapper.
      Api.KeepAlive(animator, true);
    }

    public int Advance(int frame)
    {
      // Returns whatever the animator returns; -1 marks normal completion.
      return animator.Advance(frame);
    }

    public void Complete(UserInterface.AnimationResult result)
    {
      // Converts the internal result so that Completed handlers only ever see the public enum.
      try
      {
        animator.OnCompleted(new AnimationCompletedEventArgs(result.ToExternal()));
      }
      finally
      {
        Api.KeepAlive(animator, false);
      }
    }
  }
}
