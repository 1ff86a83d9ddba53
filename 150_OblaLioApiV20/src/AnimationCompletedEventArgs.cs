using System;

namespace OblaLio.Api.V20
{
  /// <summary>
  /// The arguments of <see cref="Animator.Completed"/>: how the animation ended (as V19's).
  /// </summary>
  [System.SerializableAttribute()]
  public class AnimationCompletedEventArgs : System.EventArgs
  {
    private readonly AnimationResult result;

    public AnimationCompletedEventArgs(AnimationResult result)
    {
      this.result = result;
    }

    public AnimationResult Result
    {
      get
      {
        return this.result;
      }
    }
  }
}
