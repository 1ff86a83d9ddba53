using System;

namespace OblaLio.Api.V13
{
  /// <summary>
  /// The <see cref="AnimationCompletedEventArgs"/> class is the
  /// type-specific <see cref="EventArgs"/> sent with the event
  /// <see cref="Animator.Completed"/>.
  /// </summary>
  [System.SerializableAttribute()]
  public class AnimationCompletedEventArgs : System.EventArgs
  {
    /// <summary>
    /// Readonly, so the result cannot change after construction while handlers read it.
    /// </summary>
    private readonly AnimationResult result;

    /// <summary>
    /// Constructs a new instance of this class.
    /// </summary>
    /// <param name="result">
    /// Value to set the <see cref="Result"/> property to.
    /// </param>
    public AnimationCompletedEventArgs(AnimationResult result)
    {
      this.result = result;
    }

    /// <summary>
    /// Specifies how the animation was stopped.
    /// </summary>
    public AnimationResult Result
    {
      get
      {
        return this.result;
      }
    }
  }
}
