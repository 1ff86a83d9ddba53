namespace OblaLio.Api.V20
{
  /// <summary>
  /// The <see cref="Animator"/> class is an interface you implement and pass to
  /// <see cref="Animation.Start(string, Animator)"/> (as V19's is written).
  /// You create you own member function for <see cref="Advance"/>.
  /// </summary>
  public abstract class Animator : KeepAliveObject
  {
    /// <summary>
    /// The event <see cref="Completed"/> is raised when the animation completes
    /// normally (i.e., <see cref="Advance"/> returns -1).
    /// The receiver of this event is called on the main thread.
    /// </summary>
    public event System.EventHandler<AnimationCompletedEventArgs> Completed;

    /// <summary>
    /// Raises the <see cref="Completed"/> event.
    /// </summary>
    protected internal virtual void OnCompleted(AnimationCompletedEventArgs args)
    {
      // With no subscribers the event field is null, so completion is silently ignored rather than
      // throwing.
      Completed?.Invoke(this, args);
    }

    /// <inheritdoc cref="UserInterface.IAnimator.Advance"/>
    public abstract int Advance(int frame);
  }
}
